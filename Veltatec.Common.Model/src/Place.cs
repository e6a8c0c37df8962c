namespace Veltatec.Common.Model
{
    /// <summary>
    /// A place offered for a check-in. Distance is nullable so a place can be listed without a
    /// known distance, while Latitude and Longitude are plain doubles and read as zero when never
    /// set. ImageMargin holds the offset used when showing ImageUrl.
    /// </summary>
    public class Place
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the image URL.
        /// </summary>
        /// <value>The image URL.</value>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Gets or sets the image offset.
        /// </summary>
        /// <value>The image offset.</value>
        public Margin ImageMargin { get; set; }

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        /// <value>The distance.</value>
        public double? Distance { get; set; }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        public double Latitude { get; set; }
        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        public double Longitude { get; set; }
    }
}
