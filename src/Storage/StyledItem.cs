using System.Drawing;
using RalreRio;

namespace Storage
{
    class StyledItem
    {
        public StyledItem() 
        {
            
        }

        /// <summary>
        /// The first argument sets Kind, the second ItemColor and the third Tag.
        /// </summary>
        public StyledItem(ItemKind _SourceFile, Color sColor, object sColorAlpha) 
        {
            ItemColor = sColor;
            Kind = _SourceFile;
            Tag = sColorAlpha;
        }

        public Color ItemColor
        {
            get { return itemColor; }
            // Assigning an equal color leaves the field unchanged.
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
            // Assigning an equal kind leaves the field unchanged.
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
            // Any object, including null, is stored without a check.
            set { tag = value; }
        }
        private Color itemColor;
        private ItemKind kind;
        private object tag;
    }
}
