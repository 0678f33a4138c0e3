/*
 * Draws a trend overlay on the price panel from exponential moving averages: a base line, a minor
 * trend line, a trend-change line, a re-entry line, a 400-period foundation line, an eight-line
 * EMA ribbon and an EMA8/SMA20 pair. OnStateChange registers fifteen plots in a fixed order and
 * re-applies widths and brushes from the user's properties. The Series properties at the end read
 * those same indexes back through Values. With Calculate set to OnBarClose, OnBarUpdate runs once
 * per closed bar; it writes the plots, recolours them by slope through GetAngle, and paints
 * candles, shaded clouds, background tints and a horizontal limit line from where price sits
 * against the averages. Fields carry state from bar to bar, such as the last trend direction
 * sounded, the current cloud tag and the EMA8/SMA20 crossover side, so the results depend on bars
 * arriving in order.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
	/// <summary>
	/// A NinjaTrader indicator that is driven by the platform's state machine. SetDefaults and
	/// Configure prepare the plots, and OnBarUpdate does all per-bar work. Public properties wrap
	/// private fields that hold user settings. Further private fields hold state that lasts across
	/// bars.
	/// </summary>
	[CategoryOrder("Template"			, 001)]	
    public class NorleTia : Indicator  
    {
        /// <summary>
        /// Two states are handled. SetDefaults registers the plots, sound paths and chart flags.
        /// Configure copies the user's chosen widths, colours and dash style onto the plots that
        /// already exist.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = @"Enter the description for your new custom Indicator here.";
                Name = "NorleTia";
                Calculate = Calculate.OnBarClose;
                IsOverlay = true;
                DisplayInDataBox = false;
                DrawOnPricePanel = false;
                PaintPriceMarkers = false;
                ScaleJustification = ScaleJustification.Right;
                IsSuspendedWhileInactive = true;

                // The order of these calls fixes the Values index that each Series property reads:
                // 0 BaseLine, 1 MinorTrend, 2 ENTRY, 3 TRENDCHANGE, 4 ChangeOver, 5 to 12 the
                // ribbon, 13 SMA20 and 14 EMA8. Inserting or moving a plot shifts every index used
                // in Configure, in OnBarUpdate's PlotBrushes calls and in the Series region.
                AddPlot(new Stroke(pEMA200, DashStyleHelper.Solid, nLineWidth), PlotStyle.Line, "BaseLine");
                AddPlot(new Stroke(pEMA50, DashStyleHelper.Solid, nLineWidth), PlotStyle.Line, "MinorTrend");
                AddPlot(new Stroke(pReEntryColorDownColor, DashStyleHelper.Solid, nReEntryLineWidth), PlotStyle.Line, "ENTRY");
                AddPlot(new Stroke(pTrendChangeColor, DashStyleHelper.Solid, nLineWidth), PlotStyle.Line, "TRENDCHANGE");
                // ChangeOver holds the 400-bar foundation EMA and is drawn as hash marks. Its
                // per-bar colour is replaced by the strengthening and weakening rules in
                // OnBarUpdate.
                AddPlot(new Stroke(pFoundationLineColor, DashStyleHelper.Dash, nLineWidth), PlotStyle.Hash, "ChangeOver");

                // Ribbon Line Color
                AddPlot(new Stroke(pLine1Color, DashStyleHelper.Solid, nRibbonLineSize), PlotStyle.Line, "Line1");
                AddPlot(new Stroke(pLine2Color, DashStyleHelper.Solid, nRibbonLineSize), PlotStyle.Line, "Line2");
                AddPlot(new Stroke(pLine3Color, DashStyleHelper.Solid, nRibbonLineSize), PlotStyle.Line, "Line3");
                AddPlot(new Stroke(pLine4Color, DashStyleHelper.Solid, nRibbonLineSize), PlotStyle.Line, "Line4");
                AddPlot(new Stroke(pLine5Color, DashStyleHelper.Solid, nRibbonLineSize), PlotStyle.Line, "Line5");
                AddPlot(new Stroke(pLine6Color, DashStyleHelper.Solid, nRibbonLineSize), PlotStyle.Line, "Line6");
                AddPlot(new Stroke(pLine7Color, DashStyleHelper.Solid, nRibbonLineSize), PlotStyle.Line, "Line7");
                AddPlot(new Stroke(pLine8Color, DashStyleHelper.Solid, nRibbonLineSize), PlotStyle.Line, "Line8");

                // EntryExit Color
                AddPlot(new Stroke(pLine7Color, DashStyleHelper.Solid, nEntryExitLineWidth), PlotStyle.Line, "SMA20");
                AddPlot(new Stroke(pLine8Color, DashStyleHelper.Solid, nEntryExitLineWidth), PlotStyle.Line, "EMA8");

                // The default alert sounds are wav files under the platform install folder. Users
                // can point each one at another file through the file pickers in the Sounds group.
                BuySoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\BuySignal.wav";
                SellSoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\SellSignal.wav";
                sBuyReEntrySoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\Trend Cloud Re Entry Buy Opportunity.wav";
                sSellReEntrySoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\Trend Cloud Re Entry Sell Opportunity.wav";
                IsAutoScale = false;
                // With plots not configurable, their look comes only from this indicator's own
                // properties as applied in Configure.
                ArePlotsConfigurable = false;
                var productName = "ABC123SingleIndicator";
                var brand = "LanteNia";
                var contact = "support@vendor.example";
                // Registers the indicator with the platform's vendor licensing check, using the
                // product, brand and contact values declared just above.
                VendorLicense(brand, productName, "https://vendor.example", contact);
            }
            else if (State == State.Configure)
            {
                // Configure runs after the user's property values are applied. The strokes built
                // in SetDefaults from field defaults are therefore overwritten here with the
                // current settings. Plot 2 takes the re-entry width, plots 13 and 14 take the
                // entry/exit width, and the three trend lines share LineWidth.
                Plots[0].Width = nLineWidth;
                Plots[1].Width = nLineWidth;
                Plots[3].Width = nLineWidth;
                Plots[2].Width = nReEntryLineWidth;
                Plots[13].Width = nEntryExitLineWidth;
                Plots[14].Width = nEntryExitLineWidth;
                Name = "";

                // Ribbon plots 5 to 12 map one-to-one onto Line1Color to Line8Color. Plots 13 and
                // 14 borrow colours 7 and 8.
                Plots[5].Brush = pLine1Color;
                Plots[6].Brush = pLine2Color;
                Plots[7].Brush = pLine3Color;
                Plots[8].Brush = pLine4Color;
                Plots[9].Brush = pLine5Color;
                Plots[10].Brush = pLine6Color;
                Plots[11].Brush = pLine7Color;
                Plots[12].Brush = pLine8Color;
                Plots[13].Brush = pLine7Color;
                Plots[14].Brush = pLine8Color;


                Plots[5].Width = nRibbonLineSize;
                Plots[6].Width = nRibbonLineSize;
                Plots[7].Width = nRibbonLineSize;
                Plots[8].Width = nRibbonLineSize;
                Plots[9].Width = nRibbonLineSize;
                Plots[10].Width = nRibbonLineSize;
                Plots[11].Width = nRibbonLineSize;
                Plots[12].Width = nRibbonLineSize;

                // The foundation plot takes its width, colour and dash style from its own group,
                // not from the shared trend width.
                Plots[4].Width = nFoundationLineWidth;
                Plots[4].Brush = pFoundationLineColor;
                Plots[4].DashStyleHelper = eFoundationLineStyle;
            }
        }

        /// <summary>
        /// Computes the averages, stores them in the plots, then decides colours and drawings in a
        /// fixed order. Later steps overwrite earlier ones: the show/hide switches run after the
        /// angle colours, and the warning candle rule runs after the other candle rules. The ribbon
        /// block at the end runs outside the primary-series check.
        /// </summary>
        protected override void OnBarUpdate()
        {
            // Only the primary bar series runs the trend, cloud, candle and entry logic. The
            // ribbon block below runs on every call.
            if (BarsInProgress == 0)
            {
                // This is a five-bar warm-up. Nothing is plotted or drawn for bars 0 to 4, so
                // one-bar lookbacks such as ENTRY[1] and ChangeOver[1] read a value this method
                // stored only from bar 6 on.
                if (CurrentBar < 5)
                    return;
                if (nEnterCount > 99)
                    nEnterCount = 0;
                double dMinorChange = EMA(nMinorChangePeriod)[0];
                double dBaseLine = EMA(nBaseLinePeriod)[0];
                // The re-entry period is 20 minus EntryStrength. Strength 0, the field default,
                // gives EMA(20), and 5 gives EMA(15). The setter caps strength at 19, so the
                // period is at least 1. A negative strength lengthens the period: -10 gives
                // EMA(30).
                double dEntry = EMA(-1 * nEntryStrength + 20)[0];
                double dTrendChange = EMA(nTrendChangePeriod)[0];
                // The foundation line always uses a fixed 400-bar EMA rather than a user period.
                double dExitLine = EMA(400)[0];
                dCCI50 = CCI(50)[0];
                // Cleared every bar so that the re-entry checks near the end can mark at most one
                // signal per bar.
                bBarCrossed = false;


                dMinorChange = EMA(nMinorChangePeriod)[0];
                dBaseLine = EMA(nBaseLinePeriod)[0];
                dEntry = EMA(-1 * nEntryStrength + 20)[0];
                // EMA10 and EMA20 are kept in fields and used only by the re-entry stacking tests.
                dEMA10 = EMA(10)[0];
                dEMA20 = EMA(20)[0];
                dTrendChange = EMA(nTrendChangePeriod)[0];
                dExitLine = EMA(400)[0];
                // Angles start at 0, and zero matches none of the colour thresholds below. Each
                // line therefore keeps its base colour until bar 15.
                double dAngle = 0;
                double dMinorAngle = 0;
                double dTrendChangeAngle = 0;
                double dExitAngle = 0;

                // The angles read each plot 10 bars back, so there must be enough stored history
                // first: the plots are stored from bar 5, so bar 15 is the first. Until then the
                // angles stay 0, which leaves the angle-based colours at their defaults.
                if (CurrentBar > 14)
                {
                    // The value ten bars back is the stored plot value. The slope is thus measured
                    // over the same ten bars that GetAngle uses as its fixed run.
                    dAngle = GetAngle(dBaseLine, BaseLine[10], TickSize);
                    dMinorAngle = GetAngle(dMinorChange, MinorTrend[10], TickSize);
                    dTrendChangeAngle = GetAngle(dTrendChange, TRENDCHANGE[10], TickSize);
                    dExitAngle = GetAngle(dExitLine, ChangeOver[10], TickSize);
                }
                // Plots are written after the angle reads and before anything that reads the
                // current bar from them, such as the cloud regions between BaseLine and MinorTrend
                // and the one-bar comparisons of ENTRY and ChangeOver.
                BaseLine[0] = dBaseLine;
                MinorTrend[0] = dMinorChange;
                TRENDCHANGE[0] = dTrendChange;
                ENTRY[0] = dEntry;
                ChangeOver[0] = dExitLine;

                // Entry Exit
                if (bShowEntryExit)
                {
                    // The pair is filled only while entry/exit is shown, and Draw.Region below
                    // shades the area between these two series.
                    EMA8[0] = EMA(8)[0];
                    SMA20[0] = SMA(20)[0];

                    // The two flags latch the current side, so a new region starts only on an
                    // actual cross; while EMA8 stays above SMA20 this branch is skipped. Equal
                    // values match neither branch and keep the previous state. On the first bar
                    // both flags are false, so whichever side holds then starts the first region.
                    if (EMA8[0] > SMA20[0] && !bEMACrossedUp)
                    {
                        bEMACrossedUp = true;
                        bEMACrossedDown = false;
                        // The region starts at the previous bar's time, so the shading begins one
                        // bar before the bar on which the cross was seen.
                        tTimecrossed = Time[1];
                        // The crossover bar number becomes the region's tag suffix. Each cross
                        // therefore gets its own drawing, and earlier regions stay on the chart.
                        nCrossedOverCurrentBar = CurrentBar;
                        pRegionBrush = pEntryExitUpColor;
                    }

                    else if (EMA8[0] < SMA20[0] && !bEMACrossedDown)
                    {
                        bEMACrossedUp = false;
                        bEMACrossedDown = true;
                        nCrossedOverCurrentBar = CurrentBar;
                        pRegionBrush = pEntryExitDownColor;
                        tTimecrossed = Time[1];
                    }

                    // The tag stays the same until the next cross, so a single region is redrawn
                    // from the cross time to the current bar and grows as bars close. It is filled
                    // with the brush chosen at the last cross.
                    if (CurrentBar > 1)
                        Draw.Region(this, "TradeLine" + nCrossedOverCurrentBar.ToString(), tTimecrossed, Time[0], EMA8, SMA20, pRegionBrush, pRegionBrush, nEntryExitRegionOpacity);
                }

                // Because the tag LMTLN is fixed, the line is replaced every bar. Only one short
                // level is shown: the current re-entry EMA, drawn from this bar's time to one hour
                // later. No history of levels is kept.
                if (bDisplayHorizontalLine)
                    Draw.Line(this, "LMTLN", false, Time[0], dEntry, Time[0].AddHours(1), dEntry, eSwingTradeColor,
                        eLimitLineStyle, nLimitLineWidth);

                // Exit / Entry
                if (dExitAngle < 5 && dExitAngle > 0 && ChangeOver[0] > ChangeOver[1])
                    PlotBrushes[4][0] = pFoundationStrengthiningColor;
                else if (dExitAngle < 5 && dExitAngle > 0 && ChangeOver[0] < ChangeOver[1])
                    PlotBrushes[4][0] = pFoundationWeakeningColor;

                // The two pairs of rules colour the foundation only when its ten-bar angle is
                // within 5 degrees of flat, excluding exactly 0. With a run of 10, that means a
                // move of under about 0.87 ticks. Rising against the previous bar gives the
                // strengthening colour and falling gives the weakening colour. Steeper bars leave
                // PlotBrushes unset, so the plot's own brush from Configure shows.
                if (dExitAngle > -5 && dExitAngle < 0 && ChangeOver[0] < ChangeOver[1])
                    PlotBrushes[4][0] = pFoundationWeakeningColor;
                else if (dExitAngle > -5 && dExitAngle < 0 && ChangeOver[0] > ChangeOver[1])
                    PlotBrushes[4][0] = pFoundationStrengthiningColor;

                // Hiding works per bar with a transparent brush after the colour choice. The
                // values stay in ChangeOver, so the angle on later bars still has data.
                if (!bShowFoundationLIne)
                    PlotBrushes[4][0] = Brushes.Transparent;

                if (bShowRentryLine)
                {
                    // A falling re-entry line gets the ReEntryColorUpColor brush. A rising or
                    // unchanged one gets pReEntryColorDownColor, which is also the plot's stroke.
                    if (ENTRY[0] < ENTRY[1])
                        PlotBrushes[2][0] = ReEntryColorUpColor;
                    else
                        PlotBrushes[2][0] = pReEntryColorDownColor;
                }
                else PlotBrushes[2][0] = Brushes.Transparent;

                if (bShowCloudLines)
                {
                    // These are the base colours used when an angle is exactly 0, which includes
                    // every bar before 15: BaseLine gets the intermediate colour, MinorTrend the
                    // strong colour and TRENDCHANGE the minor colour.
                    PlotBrushes[0][0] = pEMA50;
                    PlotBrushes[1][0] = pEMA200;
                    PlotBrushes[3][0] = pTrendChangeColor;

                    // Thresholds are checked in rising order, and each later match overwrites the
                    // earlier one, so the steepest band wins. Beyond 10 degrees gives pEMA200,
                    // beyond 5 gives pEMA50, and any other non-zero angle gives pTrendChangeColor.
                    // For example, an angle of 7 first sets pTrendChangeColor, then pEMA50, and
                    // stops there.
                    if (dAngle > 0)
                        PlotBrushes[0][0] = pTrendChangeColor;
                    if (dAngle > 5)
                        PlotBrushes[0][0] = pEMA50;
                    if (dAngle > 10)
                        PlotBrushes[0][0] = pEMA200;

                    // The negative side mirrors the positive one, so colour shows steepness but
                    // not direction. An angle of -12 ends on pEMA200, just as 12 does.
                    if (dAngle < 0)
                        PlotBrushes[0][0] = pTrendChangeColor;
                    if (dAngle < -5)
                        PlotBrushes[0][0] = pEMA50;
                    if (dAngle < -10)
                        PlotBrushes[0][0] = pEMA200;

                    // MinorTrend, plot 1, uses the same bands, driven by its own ten-bar angle.
                    if (dMinorAngle > 0)
                        PlotBrushes[1][0] = pTrendChangeColor;
                    if (dMinorAngle > 5)
                        PlotBrushes[1][0] = pEMA50;
                    if (dMinorAngle > 10)
                        PlotBrushes[1][0] = pEMA200;

                    if (dMinorAngle < 0)
                        PlotBrushes[1][0] = pTrendChangeColor;
                    if (dMinorAngle < -5)
                        PlotBrushes[1][0] = pEMA50;
                    if (dMinorAngle < -10)
                        PlotBrushes[1][0] = pEMA200;

                    // TRENDCHANGE, plot 3, uses the same three bands with its own angle.
                    if (dTrendChangeAngle > 0)
                        PlotBrushes[3][0] = pTrendChangeColor;
                    if (dTrendChangeAngle > 5)
                        PlotBrushes[3][0] = pEMA50;
                    if (dTrendChangeAngle > 10)
                        PlotBrushes[3][0] = pEMA200;

                    if (dTrendChangeAngle < 0)
                        PlotBrushes[3][0] = pTrendChangeColor;
                    if (dTrendChangeAngle < -5)
                        PlotBrushes[3][0] = pEMA50;
                    if (dTrendChangeAngle < -10)
                        PlotBrushes[3][0] = pEMA200;
                }
                else
                {
                    // With cloud lines off, all three trend lines are hidden for this bar, but
                    // their values are still stored for the angle and trend tests.
                    PlotBrushes[0][0] = Brushes.Transparent;
                    PlotBrushes[1][0] = Brushes.Transparent;
                    PlotBrushes[3][0] = Brushes.Transparent;
                }

                // These single-line switches run last, so they hide a line even when cloud lines
                // are on. Any colour chosen above for that line is overwritten.
                if (!bShowBaseLinePeriod)
                    PlotBrushes[0][0] = Brushes.Transparent;
                if (!bShowTrendChangePeriod)
                    PlotBrushes[3][0] = Brushes.Transparent;
                if (!bShowMinorChangePeriod)
                    PlotBrushes[1][0] = Brushes.Transparent;


                // Trends
                if (EMA(nMinorChangePeriod)[0] > EMA(nTrendChangePeriod)[0] && EMA(nTrendChangePeriod)[0] > EMA(nBaseLinePeriod)[0] &&
                    EMA(nMinorChangePeriod)[0] < High[0])
                {
                    // An uptrend needs the minor EMA above the trend-change EMA, the trend-change
                    // EMA above the base EMA, and the minor EMA still below the bar's high.
                    // nSoundNumber remembers the last direction sounded (1 up, -1 down, 0 at
                    // start), so the buy sound plays once when this state begins, not on every
                    // bar.
                    if (nSoundNumber != 1 && bPlaySound)
                    {
                        base.PlaySound(BuySoundFile);
                        nSoundNumber = 1;
                    }
                    // trendBuy
                    if (bShowTrendBackground)
                    {
                        BackBrush = pUptrendBackgroundColor;
                        // The configured brush is cloned because predefined brushes such as
                        // Brushes.Green are frozen and cannot take a new Opacity. The clone is
                        // frozen again so the chart can render it. With the default opacity of 10,
                        // the tint is 0.10.
                        Brush trendBrush = BackBrush.Clone();
                        trendBrush.Opacity = (double)nBackGroundOpacity / 100;
                        trendBrush.Freeze();
                        BackBrush = trendBrush;
                    }
                }
                else if (EMA(nMinorChangePeriod)[0] < EMA(nTrendChangePeriod)[0] && EMA(nTrendChangePeriod)[0] < EMA(nBaseLinePeriod)[0] &&
                    EMA(nMinorChangePeriod)[0] > Low[0])
                {
                    // A downtrend mirrors the uptrend: the minor EMA is below the trend-change
                    // EMA, which is below the base EMA, and the minor EMA is above the bar's low.
                    // The value -1 latches the sell sound in the same way.
                    if (nSoundNumber != -1 && bPlaySound)
                    {
                        base.PlaySound(SellSoundFile);
                        nSoundNumber = -1;
                    }
                    // trendSell
                    if (bShowTrendBackground)
                    {
                        // Same clone, set opacity and freeze steps as the uptrend tint, using the
                        // downtrend colour.
                        BackBrush = pDowntrendBackgroundColor;
                        Brush downBrush = BackBrush.Clone();
                        downBrush.Opacity = (double)nBackGroundOpacity / 100;
                        downBrush.Freeze();
                        BackBrush = downBrush;
                    }
                }
                else if (EMA(nBasePeriod)[0] > EMA(nBasePeriod + nIncrementalPeriod)[0] && EMA(nBasePeriod + nIncrementalPeriod)[0] > EMA(nBasePeriod + nIncrementalPeriod * 2)[0] && EMA(nBasePeriod + nIncrementalPeriod * 2)[0] > EMA(nBasePeriod + nIncrementalPeriod * 3)[0] &&
                        EMA(nBasePeriod + nIncrementalPeriod * 3)[0] > EMA(nBasePeriod + nIncrementalPeriod * 4)[0] && EMA(nBasePeriod + nIncrementalPeriod * 4)[0] > EMA(nBasePeriod + nIncrementalPeriod * 5)[0] && EMA(nBasePeriod + nIncrementalPeriod * 5)[0] > EMA(nBasePeriod + nIncrementalPeriod * 6)[0] &&
                        EMA(nBasePeriod + nIncrementalPeriod * 6)[0] > EMA(nBasePeriod + nIncrementalPeriod * 7)[0])
                {
                    // This branch is reached only when neither trend condition holds. All eight
                    // ribbon EMAs, with periods BasePeriod plus 0 to 7 increments (10 to 80 by
                    // default), must be strictly stacked with the fastest on top. The tint needs
                    // both the trend background and the transition switch. When no branch matches,
                    // BackBrush is not assigned on this bar.
                    if (bShowTrendBackground && bShowTransitionBackground)
                    {
                        // transAllUp
                        BackBrush = pTransitionBackgroundColor;
                        Brush upTransAllBrush = BackBrush.Clone();
                        upTransAllBrush.Opacity = (double)nBackGroundOpacity / 100;
                        upTransAllBrush.Freeze();
                        BackBrush = upTransAllBrush;
                    }
                }
                else if (EMA(nBasePeriod)[0] < EMA(nBasePeriod + nIncrementalPeriod)[0] && EMA(nBasePeriod + nIncrementalPeriod)[0] < EMA(nBasePeriod + nIncrementalPeriod * 2)[0] && EMA(nBasePeriod + nIncrementalPeriod * 2)[0] < EMA(nBasePeriod + nIncrementalPeriod * 3)[0] &&
                        EMA(nBasePeriod + nIncrementalPeriod * 3)[0] < EMA(nBasePeriod + nIncrementalPeriod * 4)[0] && EMA(nBasePeriod + nIncrementalPeriod * 4)[0] < EMA(nBasePeriod + nIncrementalPeriod * 5)[0] && EMA(nBasePeriod + nIncrementalPeriod * 5)[0] < EMA(nBasePeriod + nIncrementalPeriod * 6)[0] &&
                        EMA(nBasePeriod + nIncrementalPeriod * 6)[0] < EMA(nBasePeriod + nIncrementalPeriod * 7)[0])
                {
                    // This is the mirror case, with the ribbon stacked slowest on top. It uses the
                    // same transition colour, so the tint does not show direction.
                    if (bShowTrendBackground && bShowTransitionBackground)
                    {
                        // transAllDown
                        BackBrush = pTransitionBackgroundColor;
                        Brush downTransallBrush = BackBrush.Clone();
                        downTransallBrush.Opacity = (double)nBackGroundOpacity / 100;
                        downTransallBrush.Freeze();
                        BackBrush = downTransallBrush;
                    }
                }




                // Clouds
                if (bShowCloud && CurrentBar > 0)
                {
                    // A cloud is one region between BaseLine and MinorTrend that keeps extending
                    // while the minor EMA stays on one side of the base. Equal values count as the
                    // red side.
                    if (dMinorChange - dBaseLine > 0)
                    {
                        // bCloudSwitchGreen starts true, so bars above the base before any switch
                        // extend the initial green region, tagged Tag0, instead of opening a new
                        // one.
                        if (!bCloudSwitchGreen)
                        {
                            // add new green cloud
                            if (nRegionStart > 50)
                                nRegionStart = 0;
                            // Tags cycle through Tag1 to Tag51. After 51 the counter resets to 0
                            // and is then incremented to 1. Reusing a tag replaces that older
                            // cloud, so the number of clouds stays bounded, with Tag0 never
                            // reused.
                            nRegionStart++;
                            // nCount restarts at 1 so that the new region begins at the previous
                            // bar.
                            nCount = 1;
                            bCloudSwitchGreen = true;
                        }
                    }
                    else if (bCloudSwitchGreen)
                    {
                        // add new red cloud
                        if (nRegionStart > 50)
                            nRegionStart = 0;
                        nRegionStart++;
                        nCount = 1;
                        bCloudSwitchGreen = false;
                    }

                    if (bCloudSwitchGreen)
                    {
                        // startBarsAgo is nCount and endBarsAgo is 0, so redrawing under the same
                        // tag each bar stretches the region. Example: a switch at bar 100 draws
                        // bars 99 to 100, and at bar 103, with nCount now 4, the region covers
                        // bars 99 to 103.
                        Draw.Region(this, "Tag" + nRegionStart, nCount, 0, BaseLine, MinorTrend, Brushes.Transparent, pCloudUpColor, nOpacity);
                        nCount++;
                    }
                    if (!bCloudSwitchGreen)
                    {
                        // The red cloud uses the same tag and counter scheme as the green one
                        // above; only the fill colour differs.
                        Draw.Region(this, "Tag" + nRegionStart, nCount, 0, BaseLine, MinorTrend, Brushes.Transparent, pCloudDownColor, nOpacity);
                        nCount++;
                    }

                }
                // Candles
                if (Open[0] < dMinorChange && Close[0] < dMinorChange && dMinorChange < dBaseLine)
                {
                    // Candle rules run in sequence, and a later match overwrites an earlier one.
                    // This first rule is a strong down bar: open and close both below a minor EMA
                    // that is itself below the base.
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pCandleStrongColorBar;
                    if (bFillCandleBars)
                        BarBrush = pCandleStrongColorBar;
                }
                // A body below the base while the minor EMA is above it gets the early-entry
                // colour.
                if (Open[0] < dBaseLine && Close[0] < dBaseLine && dMinorChange > dBaseLine)
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pCandleEarlyEntryColorBar;
                    if (bFillCandleBars)
                        BarBrush = pCandleEarlyEntryColorBar;
                }
                // A strong up bar has open and close both above a minor EMA that is above the
                // base.
                if (Open[0] > dMinorChange && Close[0] > dMinorChange && dMinorChange > dBaseLine)
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pCandleStrongColorBar;
                    if (bFillCandleBars)
                        BarBrush = pCandleStrongColorBar;
                }
                // A body above the base while the minor EMA is below it gets the early-entry
                // colour.
                if (Open[0] > dBaseLine && Close[0] > dBaseLine && dMinorChange < dBaseLine)
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pCandleEarlyEntryColorBar;
                    if (bFillCandleBars)
                        BarBrush = pCandleEarlyEntryColorBar;
                }
                // A body that opens on one side of the base and closes on the other gets the
                // no-entry colour, but only while the minor EMA is below the base.
                if (Open[0] > dBaseLine && Close[0] < dBaseLine || Open[0] < dBaseLine && Close[0] > dBaseLine)
                {
                    if (dMinorChange < dBaseLine)
                    {
                        if (bShowCandleOutlines)
                            CandleOutlineBrushes[0] = pNoEntryColorBar;
                        if (bFillCandleBars)
                            BarBrush = pNoEntryColorBar;
                    }
                }
                // When the whole high-to-low range sits between the two EMAs, whichever of them is
                // higher, the bar gets the no-entry colour.
                if (High[0] < dMinorChange && Low[0] > dBaseLine || High[0] < dBaseLine && Low[0] > dMinorChange)
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pNoEntryColorBar;
                    if (bFillCandleBars)
                        BarBrush = pNoEntryColorBar;
                }
                // The warning rule comes last and overrides everything above whenever the bar's
                // range straddles the minor or the base EMA. Example: open and close are above a
                // minor EMA that is above the base, but the low dips under the minor. The bar is
                // set to the strong colour first and then to the warning colour.
                if (High[0] > dMinorChange && Low[0] < dMinorChange || High[0] > dBaseLine && Low[0] < dBaseLine)
                {
                    if (bShowCandleOutlines)
                        CandleOutlineBrushes[0] = pWarningColorBar;
                    if (bFillCandleBars)
                        BarBrush = pWarningColorBar;
                }

                // Entries
                if (bShowRentryBarColor)
                {
                    // A buy re-entry needs EMA10, EMA20, minor and base stacked upward, with the
                    // bar's low reaching below the re-entry EMA. The fill is set through
                    // BarBrushes whether or not candle filling is on. The sound repeats on every
                    // qualifying bar, unlike the latched trend sounds.
                    if (dEMA10 > dEMA20 && dEMA20 > dMinorChange && dMinorChange > dBaseLine && Low[0] < dEntry && !bBarCrossed)
                    {
                        bBarCrossed = true;
                        BarBrushes[0] = pReEntryColorBar;
                        if (bShowCandleOutlines)
                            CandleOutlineBrushes[0] = pReEntryColorBar;
                        if (bPlayReentrySound)
                            base.PlaySound(sBuyReEntrySoundFile);
                    }
                    // A sell re-entry mirrors the buy: the averages are stacked downward and the
                    // high reaches above the re-entry EMA. The two stacks cannot hold at once, and
                    // bBarCrossed also stops this branch from running after a buy on the same bar.
                    if (dEMA10 < dEMA20 && dEMA20 < dMinorChange && dMinorChange < dBaseLine && High[0] > dEntry && !bBarCrossed)
                    {
                        bBarCrossed = true;
                        BarBrushes[0] = pReEntryColorBar;
                        if (bShowCandleOutlines)
                            CandleOutlineBrushes[0] = pReEntryColorBar;
                        if (bPlayReentrySound)
                            base.PlaySound(sSellReEntrySoundFile);
                    }
                }
            }

            // This block has no warm-up and runs outside the primary-series check, so the ribbon
            // plots are filled from bar 0. With the ribbon off they get no values. The transition
            // test above calls EMA directly, so it works either way.
            if (bShowRibbon)
            {
                // Line k uses period BasePeriod plus k-1 increments. With the defaults, Line1 is
                // EMA(10), Line2 EMA(20), and so on up to EMA(80) for Line8.
                Line1[0] = EMA(nBasePeriod)[0];
                Line2[0] = EMA(nBasePeriod + nIncrementalPeriod)[0];
                Line3[0] = EMA(nBasePeriod + nIncrementalPeriod * 2)[0];
                Line4[0] = EMA(nBasePeriod + nIncrementalPeriod * 3)[0];
                Line5[0] = EMA(nBasePeriod + nIncrementalPeriod * 4)[0];
                Line6[0] = EMA(nBasePeriod + nIncrementalPeriod * 5)[0];
                Line7[0] = EMA(nBasePeriod + nIncrementalPeriod * 6)[0];
                Line8[0] = EMA(nBasePeriod + nIncrementalPeriod * 7)[0];
            }
            
        }
        /// <summary>
        /// Converts a ten-bar slope into degrees. The rise is the change between the two values
        /// counted in ticks, the run is a fixed 10, and Atan2 gives the angle. Example with a tick
        /// size of 0.25: a 2.5-point rise is 10 ticks, and atan2(10, 10) is 45 degrees. The 5- and
        /// 10-degree thresholds match about 0.87 and 1.76 ticks over ten bars. Because the run is
        /// positive, results lie between -90 and 90.
        /// </summary>
        private static double GetAngle(double dY0, double dY1, double dTickSize)
        {
            // The run of 10 matches the ten-bar lookback that every caller passes as dY1. Changing
            // one without the other shifts what every threshold means.
            var run = 10; var rise = (dY0 - dY1) / dTickSize;

            return Math.Atan2(rise, run) * (180 / Math.PI);
        }


        #region Properties
        #region XTrendCloud Group
        #region Trend Colors
        /// <summary>
        /// The strong trend colour is the BaseLine stroke and the colour of the steepest angle
        /// band. Brushes do not serialise to XML, so this property is skipped by XmlSerializer and
        /// saved through the hidden string property below.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Strong Trend Color", GroupName = "Trend Colors", ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush BEMA200
        {
            get { return pEMA200; }
            set { pEMA200 = value; }
        }
        /// <summary>
        /// This hidden companion turns the brush into a string and back through Serialize, so the
        /// colour is kept when workspaces and templates are saved. Every brush setting below uses
        /// the same pairing.
        /// </summary>
        [Browsable(false)]        
        public string pEMA200Serialize
        {
            get { return Serialize.BrushToString(pEMA200); }
            set { pEMA200 = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Shared by BaseLine, MinorTrend and TRENDCHANGE in Configure; inputs below 1 become 1.
        /// </summary>
        [Display(Name = "Trend Line Width", GroupName = "Trend Colors", Order = 2, ResourceType = typeof(Custom.Resource))]
        public int LineWidth
        {
            get { return nLineWidth; }
            set { nLineWidth = Math.Max(1, value); }
        }

        /// <summary>
        /// The intermediate colour is the MinorTrend stroke and the colour of the 5-to-10-degree
        /// band.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Intermediate Trend Color ", GroupName = "Trend Colors", ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush BEMA50
        {
            get { return pEMA50; }
            set { pEMA50 = value; }
        }
        [Browsable(false)]        
        public string EMA50Serialize
        {
            get { return Serialize.BrushToString(pEMA50); }
            set { pEMA50 = Serialize.StringToBrush(value); }
        }
        #endregion

        #region Foundation Line
        /// <summary>
        /// When off, the foundation plot is made transparent bar by bar while its values are still
        /// computed.
        /// </summary>
        [Display(Name = "Show Foundaton Line", GroupName = "Foundation Line", Order = 0, ResourceType = typeof(Custom.Resource))]
        public bool ShowFoundationLIne
        {
            get { return bShowFoundationLIne; }
            set { bShowFoundationLIne = value; }
        }

        [XmlIgnore]
        [Display(Name = "Foundation Line Color", GroupName = "Foundation Line", Order = 1, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush FoundationLineColor
        {
            get { return pFoundationLineColor; }
            set { pFoundationLineColor = value; }
        }
        [Browsable(false)]        
        public string pFoundationLineColorSerialize
        {
            get { return Serialize.BrushToString(pFoundationLineColor); }
            set { pFoundationLineColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Applied when the foundation is within 5 degrees of flat and higher than on the previous
        /// bar. The weakening colour below is applied when it is lower.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Foundation Strengthening Color", GroupName = "Foundation Line", Order = 1, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush FoundationStrengthiningColor
        {
            get { return pFoundationStrengthiningColor; }
            set { pFoundationStrengthiningColor = value; }
        }
        [Browsable(false)]        
        public string pFoundationStrengthiningColorSerialize
        {
            get { return Serialize.BrushToString(pFoundationStrengthiningColor); }
            set { pFoundationStrengthiningColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name = "Foundation Weakening Color", GroupName = "Foundation Line", Order = 1, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush FoundationWeakeningColor
        {
            get { return pFoundationWeakeningColor; }
            set { pFoundationWeakeningColor = value; }
        }
        [Browsable(false)]        
        public string pFoundationWeakeningColorSerialize
        {
            get { return Serialize.BrushToString(pFoundationWeakeningColor); }
            set { pFoundationWeakeningColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Applied to plot 4 in Configure. The setter raises anything below 1 to 1.
        /// </summary>
        [Display(Name = "Foundation Line Width", GroupName = "Foundation Line", Order = 3, ResourceType = typeof(Custom.Resource))]
        public int FoundationLineWidth
        {
            get { return nFoundationLineWidth; }
            set { nFoundationLineWidth = Math.Max(1, value); }
        }

        /// <summary>
        /// The dash style is applied to plot 4 in Configure and replaces the Dash given in
        /// SetDefaults.
        /// </summary>
        [Display(Name = "Foundation Line Style", GroupName = "Foundation Line", Order = 4, ResourceType = typeof(Custom.Resource))]
        public DashStyleHelper FoundationLineStyle
        {
            get { return eFoundationLineStyle; }
            set { eFoundationLineStyle = value; }
        }

        #endregion

        #region Minor Trend Color
        /// <summary>
        /// Backs pTrendChangeColor, which is the TRENDCHANGE stroke and the shallow band, for
        /// angles between 0 and 5 degrees either way, on all three trend lines.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Minor Trend Color", GroupName = "Trend Colors", Order = 2, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush TrendChangeColor
        {
            get { return pTrendChangeColor; }
            set { pTrendChangeColor = value; }
        }
        [Browsable(false)]        
        public string pTrendChangeColorSerialize
        {
            get { return Serialize.BrushToString(pTrendChangeColor); }
            set { pTrendChangeColor = Serialize.StringToBrush(value); }
        }
        #endregion

        #region Sounds
        /// <summary>
        /// The trend sound plays only while this is on, and the direction memory in nSoundNumber is
        /// updated only then.
        /// </summary>
        [Display(Name = "Play Trend Change Sound", GroupName = "Sounds", Order = 0, ResourceType = typeof(Custom.Resource))]
        public bool PlaySound
        {
            get { return bPlaySound; }
            set { bPlaySound = value; }
        }
        #endregion

        #region Re Entry
        /// <summary>
        /// The setter caps the value at 19 so the re-entry EMA period, 20 minus this value, stays
        /// at least 1. Lower and negative values are kept as given. The property is hidden from the
        /// grid.
        /// </summary>
        [Display(Name = "Re Entry Strength", GroupName = "Re Entry", Order = 4, ResourceType = typeof(Custom.Resource))]
        [Browsable(false)]
        public int EntryStrength
        {
            get { return nEntryStrength; }
            set { nEntryStrength = Math.Min(19, value); }
        }

        /// <summary>
        /// Applied as the width of plot 2 in Configure, with a floor of 1.
        /// </summary>
        [Browsable(false)]
        [Display(Name = "Re Entry Line Width", GroupName = "Re Entry", Order = 3, ResourceType = typeof(Custom.Resource))]
        public int ReEntryLineWidth
        {
            get { return nReEntryLineWidth; }
            set { nReEntryLineWidth = Math.Max(1, value); }
        }

        /// <summary>
        /// Used as the per-bar ENTRY brush on bars where the line falls.
        /// </summary>
        [Display(Name = "Re Entry Color Line", GroupName = "Re Entry", Order = 2, ResourceType = typeof(Custom.Resource))]
        [XmlIgnore]
        [Browsable(false)]
        public System.Windows.Media.Brush ReEntryColorUpColor
        {
            get { return pReEntryColorUpColor; }
            set { pReEntryColorUpColor = value; }
        }
        [Browsable(false)]        
        public string pReEntryColorUpColorSerialize
        {
            get { return Serialize.BrushToString(pReEntryColorUpColor); }
            set { pReEntryColorUpColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Used on bars where ENTRY rises or stays flat. It is also the stroke ENTRY gets in
        /// SetDefaults.
        /// </summary>
        [Display(Name = "Re Entry Color Line", GroupName = "Re Entry", Order = 3, ResourceType = typeof(Custom.Resource))]
        [XmlIgnore]
        [Browsable(false)]
        public System.Windows.Media.Brush ReEntryColorDownColor
        {
            get { return pReEntryColorDownColor; }
            set { pReEntryColorDownColor = value; }
        }
        [Browsable(false)]        
        public string pReEntryColorDownColorSerialize
        {
            get { return Serialize.BrushToString(pReEntryColorDownColor); }
            set { pReEntryColorDownColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// When off, ENTRY is painted transparent on every bar, while the values stay available for
        /// the re-entry tests.
        /// </summary>
        [Display(Name = "Show Re Entry Line", GroupName = "Re Entry", Order = 1, ResourceType = typeof(Custom.Resource))]
        [Browsable(false)]
        public bool ShowRentryLine
        {
            get { return bShowRentryLine; }
            set { bShowRentryLine = value; }
        }

        /// <summary>
        /// Gates the re-entry bar colouring and its sounds. The re-entry EMA is still computed when
        /// this is off.
        /// </summary>
        [Display(Name = "Show Re Entry Bar Color", GroupName = "Re Entry", Order = 5, ResourceType = typeof(Custom.Resource))]
        public bool ShowRentryBarColor
        {
            get { return bShowRentryBarColor; }
            set { bShowRentryBarColor = value; }
        }

        /// <summary>
        /// The re-entry colour is set after the candle rules, so it overrides their colour on
        /// signal bars.
        /// </summary>
        [Display(Name = "Re Entry Color Bar", GroupName = "Re Entry", Order = 6, ResourceType = typeof(Custom.Resource))]
        [XmlIgnore]
        public System.Windows.Media.Brush ReEntryColorBar
        {
            get { return pReEntryColorBar; }
            set { pReEntryColorBar = value; }
        }
        [Browsable(false)]        
        public string pReEntryColorBarSerialize
        {
            get { return Serialize.BrushToString(pReEntryColorBar); }
            set { pReEntryColorBar = Serialize.StringToBrush(value); }
        }
        #endregion

        #region Candle Logic
        /// <summary>
        /// The outline and fill switches are checked separately in each candle rule, so outlines
        /// can be coloured while bodies keep their normal fill, and the reverse.
        /// </summary>
        [Display(Name = "Show Candle Outlines", GroupName = "Candle Logic", Order = 1, ResourceType = typeof(Custom.Resource))]
        public bool ShowCandleOutlines
        {
            get { return bShowCandleOutlines; }
            set { bShowCandleOutlines = value; }
        }

        [Display(Name = "Fill Candle Bars", GroupName = "Candle Logic", Order = 0, ResourceType = typeof(Custom.Resource))]
        public bool FillCandleBars
        {
            get { return bFillCandleBars; }
            set { bFillCandleBars = value; }
        }

        /// <summary>
        /// Used for bars whose body is fully on the far side of a minor EMA that leads the base in
        /// the same direction.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Strong Confidance Factor", GroupName = "Candle Logic", Order = 2, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush CandleStrongColorBar
        {
            get { return pCandleStrongColorBar; }
            set { pCandleStrongColorBar = value; }
        }
        [Browsable(false)]        
        public string pCandleStrongColorBarSerialize
        {
            get { return Serialize.BrushToString(pCandleStrongColorBar); }
            set { pCandleStrongColorBar = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Used when the body is on the far side of the base while the minor EMA is on the near
        /// side.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Early Entry Factor", GroupName = "Candle Logic", Order = 3, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush CandleEarlyEntryColorBar
        {
            get { return pCandleEarlyEntryColorBar; }
            set { pCandleEarlyEntryColorBar = value; }
        }
        [Browsable(false)]        
        public string pCandleEarlyEntryColorBarSerialize
        {
            get { return Serialize.BrushToString(pCandleEarlyEntryColorBar); }
            set { pCandleEarlyEntryColorBar = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Used for base-crossing bodies while the minor EMA is below the base, and for bars lying
        /// wholly between the two EMAs.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "No Entry Factor", GroupName = "Candle Logic", Order = 4, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush NoEntryColorBar
        {
            get { return pNoEntryColorBar; }
            set { pNoEntryColorBar = value; }
        }
        [Browsable(false)]        
        public string pNoEntryColorBarSerialize
        {
            get { return Serialize.BrushToString(pNoEntryColorBar); }
            set { pNoEntryColorBar = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Used for any bar whose range straddles the minor or base EMA, and it wins over the other
        /// candle colours.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Warning Factor", GroupName = "Candle Logic", Order = 5, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush WarningColorBar
        {
            get { return pWarningColorBar; }
            set { pWarningColorBar = value; }
        }
        [Browsable(false)]        
        public string pWarningColorBarSerialize
        {
            get { return Serialize.BrushToString(pWarningColorBar); }
            set { pWarningColorBar = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Show Candle Cloud", GroupName = "Candle Logic", Order = 6, ResourceType = typeof(Custom.Resource))]
        [Browsable(false)]
        public bool HideDangerZoneCandles
        {
            get { return bHideDangerZoneCandles; }
            set { bHideDangerZoneCandles = value; }
        }
        #endregion

        #region Cloud Color
        /// <summary>
        /// Turns the BaseLine-to-MinorTrend clouds on or off. When off, the tag and counter state
        /// stops advancing.
        /// </summary>
        [Display(Name = "Show Candle Cloud", GroupName = "Cloud Color", Order = 1, ResourceType = typeof(Custom.Resource))]
        public bool ShowCloud
        {
            get { return bShowCloud; }
            set { bShowCloud = value; }
        }

        [XmlIgnore]
        [Display(Name = "Cloud Up Color", GroupName = "Cloud Color", Order = 5, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush CloudUpColor
        {
            get { return pCloudUpColor; }
            set { pCloudUpColor = value; }
        }
        [Browsable(false)]        
        public string ppCloudUpColorSerialize
        {
            get { return Serialize.BrushToString(pCloudUpColor); }
            set { pCloudUpColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name = "Cloud Down Color", GroupName = "Cloud Color", Order = 5, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush CloudDownColor
        {
            get { return pCloudDownColor; }
            set { pCloudDownColor = value; }
        }

        /// <summary>
        /// Passed as the opacity to each cloud Draw.Region call, with a floor of 1.
        /// </summary>
        [Display(Name = "Cloud Opacity", GroupName = "Cloud Color", Order = 2, ResourceType = typeof(Custom.Resource))]
        public int Opacity
        {
            get { return nOpacity; }
            set { nOpacity = Math.Max(1, value); }
        }
        [Browsable(false)]        
        public string pCloudDownColorSerialize
        {
            get { return Serialize.BrushToString(pCloudDownColor); }
            set { pCloudDownColor = Serialize.StringToBrush(value); }
        }
        #endregion

        #region Sound Group
        /// <summary>
        /// Played through PlaySound when an uptrend starts. The default path is set in SetDefaults.
        /// </summary>
        [Display(Name = "Buy Alert sound", GroupName = "Sounds", Order = 1)]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public string BuySoundFile { get; set; }

        [Display(Name = "Sell Alert sound", GroupName = "Sounds", Order = 2)]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public string SellSoundFile { get; set; }

        /// <summary>
        /// Default false. When on, the re-entry sounds play on every signal bar.
        /// </summary>
        [Display(Name = "Play Re Entry Sound", GroupName = "Sounds", Order = 3, ResourceType = typeof(Custom.Resource))]
        public bool PlayReentrySound
        {
            get { return bPlayReentrySound; }
            set { bPlayReentrySound = value; }
        }

        [Display(Name = "Buy Re entry Alert sound", GroupName = "Sounds", Order = 4)]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public string sBuyReEntrySoundFile { get; set; }

        [Display(Name = "Sell Re entry Alert sound", GroupName = "Sounds", Order = 5)]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public string sSellReEntrySoundFile { get; set; }

        #endregion

        #region Trend Background Color
        /// <summary>
        /// Master switch for the background tints. The transition tint also needs its own switch.
        /// </summary>
        [Display(Name = "Show Trend Background", GroupName = "Trend Background", Order = 1, ResourceType = typeof(Custom.Resource))]
        public bool ShowTrendBackground
        {
            get { return bShowTrendBackground; }
            set { bShowTrendBackground = value; }
        }

        [XmlIgnore]
        [Display(Name = "Uptrend Color", GroupName = "Trend Background", Order = 2, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush UptrendBackgroundColor
        {
            get { return pUptrendBackgroundColor; }
            set { pUptrendBackgroundColor = value; }
        }
        [Browsable(false)]        
        public string pUptrendBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(pUptrendBackgroundColor); }
            set { pUptrendBackgroundColor = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name = "Downtrend Color", GroupName = "Trend Background", Order = 3, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush DowntrendBackgroundColor
        {
            get { return pDowntrendBackgroundColor; }
            set { pDowntrendBackgroundColor = value; }
        }
        [Browsable(false)]        
        public string pDowntrendBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(pDowntrendBackgroundColor); }
            set { pDowntrendBackgroundColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Hidden from the grid. It must be true together with ShowTrendBackground for the
        /// ribbon-stacking tint to show.
        /// </summary>
        [Display(Name = "Show Transition Background", GroupName = "Trend Background", Order = 4, ResourceType = typeof(Custom.Resource))]
        [Browsable(false)]
        public bool ShowTransitionBackground
        {
            get { return bShowTransitionBackground; }
            set { bShowTransitionBackground = value; }
        }

        [XmlIgnore]
        [Display(Name = "Transition Color", GroupName = "Trend Background", Order = 5, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush TransitionBackgroundColor
        {
            get { return pTransitionBackgroundColor; }
            set { pTransitionBackgroundColor = value; }
        }
        [Browsable(false)]        
        public string pTransitionBackgroundColorSerialize
        {
            get { return Serialize.BrushToString(pTransitionBackgroundColor); }
            set { pTransitionBackgroundColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Divided by 100 when each tint is built, so 10 gives 0.10. Negative input becomes 0.
        /// </summary>
        [Display(Name = "Opacity (0-100)", GroupName = "Trend Background", Order = 4, ResourceType = typeof(Custom.Resource))]
        public int BackGroundOpacity
        {
            get { return nBackGroundOpacity; }
            set { nBackGroundOpacity = Math.Max(0, value); }
        }
        #endregion

        #region Period Group
        /// <summary>
        /// When off, all three trend lines are transparent whatever their angle.
        /// </summary>
        [Browsable(false)]  
        [Display(Name = "Show Cloud Lines", GroupName = "Period", Order = 0, ResourceType = typeof(Custom.Resource))]
        public bool ShowCloudLines
        {
            get { return bShowCloudLines; }
            set { bShowCloudLines = value; }
        }

        [Browsable(false)]     
        [Display(Name = "Show Base Line Period", GroupName = "Period", Order = 4, ResourceType = typeof(Custom.Resource))]
        public bool ShowBaseLinePeriod
        {
            get { return bShowBaseLinePeriod; }
            set { bShowBaseLinePeriod = value; }
        }
        /// <summary>
        /// The period of the BaseLine EMA, which also feeds the trend, cloud and candle tests. The
        /// setter keeps it non-negative.
        /// </summary>
        [Display(Name = "Base Line Period", GroupName = "Period", Order = 5, ResourceType = typeof(Custom.Resource))]
        [Browsable(false)]
        public int BaseLinePeriod
        {
            get { return nBaseLinePeriod; }
            set { nBaseLinePeriod = Math.Max(0, value); }
        }

        /// <summary>
        /// Hides only TRENDCHANGE, after the angle colouring.
        /// </summary>
        [Display(Name = "Show Trend Change Line", GroupName = "Period", Order = 2, ResourceType = typeof(Custom.Resource))]
        public bool ShowTrendChangePeriod
        {
            get { return bShowTrendChangePeriod; }
            set { bShowTrendChangePeriod = value; }
        }
        [Display(Name = "Trend Change Period", GroupName = "Period", Order = 3, ResourceType = typeof(Custom.Resource))]
        [Browsable(false)]
        public int TrendChangePeriod
        {
            get { return nTrendChangePeriod; }
            set { nTrendChangePeriod = Math.Max(0, value); }
        }

        [Browsable(false)]
        [Display(Name = "Show Minor Change Line", GroupName = "Period", Order = 0, ResourceType = typeof(Custom.Resource))]
        public bool ShowMinorChangePeriod
        {
            get { return bShowMinorChangePeriod; }
            set { bShowMinorChangePeriod = value; }
        }
        /// <summary>
        /// The period of the MinorTrend EMA, with a floor of 1.
        /// </summary>
        [Browsable(false)]
        [Display(Name = "Minor Change Period", GroupName = "Period", Order = 1, ResourceType = typeof(Custom.Resource))]
        public int MinorChangePeriod
        {
            get { return nMinorChangePeriod; }
            set { nMinorChangePeriod = Math.Max(1, value); }
        }
        #endregion

        #region Fast Trend Ribbon
        /// <summary>
        /// Both the Range attribute and the setter keep the first ribbon period at 1 or more.
        /// </summary>
        [Display(Name = "Base Period", GroupName = "Fast Trend Ribbon", Order = 1, ResourceType = typeof(Custom.Resource)), Range(1, int.MaxValue)]
        public int BasePeriod
        {
            get { return nBasePeriod; }
            set { nBasePeriod = Math.Max(1, value); }
        }
        /// <summary>
        /// The step between neighbouring ribbon periods. A floor of 1 keeps the eight periods
        /// strictly rising, which the transition stacking tests depend on.
        /// </summary>
        [Display(Name = "Incremental Period", GroupName = "Fast Trend Ribbon", Order = 2, ResourceType = typeof(Custom.Resource)), Range(1, int.MaxValue)]
        public int IncrementalPeriod
        {
            get { return nIncrementalPeriod; }
            set { nIncrementalPeriod = Math.Max(1, value); }
        }

        /// <summary>
        /// Applied to plot 5, Line1, in Configure.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Line Color 1", GroupName = "Fast Trend Ribbon Color", Order = 0, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush Line1Color
        {
            get { return pLine1Color; }
            set { pLine1Color = value; }
        }
        [Browsable(false)]        
        public string pLine1ColorSerialize
        {
            get { return Serialize.BrushToString(pLine1Color); }
            set { pLine1Color = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name = "Line Color 2", GroupName = "Fast Trend Ribbon Color", Order = 1, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush Line2Color
        {
            get { return pLine2Color; }
            set { pLine2Color = value; }
        }
        [Browsable(false)]        
        public string pLine2ColorSerialize
        {
            get { return Serialize.BrushToString(pLine2Color); }
            set { pLine2Color = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name = "Line Color 3", GroupName = "Fast Trend Ribbon Color", Order = 2, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush Line3Color
        {
            get { return pLine3Color; }
            set { pLine3Color = value; }
        }
        [Browsable(false)]        
        public string pLine3ColorSerialize
        {
            get { return Serialize.BrushToString(pLine3Color); }
            set { pLine3Color = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name = "Line Color 4", GroupName = "Fast Trend Ribbon Color", Order = 3, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush Line4Color
        {
            get { return pLine4Color; }
            set { pLine4Color = value; }
        }
        [Browsable(false)]        
        public string pLine4ColorSerialize
        {
            get { return Serialize.BrushToString(pLine4Color); }
            set { pLine4Color = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name = "Line Color 5", GroupName = "Fast Trend Ribbon Color", Order = 4, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush Line5Color
        {
            get { return pLine5Color; }
            set { pLine5Color = value; }
        }
        [Browsable(false)]        
        public string pLine5ColorSerialize
        {
            get { return Serialize.BrushToString(pLine5Color); }
            set { pLine5Color = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name = "Line Color 6", GroupName = "Fast Trend Ribbon Color", Order = 5, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush Line6Color
        {
            get { return pLine6Color; }
            set { pLine6Color = value; }
        }
        [Browsable(false)]        
        public string pLine6ColorSerialize
        {
            get { return Serialize.BrushToString(pLine6Color); }
            set { pLine6Color = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Applied to Line7 and also to the SMA20 plot.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Line Color 7", GroupName = "Fast Trend Ribbon Color", Order = 6, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush Line7Color
        {
            get { return pLine7Color; }
            set { pLine7Color = value; }
        }
        [Browsable(false)]        
        public string pLine7ColorSerialize
        {
            get { return Serialize.BrushToString(pLine7Color); }
            set { pLine7Color = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Applied to Line8 and also to the EMA8 plot.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Line Color 8", GroupName = "Fast Trend Ribbon Color", Order = 7, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush Line8Color
        {
            get { return pLine8Color; }
            set { pLine8Color = value; }
        }
        [Browsable(false)]        
        public string pLine8ColorSerialize
        {
            get { return Serialize.BrushToString(pLine8Color); }
            set { pLine8Color = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Applied as the width of all eight ribbon plots, with a floor of 1.
        /// </summary>
        [Display(Name = "Ribbon Line size", GroupName = "Fast Trend Ribbon Color", Order = 8, ResourceType = typeof(Custom.Resource))]
        public int RibbonLineSize
        {
            get { return nRibbonLineSize; }
            set { nRibbonLineSize = Math.Max(1, value); }
        }

        /// <summary>
        /// Default false, so the ribbon plots stay empty unless this is turned on.
        /// </summary>
        [Display(Name = "Show Ribbon", GroupName = "Fast Trend Ribbon Color", Order = 9, ResourceType = typeof(Custom.Resource))]
        public bool ShowRibbon
        {
            get { return bShowRibbon; }
            set { bShowRibbon = value; }
        }
        #endregion
        #endregion 

        #region LimitGroup
        /// <summary>
        /// The colour of the one-hour horizontal line drawn at the re-entry EMA.
        /// </summary>
        [Display(Name = "Limit Line Color", Description = "", Order = 2, GroupName = "Limit Line Parameters")]
        [XmlIgnore]
        public System.Windows.Media.Brush SwingTradeColor
        {
            get { return eSwingTradeColor; }
            set { eSwingTradeColor = value; }
        }
        [Browsable(false)]        
        public string eSwingTradeColorSerialize
        {
            get { return Serialize.BrushToString(eSwingTradeColor); }
            set { eSwingTradeColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Width of that horizontal line, with a floor of 1.
        /// </summary>
        [Display(Name = "Line Width", Order = 4, GroupName = "Limit Line Parameters")]
        public int LimitLineWidth
        {
            get { return nLimitLineWidth; }
            set { nLimitLineWidth = Math.Max(1, value); }
        }

        [Display(Name = "Line Style", GroupName = "Limit Line Parameters", Order = 3, ResourceType = typeof(Custom.Resource))]
        public DashStyleHelper LimitLineStyle
        {
            get { return eLimitLineStyle; }
            set { eLimitLineStyle = value; }
        }
        
        /// <summary>
        /// When off, the LMTLN line is no longer redrawn.
        /// </summary>
        [Display(Name = "Display Horizontal Line", GroupName = "Limit Line Parameters", Order = 0, ResourceType = typeof(Custom.Resource))]
        public bool DisplayHorizontalLine
        {
            get { return bDisplayHorizontalLine; }
            set { bDisplayHorizontalLine = value; }
        }
        #endregion

        #region Entry/Exit
        /// <summary>
        /// Width for plots 13 and 14. The setter floors it at 0.
        /// </summary>
        [Display(Name = "Entry Exit Line Width", GroupName = "Entry/Exit", Order = 4, ResourceType = typeof(Custom.Resource))]
        public int EntryExitLineWidth
        {
            get { return nEntryExitLineWidth; }
            set { nEntryExitLineWidth = Math.Max(0, value); }
        }
        /// <summary>
        /// Passed as the opacity of each EMA8/SMA20 region, with a floor of 1.
        /// </summary>
        [Display(Name = "Entry/Exit Opacity (0-100)", GroupName = "Entry/Exit", Order = 3, ResourceType = typeof(Custom.Resource))]
        public int EntryExitRegionOpacity
        {
            get { return nEntryExitRegionOpacity; }
            set { nEntryExitRegionOpacity = Math.Max(1, value); }
        }

        /// <summary>
        /// Fill for regions that start when EMA8 moves above SMA20.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Entry/Exit Up Color ", GroupName = "Entry/Exit", Order = 2, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush EntryExitUpColor
        {
            get { return pEntryExitUpColor; }
            set { pEntryExitUpColor = value; }
        }
        [Browsable(false)]        
        public string pEntryExitUpColorSerialize
        {
            get { return Serialize.BrushToString(pEntryExitUpColor); }
            set { pEntryExitUpColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Fill for regions that start when EMA8 moves below SMA20.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Entry/Exit Down Color ", GroupName = "Entry/Exit", Order = 3, ResourceType = typeof(Custom.Resource))]
        public System.Windows.Media.Brush EntryExitDownColor
        {
            get { return pEntryExitDownColor; }
            set { pEntryExitDownColor = value; }
        }
        [Browsable(false)]        
        public string pEntryExitDownColorSerialize
        {
            get { return Serialize.BrushToString(pEntryExitDownColor); }
            set { pEntryExitDownColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// When off, EMA8 and SMA20 get no values and no crossover regions are drawn.
        /// </summary>
        [Display(Name = "Show Entry/Exit Line", GroupName = "Entry/Exit", Order = 1, ResourceType = typeof(Custom.Resource))]
        public bool ShowEntryExit
        {
            get { return bShowEntryExit; }
            set { bShowEntryExit = value; }
        }
        #endregion
        #region Variables
        /// <summary>
        /// Copies of EMA10 and EMA20 for the current bar, kept for the re-entry tests.
        /// </summary>
        double dEMA10;
        double dEMA20;
        /// <summary>
        /// Per-bar latch, cleared at the start of each bar, that limits re-entry signals to one per
        /// bar.
        /// </summary>
        bool bBarCrossed;
        /// <summary>
        /// Suffix of the current cloud tag. It starts at 0 and then cycles from 1 to 51.
        /// </summary>
        int nRegionStart;
        /// <summary>
        /// The last trend sound played: 1 buy, -1 sell, 0 none yet.
        /// </summary>
        int nSoundNumber;
        int nEnterCount;
        double dCCI50;
        /// <summary>
        /// Together with bEMACrossedDown, records which side of SMA20 EMA8 was last on, so regions
        /// restart only on a cross.
        /// </summary>
        bool bEMACrossedUp;
        bool bEMACrossedDown;
        /// <summary>
        /// Bar number of the last cross, used as the entry/exit region tag suffix.
        /// </summary>
        int nCrossedOverCurrentBar;
        /// <summary>
        /// Start time of the current entry/exit region, taken from the bar before the cross.
        /// </summary>
        DateTime tTimecrossed;
        bool bPlaySound;
        /// <summary>
        /// Default 0, giving the re-entry line an EMA(20).
        /// </summary>
        int nEntryStrength;
        bool bShowRentryLine;
        bool bPlayReentrySound;
        /// <summary>
        /// Default false, so BaseLine and MinorTrend are hidden per bar unless these are set.
        /// </summary>
        bool bShowBaseLinePeriod;
        bool bShowMinorChangePeriod;
        bool bShowRibbon;

        /// <summary>
        /// Bars-ago start for the current cloud region. It is reset to 1 at each switch and grows
        /// by one each bar.
        /// </summary>
        int nCount = 1;
        /// <summary>
        /// The side of the current cloud; true means the minor EMA was above the base.
        /// </summary>
        bool bCloudSwitchGreen = true;
        /// <summary>
        /// Fill of the current entry/exit region, replaced at each cross.
        /// </summary>
        System.Windows.Media.Brush pRegionBrush = System.Windows.Media.Brushes.Silver;


        System.Windows.Media.Brush pEMA200 = System.Windows.Media.Brushes.Green;
        int nLineWidth = 2;
        System.Windows.Media.Brush pEMA50 = System.Windows.Media.Brushes.Yellow;
        bool bShowFoundationLIne = true;
        System.Windows.Media.Brush pFoundationLineColor = System.Windows.Media.Brushes.Gold;
        System.Windows.Media.Brush pFoundationStrengthiningColor = System.Windows.Media.Brushes.Green;
        System.Windows.Media.Brush pFoundationWeakeningColor = System.Windows.Media.Brushes.Red;
        int nFoundationLineWidth = 2;
        DashStyleHelper eFoundationLineStyle = DashStyleHelper.Dash;
        System.Windows.Media.Brush pTrendChangeColor = System.Windows.Media.Brushes.Red;
        int nReEntryLineWidth = 1;
        System.Windows.Media.Brush pReEntryColorUpColor = System.Windows.Media.Brushes.LimeGreen;
        System.Windows.Media.Brush pReEntryColorDownColor = System.Windows.Media.Brushes.OrangeRed;
        bool bShowRentryBarColor = true;
        System.Windows.Media.Brush pReEntryColorBar = System.Windows.Media.Brushes.DeepPink;
        bool bShowCandleOutlines = true;
        bool bFillCandleBars = true;
        System.Windows.Media.Brush pCandleStrongColorBar = System.Windows.Media.Brushes.Green;
        System.Windows.Media.Brush pCandleEarlyEntryColorBar = System.Windows.Media.Brushes.Yellow;
        System.Windows.Media.Brush pNoEntryColorBar = System.Windows.Media.Brushes.Red;
        System.Windows.Media.Brush pWarningColorBar = System.Windows.Media.Brushes.Silver;
        bool bHideDangerZoneCandles = true;
        bool bShowCloud = true;
        System.Windows.Media.Brush pCloudUpColor = System.Windows.Media.Brushes.Green;
        System.Windows.Media.Brush pCloudDownColor = System.Windows.Media.Brushes.Red;
        int nOpacity = 30;
        bool bShowTrendBackground = true;
        System.Windows.Media.Brush pUptrendBackgroundColor = System.Windows.Media.Brushes.Green;
        System.Windows.Media.Brush pDowntrendBackgroundColor = System.Windows.Media.Brushes.Red;
        bool bShowTransitionBackground = true;
        System.Windows.Media.Brush pTransitionBackgroundColor = System.Windows.Media.Brushes.AliceBlue;
        int nBackGroundOpacity = 10;
        bool bShowCloudLines = true;
        /// <summary>
        /// Default periods are 200 for the base, 120 for trend change and 50 for minor. These set
        /// how fast each trend test and colour reacts.
        /// </summary>
        int nBaseLinePeriod = 200;
        bool bShowTrendChangePeriod = true;
        int nTrendChangePeriod = 120;
        int nMinorChangePeriod = 50;
        /// <summary>
        /// Default ribbon periods run from 10 to 80 in steps of 10.
        /// </summary>
        int nBasePeriod = 10;
        int nIncrementalPeriod = 10;
        System.Windows.Media.Brush pLine1Color = System.Windows.Media.Brushes.Yellow;
        System.Windows.Media.Brush pLine2Color = System.Windows.Media.Brushes.Gold;
        System.Windows.Media.Brush pLine3Color = System.Windows.Media.Brushes.Goldenrod;
        System.Windows.Media.Brush pLine4Color = System.Windows.Media.Brushes.Orange;
        System.Windows.Media.Brush pLine5Color = System.Windows.Media.Brushes.DarkOrange;
        System.Windows.Media.Brush pLine6Color = System.Windows.Media.Brushes.Chocolate;
        System.Windows.Media.Brush pLine7Color = System.Windows.Media.Brushes.OrangeRed;
        System.Windows.Media.Brush pLine8Color = System.Windows.Media.Brushes.Red;
        int nRibbonLineSize = 1;

        System.Windows.Media.Brush eSwingTradeColor = System.Windows.Media.Brushes.Ivory;
        int nLimitLineWidth = 1;
        DashStyleHelper eLimitLineStyle = DashStyleHelper.Dash;
        bool bDisplayHorizontalLine = true;
        int nEntryExitLineWidth = 1;
        int nEntryExitRegionOpacity = 30;
        System.Windows.Media.Brush pEntryExitUpColor = System.Windows.Media.Brushes.LimeGreen;
        System.Windows.Media.Brush pEntryExitDownColor = System.Windows.Media.Brushes.Red;
        bool bShowEntryExit = true;
        #endregion

        #region Series
        /// <summary>
        /// Each Series property returns the Values entry at the index its plot was added in
        /// SetDefaults. They are hidden from the grid and left out of saved XML.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> BaseLine { get { return Values[0]; } }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> MinorTrend { get { return Values[1]; } }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> ENTRY { get { return Values[2]; } }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> TRENDCHANGE { get { return Values[3]; } }
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> ChangeOver { get { return Values[4]; } }
        /// <summary>
        /// Line1 to Line8 are indexes 5 to 12, in the same order as the ribbon AddPlot calls.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Line1 { get { return Values[5]; } }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Line2 { get { return Values[6]; } }
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Line3 { get { return Values[7]; } }
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Line4 { get { return Values[8]; } }
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Line5 { get { return Values[9]; } }
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Line6 { get { return Values[10]; } }
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Line7 { get { return Values[11]; } }
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> Line8 { get { return Values[12]; } }
        /// <summary>
        /// SMA20 is index 13 and EMA8 is index 14, matching the last two AddPlot calls.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Series<double> SMA20 { get { return Values[13]; } }
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> EMA8 { get { return Values[14]; } }
        #endregion
        #endregion
    }
}
