// Stand-in for the parts of the NinjaTrader 8 platform's GUI namespaces that NorleTia uses: plot
// strokes and styles, brush serialization and the attributes that only the platform's property
// grid reads.
using System;
using System.Globalization;
using System.Windows.Media;

namespace NinjaTrader.Gui
{
    public enum DashStyleHelper { Dash, DashDot, DashDotDot, Dot, Solid }

    public enum PlotStyle { Line, Hash }

    public class Stroke
    {
        public Stroke(Brush brush, DashStyleHelper dashStyleHelper, int width)
        {
            Brush = brush;
            DashStyleHelper = dashStyleHelper;
            Width = width;
        }

        public Brush Brush { get; }
        public DashStyleHelper DashStyleHelper { get; }
        public int Width { get; }
    }

    public class Plot
    {
        public string Name { get; set; }
        public PlotStyle PlotStyle { get; set; }
        public Brush Brush { get; set; }
        public int Width { get; set; }
        public DashStyleHelper DashStyleHelper { get; set; }
    }

    /// <summary>Saves a brush's colour and opacity as "#AARRGGBB;opacity" and reads it back.</summary>
    public static class Serialize
    {
        public static string BrushToString(Brush brush)
        {
            var color = ((SolidColorBrush)brush).Color;
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2};{4}", color.A, color.R, color.G, color.B, brush.Opacity);
        }

        public static Brush StringToBrush(string text)
        {
            var parts = text.Split(';');
            uint argb = Convert.ToUInt32(parts[0].Substring(1), 16);
            var brush = new SolidColorBrush(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
            brush.Opacity = double.Parse(parts[1], CultureInfo.InvariantCulture);
            brush.Freeze();
            return brush;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CategoryOrderAttribute : Attribute
    {
        public CategoryOrderAttribute(string category, int order) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyEditorAttribute : Attribute
    {
        public PropertyEditorAttribute(string editor) { }

        public string Filter { get; set; }
    }
}

namespace NinjaTrader.Gui.Chart
{
    public enum ScaleJustification { Right }
}

namespace NinjaTrader.Core
{
    public static class Globals
    {
        /// <summary>The stand-in's install folder: the folder the program runs from.</summary>
        public static string InstallDir { get; } = AppContext.BaseDirectory;
    }
}

namespace NinjaTrader.Custom
{
    /// <summary>Named only by Display attributes.</summary>
    public class Resource { }
}
