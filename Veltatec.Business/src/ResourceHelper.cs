/*
 * Exposes three resource loaders, one for each named resource set, which the static constructor
 * creates once.
 */
using System.Linq;
using Windows.ApplicationModel.Resources;

namespace Veltatec.Business
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Running Initialize here means the loaders are already set before any of the three
        /// properties is first read.
        /// </summary>
        static ResourceHelper()
        {
            Initialize();
        }
        public static ResourceLoader Lookup { get; private set; }
        public static ResourceLoader Messages { get; private set; }
        public static ResourceLoader Fields { get; private set; }

        private static void Initialize()
        {
            Lookup = new ResourceLoader("Lookup");
            Messages = new ResourceLoader("Messages");
            Fields = new ResourceLoader("Fields");
        }
    }
}
