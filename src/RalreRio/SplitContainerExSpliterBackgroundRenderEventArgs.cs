/*
 * Carries what a handler needs to paint a SplitContainerEx splitter background: the Graphics to
 * draw on, the splitter's rectangle and the container. All three are set once in the constructor
 * and exposed read-only.
 */
using System;
using System.Drawing;

namespace RalreRio
{
    public class SplitContainerExSpliterBackgroundRenderEventArgs : EventArgs
    {
        private Graphics _graphics;
        private Rectangle _spliterRect;
        SplitContainerEx _splitContainer;

        /// <summary>
        /// The arguments are stored as given, with no null checks.
        /// </summary>
        public SplitContainerExSpliterBackgroundRenderEventArgs(SplitContainerEx splitContainer, Graphics graphics,Rectangle spliterRect)
        {
            _splitContainer = splitContainer;
            _graphics = graphics;
            _spliterRect = spliterRect;
        }

        public Graphics Graphics
        {
            get { return _graphics; }
        }

        public SplitContainerEx SplitContainer
        {
            get { return _splitContainer; }
        }

        public Rectangle SpliterRect
        {
            get { return _spliterRect; }
        }
    }
}
