using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// Form that clips its window to a rounded shape built by WindowRegion from its size, Radius
    /// and RoundStyle, and holds the caption and control box measures exposed through IFormInfo.
    /// The setters of those measures only repaint, while Radius and RoundStyle rebuild the region.
    /// </summary>
    public class FormEx : Form, RalreRio.Controls.IFormInfo
    {

        /// <summary>
        /// Source of the current window shape. It is null before the first build, replaced by
        /// SetWindowRegion, and disposed and cleared when the handle is destroyed.
        /// </summary>
        private WindowRegion _windowRegion;
        private int _borderWidth;
        private int _captionHeight;
        private int _radius;
        private Point _controlBoxOffset;
        private RoundStyle _roundStyle;
        private Size _closeBoxSize;
        private Size _maximizeBoxSize;
        private Size _minimizeBoxSize;
        private Size _helpBoxSize;

        /// <summary>
        /// These values equal the DefaultValue attributes on the matching properties, so the
        /// designer treats untouched properties as default and does not serialize them. Change both
        /// places together.
        /// </summary>
        public FormEx()
        {
            _borderWidth = 3;
            _captionHeight = 24;
            _closeBoxSize = new Size(45, 22);
            _controlBoxOffset = new Point(8, 0);
            _helpBoxSize = new Size(30, 22);
            _maximizeBoxSize = new Size(30, 22);
            _minimizeBoxSize = new Size(30, 22);
            _radius = 6;
            _roundStyle = RoundStyle.All;
        }

        #region IFormInfo 成员

        [DefaultValue(3)]
        public int BorderWidth
        {
            get
            {
                return _borderWidth;
            }
            set
            {
                _borderWidth = value;
                // Only repaints, because the region built in SetWindowRegion depends on Size,
                // _radius and _roundStyle alone.
                base.Invalidate();
            }
        }

        private Font _captionFont = null;
        [DefaultValue(typeof(Font), "CaptionFont")]
        public Font CaptionFont
        {
            get
            {
                // A null field falls back to the system caption font, so assigning null restores
                // the default instead of leaving the form with no font.
                return _captionFont ?? SystemFonts.CaptionFont;
            }
            set
            {
                _captionFont = value;
                base.Invalidate();
            }
        }

        [DefaultValue(24)]
        public int CaptionHeight
        {
            get
            {
                return _captionHeight;
            }
            set
            {
                _captionHeight = value;
                base.Invalidate();
            }
        }

        [DefaultValue(typeof(Size), "45, 22")]
        public Size CloseBoxSize
        {
            get
            {
                return _closeBoxSize;
            }
            set
            {
                _closeBoxSize = value;
                base.Invalidate();
            }
        }

        [DefaultValue(typeof(Point), "8, 0")]
        public Point ControlBoxOffset
        {
            get
            {
                return _controlBoxOffset;
            }
            set
            {
                _controlBoxOffset = value;
                base.Invalidate();
            }
        }

        [DefaultValue(typeof(Size), "30, 22")]
        public Size HelpBoxSize
        {
            get
            {
                return _helpBoxSize;
            }
            set
            {
                _helpBoxSize = value;
                base.Invalidate();
            }
        }

        [DefaultValue(typeof(Size), "30, 22")]
        public Size MaximizeBoxSize
        {
            get
            {
                return _maximizeBoxSize;
            }
            set
            {
                _maximizeBoxSize = value;
                base.Invalidate();
            }
        }

        [DefaultValue(typeof(Size), "30, 22")]
        public Size MinimizeBoxSize
        {
            get
            {
                return _minimizeBoxSize;
            }
            set
            {
                _minimizeBoxSize = value;
                base.Invalidate();
            }
        }

        [DefaultValue(6)]
        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
                // Rebuilds the region at once from the current Size, without the handle check that
                // UpdateRegion makes.
                this.SetWindowRegion(true);
            }
        }

        [DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get
            {
                return _roundStyle;
            }
            set
            {
                _roundStyle = value;
                // Like Radius, the style is part of the region, so the region must be rebuilt
                // rather than just repainted.
                this.SetWindowRegion(true);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the region once the window exists and its size differs from the region's.
        /// </summary>
        private void UpdateRegion()
        {
            // Example: a 300x200 form resized to 400x200 differs from the stored 300x200 region
            // and is rebuilt. A pure move keeps the size equal and skips the rebuild. Before the
            // handle exists nothing happens, and OnCreateControl builds the first region.
            if (base.IsHandleCreated && (_windowRegion == null || _windowRegion.Size != base.Size))
            {
                this.SetWindowRegion(true);
            }
        }

        private void SetWindowRegion(bool fRedraw)
        {
            // The old object is kept so it is disposed only after base.Region already holds the
            // region of the new one.
            WindowRegion old = _windowRegion;
            _windowRegion = new WindowRegion(base.Size, _radius, _roundStyle);
            base.Region = _windowRegion.CreateRegion();
            if (old != null)
            {
                old.Dispose();
            }
            if (fRedraw)
            {
                base.Invalidate();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // First region build once the control is created. Passing false queues no extra
            // Invalidate from here.
            this.SetWindowRegion(false);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Clearing the field makes the null test in UpdateRegion force a rebuild on the next
            // bounds change after a new handle is created.
            if (_windowRegion != null)
            {
                _windowRegion.Dispose();
                _windowRegion = null;
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // The base call runs first so that base.Size already holds the new size when
            // UpdateRegion compares it with the region.
            base.SetBoundsCore(x, y, width, height, specified);
            this.UpdateRegion();
        }

        protected override void SetClientSizeCore(int x, int y)
        {
            base.SetClientSizeCore(x, y);
            // Client size changes also change the outer Size, so the region is checked here as
            // well.
            this.UpdateRegion();
        }
    }
}
namespace ControlCodes
{
    /// <summary>
    /// Holds named integer codes. The private constructor prevents instances, so the constants are
    /// reached only through the type name.
    /// </summary>
    internal class CodeTable
    {
        internal const int FirstCode = 224;
        internal const int SecondCode = 225;
        internal const int ThirdCode = 226;
        internal const int CaptionFontCode = 230;
        internal const int BorderWidthCode = 227;
        internal const int CaptionHeightCode = 228;
        internal const int RadiusCode = 233;
        internal const int ControlBoxOffsetCode = 234;
        internal const int RoundStyleCode = 235;

        private CodeTable()
        {
        }
    }
}
namespace Win32Flags
{
    /// <summary>
    /// Every flag except NoFlags is a distinct power of two, so flags can be combined with bitwise
    /// or and tested with bitwise and.
    /// </summary>
    internal static class StyleFlags
    {
        public const int NoFlags = 0;
        public const int FlagSecond = 2;
        public const int FlagThird = 4;
        public const int FlagSixteen = 16;
        public const int FlagThirtyTwo = 32;
        public const int FlagSixtyFour = 64;
        public const int FlagOneTwentyEight = 128;
    }
}
namespace SysCommands
{
    /// <summary>
    /// Two pairs share a value, ToolbarCommand with AltCommand and DragCommand with DropCommand. A
    /// switch cannot have separate cases for either pair, and a received value cannot tell the two
    /// names apart.
    /// </summary>
    internal class SystemCommand
    {
        public const int ResizeCommand = 61440;
        public const int MoveCommand = 61456;
        public const int MinimizeCommand = 61696;
        public const int MaximizeCommand = 61712;
        public const int RestoreCommand = 61728;
        public const int CloseCommand = 61744;
        public const int HelpCommand = 61760;
        public const int KeyMenuCommand = 61776;
        public const int MouseMenuCommand = 61792;
        public const int SizeBoxCommand = 61808;
        public const int ScrollCommand = 61824;
        public const int ToolCommand = 61455;
        public const int ToolbarCommand = 61472;
        public const int FlagCommand = 1;
        public const int AltCommand = 61472;
        public const int DragCommand = 61488;
        public const int DropCommand = 61488;
        public const int SelectCommand = 61504;
        public const int EditCommand = 61520;
        public const int ViewCommand = 61536;
        public const int FormatCommand = 61552;
        public const int WindowCommand = 61568;
        public const int HelpMenuCommand = 61584;

        public SystemCommand()
        {
        }
    }
}
namespace TextDrawFlags
{
    /// <summary>
    /// OptionThree equals OptionOne | OptionTwo, so a test with &amp; OptionThree matches either
    /// bit. The other options are single bits.
    /// </summary>
    internal static class OptionFlags
    {
        public const int OptionOne = 1;
        public const int OptionTwo = 2;
        public const int OptionThree = 3;
        public const int OptionFour = 4;
        public const int OptionEight = 8;
        public const int OptionSixteen = 16;
    }
}
namespace RalreRio.Drawing
{
    /// <summary>
    /// 立体（挤出）效果字符串绘制策略。
    /// </summary>
    public class ExtrudeStrategy : TextStrategyBase
    {
        /// <summary>
        /// 指示是否为填充色（文字内部的颜色）。
        /// </summary>
        protected bool _isDrawColorText;

        /// <summary>
        /// Shift of the farthest extrusion layer along X, in pixels. Its sign sets the direction of
        /// the extrusion.
        /// </summary>
        protected int _offsetX;

        /// <summary>
        /// Shift of the farthest extrusion layer along Y, in pixels. Its sign sets the direction of
        /// the extrusion.
        /// </summary>
        protected int _offsetY;

        /// <summary>
        /// 轮廓颜色。
        /// </summary>
        protected Color _outlineColor;

        /// <summary>
        /// 文字颜色。
        /// </summary>
        protected Brush _textBrush;

        /// <summary>
        /// 填充色（文字内部的颜色）。
        /// </summary>
        protected Color _textColor;

        /// <summary>
        /// Colour form: it sets _isDrawColorText, so DrawPath fills the text with a new solid brush
        /// of _textColor that it disposes itself.
        /// </summary>
        public ExtrudeStrategy(Color textColor, Color outlineColor, int thickness, int offsetX, int offsetY)
            : base(thickness)
        {
            this._textColor = textColor;
            this._outlineColor = outlineColor;
            this._offsetX = offsetX;
            this._offsetY = offsetY;
            this._isDrawColorText = true;
        }

        /// <summary>
        /// Brush form: _isDrawColorText stays false, so DrawPath fills with _textBrush as given, or
        /// skips the text fill if it is null. DrawPath does not dispose this brush, so the caller
        /// keeps ownership of it.
        /// </summary>
        public ExtrudeStrategy(Brush textBrush, Color outlineColor, int thickness, int offsetX, int offsetY)
            : base(thickness)
        {
            this._textBrush = textBrush;
            this._outlineColor = outlineColor;
            this._offsetX = offsetX;
            this._offsetY = offsetY;
        }

        /// <summary>
        /// 按照字体名称、字体样式、字体大小、坐标位置和文本输出顺序绘制文本。
        /// </summary>
        /// <param name="graphics">Graphics 对象，提供有关由 FillString 方法创建的字符串的信息。</param>
        /// <param name="fontFamily">FontFamily，指定输出文本时使用的字体。</param>
        /// <param name="fontStyle">FontStyle 值的按位组合，指定输出文本时使用的字体的样式。</param>
        /// <param name="fontSize">单精度浮点型数，指定输出文本时使用的字体的大小。</param>
        /// <param name="text">String，包含要输出的文本。</param>
        /// <param name="point">Point ，指定输出文本的位置。</param>
        /// <param name="textFormat">StringFormat 对象，指定诸如行距和对齐等文本格式化信息。</param>
        /// <returns>如果实际绘制成功则为真。</returns>
        public override bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Point point, StringFormat textFormat)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // The FontStyle is cast to int because GraphicsPath.AddString takes the style as
                // an int. point gives the layout origin of the path.
                path.AddString(text, fontFamily, (int)fontStyle, fontSize, point, textFormat);
                // The using block disposes the path after DrawPath returns, so DrawPath must not
                // keep a reference to it.
                return this.DrawPath(graphics, path);
            }
        }

        /// <summary>
        /// 按照字体名称、字体样式、字体大小、坐标位置和文本输出顺序绘制文本。
        /// </summary>
        /// <param name="graphics">Graphics 对象，提供有关由 FillString 方法创建的字符串的信息。</param>
        /// <param name="fontFamily">FontFamily，指定输出文本时使用的字体。</param>
        /// <param name="fontStyle">FontStyle 值的按位组合，指定输出文本时使用的字体的样式。</param>
        /// <param name="fontSize">单精度浮点型数，指定输出文本时使用的字体的大小。</param>
        /// <param name="text">String，包含要输出的文本。</param>
        /// <param name="rect">Rectangle ，指定输出文本的位置。</param>
        /// <param name="textFormat">StringFormat 对象，指定诸如行距和对齐等文本格式化信息。</param>
        /// <returns>如果实际绘制成功则为真。</returns>
        public override bool DrawString(Graphics graphics, FontFamily fontFamily, FontStyle fontStyle, float fontSize, string text, Rectangle rect, StringFormat textFormat)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // Same as the Point overload, but the text is laid out inside rect, where the
                // alignment and wrapping of textFormat apply.
                path.AddString(text, fontFamily, (int)fontStyle, fontSize, rect, textFormat);
                return this.DrawPath(graphics, path);
            }
        }

        /// <summary>
        /// Draws the path offset step by step to the offsets in the outline colour, the farthest
        /// first, then the text at its place.
        /// </summary>
        private bool DrawPath(Graphics graphics, GraphicsPath path)
        {
            // Set on the caller's Graphics and not restored, so later drawing on the same Graphics
            // stays antialiased.
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Example: offsets (4, 2) give 4 steps, and the layers are shifted by (4,2), (3,1.5),
            // (2,1) and (1,0.5). With both offsets zero, steps is 0 and the loop never runs, so no
            // division by zero is executed.
            int steps = Math.Max(Math.Abs(this._offsetX), Math.Abs(this._offsetY));
            using (SolidBrush outline = new SolidBrush(this._outlineColor))
            {
                // Counting down draws the farthest layer first, so each nearer layer overlaps it
                // and the layers merge into a solid extrusion.
                for (int i = steps; i > 0; i--)
                {
                    // Each layer transforms a fresh clone, so the original path stays at the text
                    // position for the final fill.
                    using (GraphicsPath step = (GraphicsPath)path.Clone())
                    using (Matrix matrix = new Matrix())
                    {
                        // The shift grows linearly with i toward the full offset. The float cast
                        // keeps fractional shifts that integer division would drop.
                        matrix.Translate(this._offsetX * i / (float)steps, this._offsetY * i / (float)steps);
                        step.Transform(matrix);
                        graphics.FillPath(outline, step);
                    }
                }
            }
            // Filled last so the text sits on top of every extrusion layer at its untranslated
            // place.
            if (this._isDrawColorText)
            {
                using (SolidBrush brush = new SolidBrush(this._textColor))
                {
                    graphics.FillPath(brush, path);
                }
            }
            else if (this._textBrush != null)
            {
                graphics.FillPath(this._textBrush, path);
            }
            // Returns true whenever no exception occurs, including when the brush form had a null
            // brush and no text fill was drawn.
            return true;
        }
    }
}
