// Stand-in for Windows.ApplicationModel.Resources and Windows.Globalization: strings are read from
// the app's .resw files copied next to the program (Strings/<language>/<name>.resw). Not the
// Windows Runtime.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Windows.Globalization
{
    public static class ApplicationLanguages
    {
        public static string PrimaryLanguageOverride { get; set; } = "";
    }
}

namespace Windows.ApplicationModel.Resources
{
    public class ResourceLoader
    {
        public const string DEFAULT_LANGUAGE = "en-US";

        private readonly string _name;
        private string _language;
        private Dictionary<string, string> _strings;

        public ResourceLoader(string name)
        {
            _name = name;
        }

        /// <summary>
        /// A missing key gives "", as on the phone. The override language is used where its folder
        /// exists, else en-US.
        /// </summary>
        public string GetString(string resource)
        {
            var language = Globalization.ApplicationLanguages.PrimaryLanguageOverride;
            var folder = Path.Combine(AppContext.BaseDirectory, "Strings");
            if (string.IsNullOrEmpty(language) || !Directory.Exists(Path.Combine(folder, language)))
                language = DEFAULT_LANGUAGE;
            if (_strings == null || _language != language)
            {
                var file = Path.Combine(folder, language, _name + ".resw");
                _strings = File.Exists(file)
                    ? XDocument.Load(file).Root.Elements("data").ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value") ?? "")
                    : new Dictionary<string, string>();
                _language = language;
            }
            return resource != null && _strings.TryGetValue(resource, out var value) ? value : "";
        }
    }
}
