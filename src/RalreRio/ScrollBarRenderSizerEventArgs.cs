/*
 * Bundles what is needed to draw a scroll bar sizer: the Graphics to draw with, the sizer's
 * bounds, and whether it is drawn as enabled. All three are plain settable fields. Dispose has an
 * empty body, so disposing the args does not dispose the Graphics that was passed in.
 */
using System;
using System.Drawing;

namespace RalreRio
{
    public class ScrollBarRenderSizerEventArgs : IDisposable
    {
        private bool enabled;
        
        private Graphics graphics;

        private Rectangle sizerRectangle;
        
        /// <summary>
        /// Chains to the three-argument constructor with enabled set to true, so the sizer is drawn
        /// as enabled unless the caller says otherwise.
        /// </summary>
        public ScrollBarRenderSizerEventArgs(Graphics graphics, Rectangle sizerRect) : this(graphics, sizerRect, true)
        {
        }

        /// <summary>
        /// No argument is checked, so a null Graphics is stored as given and only fails when a
        /// drawing routine uses it.
        /// </summary>
        public ScrollBarRenderSizerEventArgs(Graphics graphics, Rectangle sizerRect, bool enabled)
        {
            this.graphics = graphics;
            this.sizerRectangle = sizerRect;
            this.enabled = enabled;
        }

        public void Dispose()
        {
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }
        
        public Graphics Graphics
        {
            get
            {
                return graphics;
            }
            set
            {
                graphics = value;
            }
        }

        public Rectangle SizerRectangle
        {
            get
            {
                return sizerRectangle;
            }
            set
            {
                sizerRectangle = value;
            }
        }
    }
}
