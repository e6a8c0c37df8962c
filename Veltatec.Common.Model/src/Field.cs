namespace Veltatec.Common.Model
{
    /// <summary>
    /// One extra value of an account, such as its full name; Key names a Constants.Fields entry.
    /// </summary>
    public class Field
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public int Order { get; set; }
    }
}
