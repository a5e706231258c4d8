/*
 * Declares handler signatures for a picked colour and a chosen skin style, plus their argument
 * classes. Each argument class stores the value given to its constructor and exposes it read-only.
 */
using System;
using System.Drawing;

namespace RalreRio
{
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);

    public delegate void SkinStyleChangedEventHandler(object sender, SkinStyleChangedEventArgs e);

    /// <summary>
    /// Carries the colour that was picked.
    /// </summary>
    public class ColorChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly, so every handler of one raise reads the same colour.
        /// </summary>
        private readonly Color _color;

        public ColorChangedEventArgs(Color color)
        {
            _color = color;
        }

        public Color Color
        {
            get { return _color; }
        }
    }

    /// <summary>
    /// Carries the skin style that was chosen.
    /// </summary>
    public class SkinStyleChangedEventArgs : EventArgs
    {
        private readonly SkinStyle _style;

        public SkinStyleChangedEventArgs(SkinStyle style)
        {
            _style = style;
        }

        public SkinStyle Style
        {
            get { return _style; }
        }
    }
}
