// Does the chart host's part for NorleTia: reads bars from a CSV file (Time,Open,High,Low,Close),
// takes the indicator through SetDefaults and Configure, hands over the bars one by one and prints
// what a chart would show for each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- BARS.csv");
    return 2;
}

var indicator = new NorleTia();
indicator.SetState(State.SetDefaults);
if (indicator.State == State.Terminated)
    return 1;
indicator.SetState(State.Configure);
Func<Brush, string> show = brush => brush == null ? "-" : Serialize.BrushToString(brush);

foreach (var line in File.ReadLines(args[0]).Where(l => l.Length > 0 && char.IsDigit(l[0])))
{
    var f = line.Split(',');
    Func<int, double> price = i => double.Parse(f[i], CultureInfo.InvariantCulture);
    indicator.AddBar(DateTime.Parse(f[0], CultureInfo.InvariantCulture), price(1), price(2), price(3), price(4));
    var plots = string.Join(" ", indicator.Plots.Select((plot, i) => $"{plot.Name}={indicator.Values[i][0]:0.##}"));
    Console.WriteLine($"{f[0]} {plots} back={show(indicator.BackBrush)} bar={show(indicator.BarBrush)} "
        + $"drawings={indicator.DrawObjects.Count} sounds={indicator.SoundsPlayed.Count}");
}
return 0;
