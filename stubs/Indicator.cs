// Stand-in for the NinjaTrader 8 platform's Indicator base and for the chart host's side of it:
// bars are handed over one by one with AddBar, and what a chart would draw is kept in the
// indicator's plots, per-bar brushes, drawings and the list of sounds asked for.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators
{
    public abstract class Indicator : NinjaScriptBase
    {
        readonly Dictionary<string, Series<double>> computed = new Dictionary<string, Series<double>>();
        readonly Series<Brush> backBrushes;

        protected Indicator()
        {
            Time = new Series<DateTime>(this);
            Open = new Series<double>(this);
            High = new Series<double>(this);
            Low = new Series<double>(this);
            Close = new Series<double>(this);
            BarBrushes = new Series<Brush>(this);
            CandleOutlineBrushes = new Series<Brush>(this);
            backBrushes = new Series<Brush>(this);
        }

        public Calculate Calculate { get; set; }
        public bool IsOverlay { get; set; }
        public bool DisplayInDataBox { get; set; }
        public bool DrawOnPricePanel { get; set; }
        public bool PaintPriceMarkers { get; set; }
        public ScaleJustification ScaleJustification { get; set; }
        public bool IsSuspendedWhileInactive { get; set; }
        public bool IsAutoScale { get; set; }
        public bool ArePlotsConfigurable { get; set; }

        [XmlIgnore]
        public List<Plot> Plots { get; } = new List<Plot>();
        [XmlIgnore]
        public List<Series<double>> Values { get; } = new List<Series<double>>();
        [XmlIgnore]
        public List<Series<Brush>> PlotBrushes { get; } = new List<Series<Brush>>();

        /// <summary>The bar being updated, from 0; -1 before the first bar.</summary>
        [XmlIgnore]
        public int CurrentBar { get; private set; } = -1;
        /// <summary>The host hands over one data series, so this is always 0.</summary>
        [XmlIgnore]
        public int BarsInProgress => 0;
        /// <summary>The instrument's tick size, set by the host.</summary>
        [XmlIgnore]
        public double TickSize { get; set; } = 0.25;

        [XmlIgnore]
        public Series<DateTime> Time { get; }
        [XmlIgnore]
        public Series<double> Open { get; }
        [XmlIgnore]
        public Series<double> High { get; }
        [XmlIgnore]
        public Series<double> Low { get; }
        [XmlIgnore]
        public Series<double> Close { get; }

        /// <summary>The current bar's background.</summary>
        [XmlIgnore]
        public Brush BackBrush
        {
            get { return backBrushes[0]; }
            set { backBrushes[0] = value; }
        }
        /// <summary>The current bar's fill, the same slot as BarBrushes[0].</summary>
        [XmlIgnore]
        public Brush BarBrush
        {
            get { return BarBrushes[0]; }
            set { BarBrushes[0] = value; }
        }
        [XmlIgnore]
        public Series<Brush> BarBrushes { get; }
        [XmlIgnore]
        public Series<Brush> CandleOutlineBrushes { get; }

        /// <summary>The drawings on this chart, by tag.</summary>
        [XmlIgnore]
        public Dictionary<string, DrawingTool> DrawObjects { get; } = new Dictionary<string, DrawingTool>();
        /// <summary>The sound device's stand-in: each sound file asked for, in order.</summary>
        [XmlIgnore]
        public List<string> SoundsPlayed { get; } = new List<string>();

        /// <summary>The host's call: hands over the next closed bar and updates the indicator.</summary>
        public void AddBar(DateTime time, double open, double high, double low, double close)
        {
            CurrentBar++;
            Time[0] = time;
            Open[0] = open;
            High[0] = high;
            Low[0] = low;
            Close[0] = close;
            OnBarUpdate();
        }

        protected virtual void OnBarUpdate() { }

        protected void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
        {
            Plots.Add(new Plot { Name = name, PlotStyle = plotStyle, Brush = stroke.Brush, Width = stroke.Width, DashStyleHelper = stroke.DashStyleHelper });
            Values.Add(new Series<double>(this));
            PlotBrushes.Add(new Series<Brush>(this));
        }

        protected void PlaySound(string path) => SoundsPlayed.Add(path);

        /// <summary>Starts at the first close; each new close gets the weight 2 / (1 + period).</summary>
        protected Series<double> EMA(int period) => Computed("EMA" + period, (bar, ema) =>
            bar == 0 ? Close.GetValueAt(0) : ema.GetValueAt(bar - 1) + 2.0 / (1 + period) * (Close.GetValueAt(bar) - ema.GetValueAt(bar - 1)));

        /// <summary>The average of the last period closes, or of all there are.</summary>
        protected Series<double> SMA(int period) => Computed("SMA" + period, (bar, sma) => Average(bar, period, Close.GetValueAt));

        /// <summary>The commodity channel index over the typical price (High + Low + Close) / 3.</summary>
        protected Series<double> CCI(int period) => Computed("CCI" + period, (bar, cci) =>
        {
            Func<int, double> typical = i => (High.GetValueAt(i) + Low.GetValueAt(i) + Close.GetValueAt(i)) / 3;
            double mean = Average(bar, period, typical);
            double deviation = Average(bar, period, i => Math.Abs(typical(i) - mean));
            return deviation == 0 ? 0 : (typical(bar) - mean) / (0.015 * deviation);
        });

        /// <summary>
        /// A series kept under a key and computed from the first bar up to the current one, so that
        /// its values do not depend on the bar where it is first asked for.
        /// </summary>
        Series<double> Computed(string key, Func<int, Series<double>, double> valueAt)
        {
            if (!computed.TryGetValue(key, out var series))
                computed[key] = series = new Series<double>(this);
            for (int bar = series.Count; bar <= CurrentBar; bar++)
                series.SetValueAt(bar, valueAt(bar, series));
            return series;
        }

        static double Average(int bar, int period, Func<int, double> valueAt)
        {
            int first = Math.Max(0, bar - period + 1);
            double sum = 0;
            for (int i = first; i <= bar; i++)
                sum += valueAt(i);
            return sum / (bar - first + 1);
        }
    }
}
