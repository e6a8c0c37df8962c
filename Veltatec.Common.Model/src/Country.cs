namespace Veltatec.Common.Model
{
    /// <summary>
    /// A country for pickers and phone-number entry.
    /// </summary>
    public class Country
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string DialCode { get; set; }
    }
}
