// Stand-in for the WPF brush types (System.Windows.Media) that the NinjaTrader 8 API hands to
// scripts. WPF does not run on these machines; this keeps only what NorleTia and the stand-in
// platform use.
using System;

namespace System.Windows.Media
{
    /// <summary>
    /// Always freezes in this stub; WPF's Freeze throws InvalidOperationException when the brush
    /// cannot be frozen (CanFreeze false).
    /// </summary>
    public readonly record struct Color(byte A, byte R, byte G, byte B)
    {
        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color(a, r, g, b);
    }

    public abstract class Brush
    {
        double opacity = 1.0;

        public bool IsFrozen { get; private set; }

        public double Opacity
        {
            get { return opacity; }
            set
            {
                if (IsFrozen)
                    throw new InvalidOperationException("Cannot set a property on a frozen brush.");
                opacity = value;
            }
        }

        /// <summary>An unfrozen copy of this brush.</summary>
        public Brush Clone()
        {
            var copy = (Brush)MemberwiseClone();
            copy.IsFrozen = false;
            return copy;
        }

        public void Freeze() => IsFrozen = true;
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) => Color = color;

        public Color Color { get; }
    }

    public static class Brushes
    {
        public static SolidColorBrush Green { get; } = Named(0xFF, 0x00, 0x80, 0x00);
        public static SolidColorBrush Yellow { get; } = Named(0xFF, 0xFF, 0xFF, 0x00);
        public static SolidColorBrush Gold { get; } = Named(0xFF, 0xFF, 0xD7, 0x00);
        public static SolidColorBrush Red { get; } = Named(0xFF, 0xFF, 0x00, 0x00);
        public static SolidColorBrush LimeGreen { get; } = Named(0xFF, 0x32, 0xCD, 0x32);
        public static SolidColorBrush OrangeRed { get; } = Named(0xFF, 0xFF, 0x45, 0x00);
        public static SolidColorBrush DeepPink { get; } = Named(0xFF, 0xFF, 0x14, 0x93);
        public static SolidColorBrush Silver { get; } = Named(0xFF, 0xC0, 0xC0, 0xC0);
        public static SolidColorBrush AliceBlue { get; } = Named(0xFF, 0xF0, 0xF8, 0xFF);
        public static SolidColorBrush Goldenrod { get; } = Named(0xFF, 0xDA, 0xA5, 0x20);
        public static SolidColorBrush Orange { get; } = Named(0xFF, 0xFF, 0xA5, 0x00);
        public static SolidColorBrush DarkOrange { get; } = Named(0xFF, 0xFF, 0x8C, 0x00);
        public static SolidColorBrush Chocolate { get; } = Named(0xFF, 0xD2, 0x69, 0x1E);
        public static SolidColorBrush Ivory { get; } = Named(0xFF, 0xFF, 0xFF, 0xF0);
        public static SolidColorBrush Transparent { get; } = Named(0x00, 0xFF, 0xFF, 0xFF);

        static SolidColorBrush Named(byte a, byte r, byte g, byte b)
        {
            var brush = new SolidColorBrush(Color.FromArgb(a, r, g, b));
            brush.Freeze();
            return brush;
        }
    }
}
