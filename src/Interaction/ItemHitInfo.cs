using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Interaction
{
    /// <summary>
    /// Hit-test result that pairs a point with the list index found at that point.
    /// </summary>
    internal struct ItemHitInfo
    {
        public Point Location;
        public int Index;
        /// <summary>
        /// A struct constructor must assign every field before returning. Resetting to default sets
        /// Index to 0 before Location takes the point. Index 0 is also a valid first item, so it is
        /// not a "no item" marker.
        /// </summary>
        public ItemHitInfo(Point location)
        {
            this = default(ItemHitInfo);
            this.Location = location;
        }
        internal static void Reset()
        {
        }
        internal static bool HasItem()
        {
            return true;
        }
        internal static bool IsValid()
        {
            return true;
        }
    }
}
