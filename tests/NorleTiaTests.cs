using System;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;
using Xunit;

public class NorleTiaTests
{
    static readonly DateTime Start = new DateTime(2026, 1, 5, 9, 30, 0);

    static DateTime TimeOf(int bar) => Start.AddMinutes(bar);

    /// <summary>As the platform does: SetDefaults (where the licence is refused), the user's settings, Configure.</summary>
    static NorleTia Configured(Action<NorleTia> settings = null)
    {
        var indicator = new NorleTia();
        indicator.SetState(State.SetDefaults);
        settings?.Invoke(indicator);
        indicator.SetState(State.Configure);
        return indicator;
    }

    static void Bar(NorleTia indicator, double open, double high, double low, double close) =>
        indicator.AddBar(TimeOf(indicator.CurrentBar + 1), open, high, low, close);

    /// <summary>One flat bar (open, high, low and close alike) for each close.</summary>
    static void Closes(NorleTia indicator, params double[] closes)
    {
        foreach (var close in closes)
            Bar(indicator, close, close, close, close);
    }

    static double[] Rising(int count, double from = 100, double step = 1) => Enumerable.Range(0, count).Select(i => from + i * step).ToArray();

    static double Ema(double[] closes, int bar, int period)
    {
        double ema = closes[0];
        for (int i = 1; i <= bar; i++)
            ema += 2.0 / (1 + period) * (closes[i] - ema);
        return ema;
    }

    static T Drawing<T>(NorleTia indicator, string tag) where T : DrawingTool => Assert.IsType<T>(indicator.DrawObjects[tag]);

    [Fact]
    public void SetDefaultsAddsThePlotsAndSoundsAndMeetsARefusedLicence()
    {
        var indicator = new NorleTia();
        indicator.SetState(State.SetDefaults);

        Assert.Equal(new[] { "BaseLine", "MinorTrend", "ENTRY", "TRENDCHANGE", "ChangeOver", "Line1", "Line2", "Line3", "Line4",
            "Line5", "Line6", "Line7", "Line8", "SMA20", "EMA8" }, indicator.Plots.Select(plot => plot.Name));
        Assert.Equal(15, indicator.Values.Count);
        foreach (var sound in new[] { indicator.BuySoundFile, indicator.SellSoundFile, indicator.sBuyReEntrySoundFile, indicator.sSellReEntrySoundFile })
            Assert.StartsWith(NinjaTrader.Core.Globals.InstallDir, sound);
        Assert.EndsWith("BuySignal.wav", indicator.BuySoundFile);
        Assert.Equal(State.Terminated, indicator.State);
    }
}
