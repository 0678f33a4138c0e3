// Stand-in for the NinjaTrader 8 platform's drawing tools: each drawing is kept on its owner under
// its tag, and drawing again under a tag replaces it. Nothing is rendered.
using System;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript.DrawingTools
{
    public abstract class DrawingTool
    {
        public string Tag { get; set; }
    }

    /// <summary>The area between two series from a start time to an end time.</summary>
    public class Region : DrawingTool
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public Series<double> Series1 { get; set; }
        public Series<double> Series2 { get; set; }
        public Brush OutlineBrush { get; set; }
        public Brush AreaBrush { get; set; }
        public int Opacity { get; set; }
    }

    public class Line : DrawingTool
    {
        public bool IsAutoScale { get; set; }
        public DateTime StartTime { get; set; }
        public double StartY { get; set; }
        public DateTime EndTime { get; set; }
        public double EndY { get; set; }
        public Brush Brush { get; set; }
        public DashStyleHelper DashStyleHelper { get; set; }
        public int Width { get; set; }
    }

    public static class Draw
    {
        public static Region Region(Indicator owner, string tag, DateTime startTime, DateTime endTime, Series<double> series1, Series<double> series2,
            Brush outlineBrush, Brush areaBrush, int opacity)
        {
            return Keep(owner, new Region { Tag = tag, StartTime = startTime, EndTime = endTime, Series1 = series1, Series2 = series2,
                OutlineBrush = outlineBrush, AreaBrush = areaBrush, Opacity = opacity });
        }

        /// <summary>The bars-ago form: the region keeps the times of the bars it covers.</summary>
        public static Region Region(Indicator owner, string tag, int startBarsAgo, int endBarsAgo, Series<double> series1, Series<double> series2,
            Brush outlineBrush, Brush areaBrush, int opacity)
        {
            return Region(owner, tag, owner.Time[startBarsAgo], owner.Time[endBarsAgo], series1, series2, outlineBrush, areaBrush, opacity);
        }

        public static Line Line(Indicator owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY,
            Brush brush, DashStyleHelper dashStyleHelper, int width)
        {
            return Keep(owner, new Line { Tag = tag, IsAutoScale = isAutoScale, StartTime = startTime, StartY = startY, EndTime = endTime,
                EndY = endY, Brush = brush, DashStyleHelper = dashStyleHelper, Width = width });
        }

        static T Keep<T>(Indicator owner, T drawing) where T : DrawingTool
        {
            owner.DrawObjects[drawing.Tag] = drawing;
            return drawing;
        }
    }
}
