/*
 * Base for themes that keep a list of named colors and expose them through a case-insensitive
 * indexer. Refresh raises a property-change notification for each color.
 */
using Newtonsoft.Json;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Windows.UI.Xaml.Media;

namespace Veltatec.Business
{
    public abstract class ThemeBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public ThemeBase()
        {
            // A random GUID gives every theme built with this constructor a distinct name.
            Name = Guid.NewGuid().ToString();
            Colors = new List<ColorInfo>();
        }

        public ThemeBase(string name, List<ColorInfo> colors)
        {
            Name = name;
            Colors = colors ?? new List<ColorInfo>();
        }

        public string Name { get; set; }

        public List<ColorInfo> Colors { get; set; }

        public ColorInfo this[string name]
        {
            get
            {
                // Returns null when no color matches. The name must not be null, because Equals is
                // called on it.
                return Colors.FirstOrDefault(c => name.Equals(c.Name, StringComparison.OrdinalIgnoreCase));
            }

            set
            {
                var found = Colors.FirstOrDefault(c => name.Equals(c.Name, StringComparison.OrdinalIgnoreCase));
                // An unknown name adds the given color, renamed to the key. A known name copies
                // the value into the existing entry through Set, so the list keeps the same
                // object.
                if (found == null)
                {
                    value.Name = name;
                    Colors.Add(value);
                }
                else
                {
                    found.Set(value);
                }
            }
        }

        public void Refresh(string prefix = "")
        {
            try
            {
                if (PropertyChanged != null)
                {
                    // A prefix such as Theme becomes Theme., so a color named Accent raises
                    // Theme.Accent. An empty prefix raises just Accent.
                    if (!String.IsNullOrEmpty(prefix) && !prefix.EndsWith("."))
                    {
                        prefix = String.Format("{0}.", prefix);
                    }

                    foreach (var color in Colors)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(String.Format("{0}{1}", prefix, color.Name)));
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
    }
}
