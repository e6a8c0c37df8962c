/*
 * A plain string key and value pair with no behaviour.
 */
namespace Veltatec.Business
{
    public class KeyValue
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
