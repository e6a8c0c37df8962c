namespace Veltatec.Common.Model
{
    /// <summary>
    /// The offsets of an image on each side.
    /// </summary>
    public class Margin
    {
        public double Left { get; set; }

        public double Top { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }
    }
}
