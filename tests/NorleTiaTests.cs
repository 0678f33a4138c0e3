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
    /// <summary>
    /// Bar n is timed Start plus n minutes, which TimeOf gives back so that drawing start and end
    /// times can be checked by bar number.
    /// </summary>
    static readonly DateTime Start = new DateTime(2026, 1, 5, 9, 30, 0);

    static DateTime TimeOf(int bar) => Start.AddMinutes(bar);

    /// <summary>As the platform does: SetDefaults (where the licence is refused), the user's settings, Configure.</summary>
    static NorleTia Configured(Action<NorleTia> settings = null)
    {
        var indicator = new NorleTia();
        indicator.SetState(State.SetDefaults);
        settings?.Invoke(indicator);
        // Configure runs even though the refused licence has already set State to Terminated, so
        // the tests still reach Configure and the bars.
        indicator.SetState(State.Configure);
        return indicator;
    }

    /// <summary>
    /// Times the new bar at CurrentBar + 1, the index AddBar is about to give it; CurrentBar starts
    /// at -1, so the first bar gets TimeOf(0) and bar n gets TimeOf(n).
    /// </summary>
    static void Bar(NorleTia indicator, double open, double high, double low, double close) =>
        indicator.AddBar(TimeOf(indicator.CurrentBar + 1), open, high, low, close);

    /// <summary>One flat bar (open, high, low and close alike) for each close.</summary>
    static void Closes(NorleTia indicator, params double[] closes)
    {
        foreach (var close in closes)
            Bar(indicator, close, close, close, close);
    }

    /// <summary>
    /// Ramp(4, 101) gives 101, 102, 103, 104; a negative step falls, so Ramp(10, 108, -2) goes 108,
    /// 106, down to 90.
    /// </summary>
    static double[] Ramp(int count, double from = 100, double step = 1) => Enumerable.Range(0, count).Select(i => from + i * step).ToArray();

    /// <summary>
    /// Starts at the first close and moves each bar by 2 / (1 + period) of the gap to that close,
    /// as the stub's EMA does; for closes 100, 103 and period 3 the weight is 0.5, so bar 1 gives
    /// 101.5.
    /// </summary>
    static double Ema(double[] closes, int bar, int period)
    {
        double ema = closes[0];
        for (int i = 1; i <= bar; i++)
            ema += 2.0 / (1 + period) * (closes[i] - ema);
        return ema;
    }

    /// <summary>
    /// Fails the test when no drawing has the tag, since the dictionary indexer throws
    /// KeyNotFoundException, or when the drawing is of another type.
    /// </summary>
    static T Drawing<T>(NorleTia indicator, string tag) where T : DrawingTool => Assert.IsType<T>(indicator.DrawObjects[tag]);

    [Fact]
    public void SetDefaultsAddsThePlotsAndSoundsAndMeetsARefusedLicence()
    {
        var indicator = new NorleTia();
        indicator.SetState(State.SetDefaults);

        // The order fixes the indices used below: 3 is TRENDCHANGE, 4 is ChangeOver (drawn with
        // the foundation settings), 5 to 12 are Line1 to Line8, 13 is SMA20 and 14 is EMA8.
        Assert.Equal(new[] { "BaseLine", "MinorTrend", "ENTRY", "TRENDCHANGE", "ChangeOver", "Line1", "Line2", "Line3", "Line4",
            "Line5", "Line6", "Line7", "Line8", "SMA20", "EMA8" }, indicator.Plots.Select(plot => plot.Name));
        Assert.Equal(15, indicator.Values.Count);
        foreach (var sound in new[] { indicator.BuySoundFile, indicator.SellSoundFile, indicator.sBuyReEntrySoundFile, indicator.sSellReEntrySoundFile })
            Assert.StartsWith(NinjaTrader.Core.Globals.InstallDir, sound);
        Assert.EndsWith("BuySignal.wav", indicator.BuySoundFile);
        // The stub's licence server refuses every request, so SetDefaults ends in Terminated after
        // the plots and sound paths are set.
        Assert.Equal(State.Terminated, indicator.State);
    }

    [Fact]
    public void ConfigurePutsTheUsersSettingsOnThePlots()
    {
        var ribbon = new SolidColorBrush(Color.FromArgb(255, 1, 2, 3));
        var foundation = new SolidColorBrush(Color.FromArgb(255, 4, 5, 6));
        var indicator = Configured(i =>
        {
            i.LineWidth = 3;
            i.ReEntryLineWidth = 4;
            i.Line5Color = ribbon;
            i.Line7Color = ribbon;
            i.RibbonLineSize = 5;
            i.FoundationLineWidth = 6;
            i.FoundationLineColor = foundation;
            i.FoundationLineStyle = DashStyleHelper.Dot;
            i.EntryExitLineWidth = 7;
        });

        // By index: LineWidth 3 goes to BaseLine, MinorTrend and TRENDCHANGE, ReEntryLineWidth 4
        // to ENTRY, FoundationLineWidth 6 to ChangeOver, RibbonLineSize 5 to the ribbon, and
        // EntryExitLineWidth 7 to SMA20 and EMA8.
        Assert.Equal(new[] { 3, 3, 4, 3, 6, 5, 5, 5, 5, 5, 5, 5, 5, 7, 7 }, indicator.Plots.Select(plot => plot.Width));
        Assert.Same(ribbon, indicator.Plots[9].Brush);
        // Plot 13 is SMA20, so this checks that SMA20 takes Line7Color, while plot 9 is Line5
        // itself.
        Assert.Same(ribbon, indicator.Plots[13].Brush);
        Assert.Same(foundation, indicator.Plots[4].Brush);
        Assert.Equal(DashStyleHelper.Dot, indicator.Plots[4].DashStyleHelper);
    }

    [Fact]
    public void TrendLinesHoldTheirEmasFromBarFive()
    {
        double[] closes = { 100, 103, 101, 106, 104, 109, 107, 112, 108, 115, 111, 113, 118, 116, 121 };
        var indicator = Configured(i =>
        {
            i.BaseLinePeriod = 7;
            i.MinorChangePeriod = 3;
            i.TrendChangePeriod = 5;
            i.EntryStrength = 4;
            i.ShowTrendChangePeriod = false;
        });
        Closes(indicator, closes);

        // Bar 4 reads 0, the default of an unset place, because the trend plots get values only
        // from bar 5.
        Assert.Equal(0, indicator.BaseLine.GetValueAt(4));
        for (int bar = 5; bar < closes.Length; bar++)
        {
            // Each value still equals the average over every close from bar 0, because the stub's
            // Computed series fills from the first bar, whichever bar asks first.
            Assert.Equal(Ema(closes, bar, 7), indicator.BaseLine.GetValueAt(bar), 9);
            Assert.Equal(Ema(closes, bar, 3), indicator.MinorTrend.GetValueAt(bar), 9);
            Assert.Equal(Ema(closes, bar, 5), indicator.TRENDCHANGE.GetValueAt(bar), 9);
            // ENTRY and ChangeOver do not follow the periods set here: with EntryStrength 4, ENTRY
            // matches EMA(16), and ChangeOver matches EMA(400).
            Assert.Equal(Ema(closes, bar, 16), indicator.ENTRY.GetValueAt(bar), 9);
            Assert.Equal(Ema(closes, bar, 400), indicator.ChangeOver.GetValueAt(bar), 9);
        }
        // Their show switches are off: BaseLine and MinorTrend by default, TRENDCHANGE here.
        Assert.All(new[] { 0, 1, 3 }, plot => Assert.Same(Brushes.Transparent, indicator.PlotBrushes[plot][0]));
    }

    [Theory]
    [InlineData(4.9, 0)]
    [InlineData(5.1, 1)]
    [InlineData(9.9, 1)]
    [InlineData(10.1, 2)]
    [InlineData(-4.9, 0)]
    [InlineData(-5.1, 1)]
    [InlineData(-9.9, 1)]
    [InlineData(-10.1, 2)]
    public void TrendChangeColourFollowsItsAngleBand(double degrees, int band)
    {
        // With period 1 the line is the close itself: a rise of tan(angle) ticks a bar.
        var indicator = Configured(i => i.TrendChangePeriod = 1);
        indicator.TickSize = 0.5;
        // Sixteen bars give the angle the ten stored line values it waits for, since the lines are
        // stored from bar 5.
        Closes(indicator, Ramp(16, 100, 0.5 * Math.Tan(degrees * Math.PI / 180)));

        // Band 0, under 5 degrees either way, keeps TrendChangeColor; band 1, from 5 to 10
        // degrees, takes BEMA50; band 2, over 10, takes BEMA200. Falling lines land in the same
        // bands as rising ones.
        Assert.Same(new[] { indicator.TrendChangeColor, indicator.BEMA50, indicator.BEMA200 }[band], indicator.PlotBrushes[3][0]);
    }

    [Fact]
    public void AnglesWaitUntilTenBarsOfTheLinesAreStored()
    {
        var indicator = Configured();
        for (int bar = 0; bar < 16; bar++)
        {
            Closes(indicator, 100);
            // On flat closes every angle is 0, so from bar 5 onward the colour must stay
            // TrendChangeColor. An angle taken against unset places, which read 0, would see a
            // jump from 0 to 100 and land in a steep band.
            if (bar >= 5)
                Assert.Same(indicator.TrendChangeColor, indicator.PlotBrushes[3][0]);
        }
    }

    [Fact]
    public void FoundationLineColourFollowsItsDirectionNearFlat()
    {
        var indicator = Configured();
        // ChangeOver is EMA(400), whose weight 2 / 401 is about 0.005. After the step to 101 it
        // rises by about 0.005 a bar, and the closes at 99 turn it down by about 0.01, yet the
        // colour follows each direction.
        Closes(indicator, Enumerable.Repeat(100.0, 10).Concat(Enumerable.Repeat(101.0, 16)).ToArray());
        Assert.Same(indicator.FoundationStrengthiningColor, indicator.PlotBrushes[4][0]);
        Closes(indicator, 99, 99);
        Assert.Same(indicator.FoundationWeakeningColor, indicator.PlotBrushes[4][0]);

        var hidden = Configured(i => i.ShowFoundationLIne = false);
        Closes(hidden, Enumerable.Repeat(100.0, 10).Concat(Enumerable.Repeat(101.0, 16)).ToArray());
        Assert.Same(Brushes.Transparent, hidden.PlotBrushes[4][0]);
    }

    [Fact]
    public void EntryExitRegionsFollowTheCrossesAndTheLimitLineMoves()
    {
        // Closes 100 to 110 fill bars 0 to 10, then 80 at bars 11 and 12, so the last bar is 12.
        double[] closes = Ramp(11).Concat(new[] { 80.0, 80.0 }).ToArray();
        var indicator = Configured();
        Closes(indicator, closes);

        Assert.Equal(Ema(closes, 12, 8), indicator.EMA8[0], 9);
        // There are fewer than 20 closes, so SMA20 averages all 13 of them: (1155 + 160) / 13,
        // about 101.15.
        Assert.Equal(closes.Average(), indicator.SMA20[0], 9);
        // EMA8 starts below SMA20 and crosses it up at bar 6; the drop at bar 11 crosses it down.
        Assert.Same(indicator.EntryExitDownColor, Drawing<Region>(indicator, "TradeLine5").AreaBrush);
        // Each tag carries the bar of its cross. Its region starts one bar earlier and ends where
        // the next region starts: TradeLine6 covers bars 5 to 10, and TradeLine11 covers bars 10
        // to 12, the current bar.
        var up = Drawing<Region>(indicator, "TradeLine6");
        Assert.Equal((TimeOf(5), TimeOf(10)), (up.StartTime, up.EndTime));
        Assert.Same(indicator.EntryExitUpColor, up.AreaBrush);
        var down = Drawing<Region>(indicator, "TradeLine11");
        Assert.Equal((TimeOf(10), TimeOf(12)), (down.StartTime, down.EndTime));
        Assert.Same(indicator.EntryExitDownColor, down.AreaBrush);
        Assert.Same(indicator.EMA8, down.Series1);

        var line = Drawing<Line>(indicator, "LMTLN");
        Assert.Equal((TimeOf(12), indicator.ENTRY[0], TimeOf(12).AddHours(1), indicator.ENTRY[0]), (line.StartTime, line.StartY, line.EndTime, line.EndY));
        // There is a single Line. It starts at bar 12, so it was drawn on the last bar, and under
        // the one tag LMTLN the stub's Draw replaces any earlier one.
        Assert.Single(indicator.DrawObjects.Values.OfType<Line>());

        var off = Configured(i => { i.ShowEntryExit = false; i.DisplayHorizontalLine = false; });
        Closes(off, closes);
        Assert.DoesNotContain(off.DrawObjects.Keys, tag => tag.StartsWith("TradeLine") || tag == "LMTLN");
    }

    /// <summary>Short trend periods: minor 2, trend change 3, base 4.</summary>
    static void ShortTrends(NorleTia indicator)
    {
        indicator.MinorChangePeriod = 2;
        indicator.TrendChangePeriod = 3;
        indicator.BaseLinePeriod = 4;
    }

    [Fact]
    public void TrendBackgroundAndSoundsFollowTheTrend()
    {
        var upColour = new SolidColorBrush(Color.FromArgb(255, 1, 2, 3));
        var indicator = Configured(i =>
        {
            ShortTrends(i);
            i.PlaySound = true;
            i.UptrendBackgroundColor = upColour;
            i.BackGroundOpacity = 40;
        });
        Closes(indicator, Ramp(10));
        var back = Assert.IsType<SolidColorBrush>(indicator.BackBrush);
        // BackGroundOpacity 40 reaches the background as Opacity 0.4 on a frozen brush of the
        // chosen colour, while the user's brush keeps 1.0, so the opacity is set on a copy.
        Assert.Equal((upColour.Color, 0.4, true), (back.Color, back.Opacity, back.IsFrozen));
        Assert.Equal(1.0, upColour.Opacity);

        Closes(indicator, Ramp(10, 108, -2));
        Assert.Equal(((SolidColorBrush)indicator.DowntrendBackgroundColor).Color, ((SolidColorBrush)indicator.BackBrush).Color);
        // One buy sound plays on the turn up and one sell sound on the turn down, in that order,
        // and none on the bars between.
        Assert.Equal(new[] { indicator.BuySoundFile, indicator.SellSoundFile }, indicator.SoundsPlayed);
    }

    [Fact]
    public void TransitionBackgroundWhenTheRibbonIsStackedWithoutATrend()
    {
        // Equal trend periods leave neither trend; the ribbon EMA(1) .. EMA(8) is stacked on rising closes.
        var indicator = Configured(i =>
        {
            i.MinorChangePeriod = i.TrendChangePeriod = i.BaseLinePeriod = 3;
            i.BasePeriod = i.IncrementalPeriod = 1;
        });
        Closes(indicator, Ramp(8));
        // Colours are compared rather than instances, since the background is a copy and not the
        // setting's own brush.
        Assert.Equal(((SolidColorBrush)indicator.TransitionBackgroundColor).Color, ((SolidColorBrush)indicator.BackBrush).Color);
    }

    [Fact]
    public void TrendSoundPlaysOnceATurnAndNotWhenSwitchedOff()
    {
        // A bar below the minor EMA breaks the uptrend without turning it down; the next bar resumes it.
        double[] closes = Ramp(10).Concat(new[] { 108.4, 110 }).ToArray();
        var indicator = Configured(i => { ShortTrends(i); i.PlaySound = true; });
        Closes(indicator, closes);
        // Only one buy sound plays: the dip to 108.4 and the return at 110 do not count as a new
        // turn up.
        Assert.Equal(new[] { indicator.BuySoundFile }, indicator.SoundsPlayed);

        // PlaySound stays at its default here, and two turns still play nothing.
        var silent = Configured(ShortTrends);
        Closes(silent, Ramp(10).Concat(Ramp(10, 108, -2)).ToArray());
        Assert.Empty(silent.SoundsPlayed);
    }

    [Fact]
    public void TrendCloudFollowsMinorAgainstBaseAndWidensBarByBar()
    {
        var indicator = Configured(ShortTrends);
        // Closes run 100 to 109, then 108 down to 93 by steps of 3, so MinorTrend falls through
        // BaseLine somewhere after bar 9.
        Closes(indicator, Ramp(10).Concat(Ramp(6, 108, -3)).ToArray());

        int flip = Enumerable.Range(5, 11).First(bar => indicator.MinorTrend.GetValueAt(bar) <= indicator.BaseLine.GetValueAt(bar));
        var green = Drawing<Region>(indicator, "Tag0");
        // Each cloud starts one bar before its first coloured bar. The green cloud drawn from bar
        // 5 starts at bar 4 and ends at flip - 1, where the red one starts, and the red one
        // reaches the last bar, 15.
        Assert.Equal((TimeOf(4), TimeOf(flip - 1), indicator.CloudUpColor), (green.StartTime, green.EndTime, green.AreaBrush));
        Assert.Same(Brushes.Transparent, green.OutlineBrush);
        Assert.Equal((indicator.BaseLine, indicator.MinorTrend), (green.Series1, green.Series2));
        var red = Drawing<Region>(indicator, "Tag1");
        Assert.Equal((TimeOf(flip - 1), TimeOf(15), indicator.CloudDownColor), (red.StartTime, red.EndTime, red.AreaBrush));
    }

    [Fact]
    public void TrendCloudCountsEqualLinesAsRedAndStartsATagAtEachFlip()
    {
        var indicator = Configured(ShortTrends);
        Closes(indicator, Enumerable.Repeat(100.0, 7).Concat(Ramp(4, 101)).ToArray());

        // Seven equal closes make the lines equal, which counts as red, so no green Tag0 is drawn.
        // The red cloud is kept under Tag1, and the flip to green at bar 7 opens Tag2 from bar 6.
        Assert.DoesNotContain("Tag0", indicator.DrawObjects.Keys);
        var red = Drawing<Region>(indicator, "Tag1");
        Assert.Equal((TimeOf(4), TimeOf(6), indicator.CloudDownColor), (red.StartTime, red.EndTime, red.AreaBrush));
        var green = Drawing<Region>(indicator, "Tag2");
        Assert.Equal((TimeOf(6), TimeOf(10), indicator.CloudUpColor), (green.StartTime, green.EndTime, green.AreaBrush));
    }

    /// <summary>After 30 rising closes from 100, EMA50 is near 112 and EMA200 near 104.</summary>
    [Theory]
    [InlineData(130, 131.5, 129.5, 131, "strong")]
    [InlineData(100, 100.5, 99, 99.5, "early entry")]
    [InlineData(108, 109, 107, 108, "no entry")]
    [InlineData(120, 121, 110, 120.5, "warning")]
    public void CandleColoursFollowTheBarAgainstTheTrendLines(double open, double high, double low, double close, string rule)
    {
        // Re-entry colouring is off, so only the candle rules below set the last bar's colour.
        var indicator = Configured(i => i.ShowRentryBarColor = false);
        // Closes 100 to 129 fill bars 0 to 29, and the bar under test is bar 30.
        Closes(indicator, Ramp(30));
        Bar(indicator, open, high, low, close);

        // Against EMA50 near 112 and EMA200 near 104: the strong bar sits well above both, the
        // early-entry bar closes at 99.5 under both, the no-entry bar sits at 108 between them,
        // and the warning bar is above both but its low reaches 110, under EMA50.
        var expected = rule switch
        {
            "strong" => indicator.CandleStrongColorBar,
            "early entry" => indicator.CandleEarlyEntryColorBar,
            "no entry" => indicator.NoEntryColorBar,
            _ => indicator.WarningColorBar,
        };
        Assert.Same(expected, indicator.BarBrush);
        // Fill and outline both take the rule's colour, because filling and outlines are on by
        // default.
        Assert.Same(expected, indicator.CandleOutlineBrushes[0]);
    }

    [Fact]
    public void CandleSwitchesChooseBarAndOutline()
    {
        var outlines = Configured(i => i.FillCandleBars = false);
        Closes(outlines, Ramp(8));
        // With filling off, the fill is left unset (null) while the outline takes the strong
        // colour; the next indicator shows the reverse.
        Assert.Null(outlines.BarBrush);
        Assert.Same(outlines.CandleStrongColorBar, outlines.CandleOutlineBrushes[0]);

        var bars = Configured(i => i.ShowCandleOutlines = false);
        Closes(bars, Ramp(8));
        Assert.Null(bars.CandleOutlineBrushes[0]);
        Assert.Same(bars.CandleStrongColorBar, bars.BarBrush);
    }

    [Fact]
    public void ReEntryBarsTakeTheReEntryColourAndOneSoundABar()
    {
        var buy = Configured(i => i.PlayReentrySound = true);
        Closes(buy, Ramp(30));
        Assert.Empty(buy.SoundsPlayed);
        // In the uptrend this bar dips to 119 and closes back at 130.5. Both fill and outline take
        // ReEntryColorBar, and one buy re-entry sound plays.
        Bar(buy, 130, 131, 119, 130.5);
        Assert.Equal((buy.ReEntryColorBar, buy.ReEntryColorBar), (buy.BarBrushes[0], buy.CandleOutlineBrushes[0]));
        Assert.Equal(new[] { buy.sBuyReEntrySoundFile }, buy.SoundsPlayed);

        var sell = Configured(i => i.PlayReentrySound = true);
        // This is the mirror case: closes 200 down to 171, then a bar that pokes up to 181 and
        // closes at 169.5, which plays one sell re-entry sound.
        Closes(sell, Ramp(30, 200, -1));
        Bar(sell, 170, 181, 169, 169.5);
        Assert.Same(sell.ReEntryColorBar, sell.BarBrush);
        Assert.Equal(new[] { sell.sSellReEntrySoundFile }, sell.SoundsPlayed);
    }

    [Fact]
    public void RibbonHoldsItsEmasOnlyWhenShown()
    {
        double[] closes = { 100, 104, 101, 107, 103, 110, 106, 112 };
        var indicator = Configured(i => { i.ShowRibbon = true; i.BasePeriod = 2; i.IncrementalPeriod = 3; });
        Closes(indicator, closes);
        var ribbon = new[] { indicator.Line1, indicator.Line2, indicator.Line3, indicator.Line4, indicator.Line5, indicator.Line6, indicator.Line7, indicator.Line8 };
        // Line n follows EMA(BasePeriod + IncrementalPeriod × (n - 1)). With 2 and 3 the periods
        // are 2, 5, 8 up to 23, checked at the last bar, 7.
        for (int n = 1; n <= 8; n++)
            Assert.Equal(Ema(closes, 7, 2 + 3 * (n - 1)), ribbon[n - 1][0], 9);

        var hidden = Configured();
        Closes(hidden, closes);
        // Plots 5 to 12 are the ribbon; with ShowRibbon off by default they are never set and read
        // 0.
        Assert.All(Enumerable.Range(5, 8), plot => Assert.Equal(0, hidden.Values[plot][0]));
    }

    [Fact]
    public void SettingsSurviveSavingAndRestoring()
    {
        var indicator = Configured(i =>
        {
            // Colour alpha 128 and brush opacity 0.5 are separate values, and both must come back.
            i.BEMA200 = new SolidColorBrush(Color.FromArgb(128, 10, 20, 30)) { Opacity = 0.5 };
            i.CloudUpColor = Brushes.Orange;
            i.LineWidth = 4;
            i.BaseLinePeriod = 150;
            i.ShowRibbon = true;
            i.LimitLineStyle = DashStyleHelper.DashDot;
        });
        // XmlSerializer writes public read-write properties. The stub marks its series, plots,
        // drawings and State as XmlIgnore, so what is saved and restored is the indicator's
        // settings.
        var serializer = new XmlSerializer(typeof(NorleTia));
        var saved = new StringWriter();
        serializer.Serialize(saved, indicator);
        var restored = (NorleTia)serializer.Deserialize(new StringReader(saved.ToString()));

        var strong = (SolidColorBrush)restored.BEMA200;
        Assert.Equal((Color.FromArgb(128, 10, 20, 30), 0.5), (strong.Color, strong.Opacity));
        // Brushes.Orange is a shared frozen instance and the restored brush is a new one, so only
        // its colour is compared.
        Assert.Equal(Brushes.Orange.Color, ((SolidColorBrush)restored.CloudUpColor).Color);
        Assert.Equal((4, 150, true, DashStyleHelper.DashDot), (restored.LineWidth, restored.BaseLinePeriod, restored.ShowRibbon, restored.LimitLineStyle));
    }
}
