using System.Collections.Generic;

namespace Veltatec.Common
{
    /// <summary>
    /// The page's default view model: named values for bindings.
    /// </summary>
    public class ObservableDictionary : Dictionary<string, object>
    {
    }
}
