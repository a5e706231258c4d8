/*
 * Carries the graphics surface, the track and thumb rectangles, the thumb's state and the owning
 * TrackBarEx to code that draws a TrackBarEx thumb. All values are fixed by the constructor and
 * exposed read-only. Dispose is an empty virtual method that a subclass can override.
 */
using System;
using System.Drawing;

namespace RalreRio
{
    /// <summary>
    /// Provides System.Drawing.Graphics data for drawing the RalreRio TrackBarEx thumb.
    /// </summary>
    public class TrackBarExThumbRenderEventArgs : EventArgs, IDisposable
    {
        private ControlState state;
        private Graphics g;
        private Rectangle trackRect;
        private Rectangle thumbRect;
        private TrackBarEx trackBar;

        /// <summary>
        /// Initializes a new instance of the RalreRio.TrackBarExThumbRenderEventArgs class. 
        /// </summary>
        public TrackBarExThumbRenderEventArgs(TrackBarEx trackBar, Graphics g, Rectangle trackRect, Rectangle thumbRect, ControlState state)
        {
            this.trackBar = trackBar;
            this.g = g;
            this.trackRect = trackRect;
            this.thumbRect = thumbRect;
            this.state = state;
        }

        /// <summary>
        /// Empty here, so disposing these arguments does not dispose the Graphics they carry.
        /// </summary>
        public virtual void Dispose()
        {
        }

        public ControlState ControlState
        {
            get
            {
                return this.state;
            }
        }

        public Graphics Graphics
        {
            get
            {
                return this.g;
            }
        }

        /// <summary>
        /// The thumb's bounds in the same coordinates as TrackRect, as passed to the constructor.
        /// </summary>
        public Rectangle ThumbRect
        {
            get
            {
                return this.thumbRect;
            }
        }

        public TrackBarEx TrackBar
        {
            get
            {
                return this.trackBar;
            }
        }

        public Rectangle TrackRect
        {
            get
            {
                return this.trackRect;
            }
        }
    }
}
