/*
 * Holds a colour as four public ARGB bytes plus an optional name, keeping a SolidColorBrush built
 * from them so the object can serialise as plain bytes and still be used where a brush or Color is
 * expected. Implicit conversions turn it into or out of a SolidColorBrush, any Brush, and a Color,
 * and the brush is rebuilt when the bytes no longer match it. Equality and hashing go by name when
 * one is set and by bytes otherwise.
 */
using System;
using Windows.UI;
using Windows.UI.Xaml;

namespace Veltatec.Business
{
    public class ColorInfo
    {
        /// <summary>
        /// Kept in step with the bytes by Set and by the brush conversion; Equals, GetHashCode and
        /// the Color conversion read only the bytes.
        /// </summary>
        private Windows.UI.Xaml.Media.SolidColorBrush _brush;

        public ColorInfo(string name = "")
        {
            // The bytes are still zero here, so the starting brush is fully transparent black
            // until the bytes are set and the brush conversion rebuilds it.
            _brush = new Windows.UI.Xaml.Media.SolidColorBrush(Color.FromArgb(A, R, G, B));
            Name = name;
        }

        /// <summary>
        /// Wraps the colour in a new brush so that Set copies the bytes from it.
        /// </summary>
        public ColorInfo(Color color, string name = "") : this(new Windows.UI.Xaml.Media.SolidColorBrush(color), name) { }

        public ColorInfo(Windows.UI.Xaml.Media.SolidColorBrush brush, string name = "")
        {
            Set(brush);
            Name = name;
        }

        public string Name { get; set; }
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        /// <summary>
        /// Copies the four bytes from the brush and keeps that same brush; a null brush throws on
        /// reading its Color.
        /// </summary>
        public void Set(Windows.UI.Xaml.Media.SolidColorBrush brush)
        {
            A = brush.Color.A;
            R = brush.Color.R;
            G = brush.Color.G;
            B = brush.Color.B;
            _brush = brush;
        }

        public static implicit operator Windows.UI.Xaml.Media.SolidColorBrush(ColorInfo info)
        {
            // A null ColorInfo gives a null brush. Bytes set after construction, as on
            // deserialisation, replace the brush they no longer match.
            if (info != null && !info._brush.Color.Equals(Color.FromArgb(info.A, info.R, info.G, info.B)))
                info._brush = new Windows.UI.Xaml.Media.SolidColorBrush(Color.FromArgb(info.A, info.R, info.G, info.B));
            return info != null ? info._brush : null;
        }

        /// <summary>
        /// A null brush or any brush that is not a SolidColorBrush gives null; a solid one gives an
        /// unnamed ColorInfo.
        /// </summary>
        public static implicit operator ColorInfo(Windows.UI.Xaml.Media.Brush brush)
        {
            var b = brush as Windows.UI.Xaml.Media.SolidColorBrush;
            return b != null ? new ColorInfo(b) : null;
        }

        /// <summary>
        /// A null ColorInfo gives a default Color, whose bytes are all zero.
        /// </summary>
        public static implicit operator Color(ColorInfo info)
        {
            return info != null ? Color.FromArgb(info.A, info.R, info.G, info.B) : new Color();
        }

        /// <summary>
        /// Always a new unnamed instance, so it compares by bytes.
        /// </summary>
        public static implicit operator ColorInfo(Color color)
        {
            return new ColorInfo(color);
        }

        /// <summary>
        /// A named colour is compared by name, ignoring case; an unnamed one by its ARGB bytes with
        /// other unnamed ones.
        /// </summary>
        public override bool Equals(object obj)
        {
            var that = obj as ColorInfo;
            if (that != null)
            {
                if (String.IsNullOrEmpty(Name))
                {
                    // An unnamed colour never equals a named one here, even with the same bytes.
                    return String.IsNullOrEmpty(that.Name) && A == that.A && R == that.R && G == that.G && B == that.B;
                }
                else
                {
                    // Only the names count, so "Red" and "RED" are equal even with different
                    // bytes; against an unnamed colour, Name.Equals(null) gives false.
                    return Name.Equals(that.Name, StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        /// <summary>
        /// Hashes what Equals compares: the name, ignoring case, or else the bytes.
        /// </summary>
        public override int GetHashCode()
        {
            return String.IsNullOrEmpty(Name) ? $"{A}.{R}.{G}.{B}".GetHashCode() : StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }

        public override string ToString()
        {
            // For example, opaque red with no name prints "A255.R255.G0.B0".
            return String.IsNullOrEmpty(Name) ? $"A{A}.R{R}.G{G}.B{B}" : Name;
        }
    }
}
