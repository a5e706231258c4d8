/*
 * Bundles a color, an ItemKind value and an arbitrary tag object into one mutable item, settable
 * through a constructor or properties.
 */
using System.Drawing;
using RalreRio;

namespace Storage
{
    class StyledItem
    {
        /// <summary>
        /// Leaves color at Color.Empty, kind at its default and tag null.
        /// </summary>
        public StyledItem() 
        {
            
        }

        /// <summary>
        /// Assigns through the properties, so the same change checks apply.
        /// </summary>
        public StyledItem(ItemKind kind, Color color, object tag) 
        {
            ItemColor = color;
            Kind = kind;
            Tag = tag;
        }

        public Color ItemColor
        {
            get { return itemColor; }
            set 
            {
                if (value != itemColor) 
                {
                    itemColor = value;
                }
            }
        }

        public ItemKind Kind 
        {
            get { return kind; }
            set 
            {
                if (value != kind) 
                {
                    kind = value;
                }
            }
        }

        public object Tag 
        {
            get { return tag; }
            // Stored as given, including null, with no comparison.
            set { tag = value; }
        }
        private Color itemColor;
        private ItemKind kind;
        private object tag;
    }
}
