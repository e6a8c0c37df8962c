/*
 * Pairs a settings key with an untyped value; ConfigList keeps, serialises and reloads lists of
 * these.
 */
namespace Veltatec.Business
{
    public class ConfigItem
    {
        public ConfigItem()
        {
        }

        public ConfigItem(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public object Value { get; set; }
    }
}
