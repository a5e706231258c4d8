using System.Drawing;

namespace RalreRio.Globalization
{
    internal static class CSScanOption
    {
        /// <summary>
        /// The base colour of the default style.
        /// </summary>
        public static Color StyleDefaultColor()
        {
            return Color.FromArgb(0, 122, 204);
        }
    }
}
