/*
 * Draws a windowless label whose text a LinkString splits into plain runs and inserted links, and
 * makes those links hoverable and clickable. Each LinkInfo's Length is an offset into
 * LinkString.Text at which its Text is inserted, and measuring, painting and line counting all
 * walk the runs in that order. Measured widths are cached on the LinkString, not on the label.
 * Mouse handlers refresh that cache, ask LocateMouse which link is under the pointer, keep the
 * hover in _selectedIndex and invalidate Bounds on _drawSurface so OnPaint redraws the highlight.
 */
using System.Drawing;
using System.Windows.Forms;
using RalreRio.Utility;
using RalreRio.Core;

namespace RalreRio {
    /// <summary>
    /// Label with link-string.
    /// </summary>
    public class FormWndlessLinkStringLabel : FormWndlessControl {
        /// <summary>
        ///       <para>The font that represents the link.</para>
        ///    </summary>
        public Font _linkFont;
        private Font _font;
        private LinkString _linkString;
        private Point _selectedIndex; //the int to know which LinkInfo instance is selected,if not -1

        public FormWndlessLinkStringLabel() {
            this._font = SystemFonts.DefaultFont;
            // While X is -1 OnPaint draws no highlight, whatever Y holds.
            this._selectedIndex = new Point(-1, 0);
        }

        /// <summary>
        /// Calc LinkString Infos.
        /// </summary>
        public void CalcLinkStringInfos() {
            AppGraphics app=new AppGraphics(this);
            if (LinkString!=null && LinkString.LinkInfos!=null) {
                if (LinkString.CalculateLength) {
                    if (LinkString.UseCache) {
                        // Widths are remeasured only when no array exists or its first entry is
                        // negative. Entry 0 is never written, so after one pass it stays 0 and
                        // later calls reuse the cache. Setting LinkStringLength[0] below zero
                        // forces a remeasure.
                        if (LinkString.LinkStringLength==null ||
                            LinkString.LinkStringLength!=null && LinkString.LinkStringLength[0]<0) {
                            // The array has one slot plus two per link. For links A and B it holds
                            // [0, width of A's text, width of the run before A, width of B's text,
                            // width of the run before B]. The plain text after the last link is
                            // not measured.
                            LinkString.LinkStringLength=new int[1+(LinkString.LinkInfos!=null?LinkString.LinkInfos.Count*2:0)];
                            int start=0;
                            for (int i=1; i<LinkString.LinkStringLength.Length; i+=2) {
                                LinkString.LinkStringLength[i]=app.MeasureString(LinkString.LinkInfos[i/2].Text,_font).Width;
                                LinkString.LinkStringLength[i+1]=app.MeasureString(LinkString.Text.Substring(start,LinkString.LinkInfos[i/2].Length-start),_font).Width;
                                start=LinkString.LinkInfos[i/2].Length;
                            }
                        }
                    }else{                    
                        // With caching off the array is dropped, so SetClientSizeFromText keeps a
                        // single line.
                        LinkString.LinkStringLength=null;                        
                    }
                }
            }

        }

        public override bool OnMouseDown(MouseEventArgs e) {
            if (_linkString!=null && _linkString.LinkInfos!=null) {
                // Mouse down only refreshes the measured widths; the link's Click runs on mouse
                // up.
                CalcLinkStringInfos();
            }
            return true;
        }

        public override void OnMouseLeave(System.EventArgs e) {
            // Clears the hover and repaints only if a link was highlighted.
            if (_selectedIndex.X>-1) {
                _selectedIndex.X=-1;
                _drawSurface.Invalidate(Bounds,false);
            }
        }

        public override bool OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
            if (_linkString!=null && _linkString.LinkInfos!=null) {
                CalcLinkStringInfos();
                LinkStringTextMouseInfo info=LinkString.LocateMouse(e.Location);
                if (info!=null) {
                    int idx=info.Index;
                    // The pair is compared as a whole, so a repaint happens only when the located
                    // X or the link index changes.
                    Point p=new Point(info.Location.X,idx);
                    if (!p.Equals(_selectedIndex)) {
                        _selectedIndex=p;
                        _drawSurface.Invalidate(Bounds,false);
                    }
                }else{
                    if (_selectedIndex.X!=-1) {
                        _selectedIndex.X=-1;
                        _drawSurface.Invalidate(Bounds,false);
                    }
                }
            }
            return true;
        }

        public override bool OnMouseUp(MouseEventArgs e) {
            if (_linkString!=null && _linkString.LinkInfos!=null) {
                CalcLinkStringInfos();
                LinkStringTextMouseInfo linkStringMouseInfo=LinkString.LocateMouse(e.Location);
                if (linkStringMouseInfo!=null) {
                    int index = linkStringMouseInfo.Index;
                    // A located X of -1 leaves the previous hover in place, but the link's Click
                    // still runs.
                    if (linkStringMouseInfo.Location.X!=-1) {
                        _selectedIndex = new Point(linkStringMouseInfo.Location.X, index);
                    }
                    // Click receives this label as sender and the link's ClickDelegateArg.
                    LinkInfo linkInfo= LinkString.LinkInfos[index];
                    if (linkInfo.Click!=null) {
                        linkInfo.Click(this, linkInfo.ClickDelegateArg);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Paints the plain text in Font and each link in LinkFont after it; the hovered link is
        /// drawn on the hover colour.
        /// </summary>
        public override void OnPaint(Graphics graphics) {
            DefaultColorTable table = RendererFactory.Current.ColorTable;
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter;
            // Without links the whole Text is drawn once across Bounds, with no hover handling.
            if (_linkString == null || _linkString.LinkInfos == null) {
                TextRenderer.DrawText(graphics, this.Text, _font, this.Bounds, SystemColors.ControlText, flags);
                return;
            }
            AppGraphics app = new AppGraphics(this);
            int x = this.Bounds.X;
            int start = 0;
            for (int i = 0; i < _linkString.LinkInfos.Count; i++) {
                LinkInfo link = _linkString.LinkInfos[i];
                // Example: Text "Click here" with one link of Text "docs" and Length 6 draws
                // "Click ", then "docs" in LinkFont, then "here" after the loop.
                string plain = _linkString.Text.Substring(start, link.Length - start);
                TextRenderer.DrawText(graphics, plain, _font, new Point(x, this.Bounds.Y), SystemColors.ControlText, flags);
                x += app.MeasureString(plain, _font).Width;
                // The link's width is measured in Font and is used both for the hover fill and to
                // advance x; the fill is drawn before the text so the text stays on top.
                int width = app.MeasureString(link.Text, _font).Width;
                if (_selectedIndex.X > -1 && _selectedIndex.Y == i) {
                    using (SolidBrush brush = new SolidBrush(table.BackHover)) {
                        graphics.FillRectangle(brush, x, this.Bounds.Y, width, this.Bounds.Height);
                    }
                }
                TextRenderer.DrawText(graphics, link.Text, this.LinkFont, new Point(x, this.Bounds.Y), table.LinkText, flags);
                x += width;
                start = link.Length;
            }
            TextRenderer.DrawText(graphics, _linkString.Text.Substring(start), _font, new Point(x, this.Bounds.Y), SystemColors.ControlText, flags);
        }

        public void SetClientSizeFromText(int height) {
            // Width stays 0 unless the single-line branch sets it. With empty Text, no
            // TextLocation or no LinkString, the result is 0 by height.
            Size size = new Size(0, height);
            if ((this.Text.Length > 0) && (this.TextLocation != null)) {
                if (this._linkString != null) {
                    int clientWidth;
                    this.CalcLinkStringInfos();
                    clientWidth = this.GetExtent().Width;
                    // Without measured widths there are no segments to count, so one line is kept.
                    if (this._linkString.TextLine == 1 || this._linkString.LinkStringLength == null)
                        size.Width = clientWidth;
                    else {
                        int textWidth = 0;
                        int lines = 0;
                        // Entries are summed in groups (0,1), (2,3), … with a last odd entry
                        // alone. Each group counts as one line, or as width / clientWidth + 1
                        // lines when it is wider than the client. Example with clientWidth 100 and
                        // [0, 40, 30, 150, 20]: the groups 40, 180 and 20 give 1 + 2 + 1 = 4
                        // lines.
                        for (int i = 0; i < this._linkString.LinkStringLength.Length; i++) {
                            textWidth += this._linkString.LinkStringLength[i];
                            if ((i + 1) % 2 == 0 || (i == this._linkString.LinkStringLength.Length - 1)) {
                                if (textWidth > clientWidth) {
                                    lines += textWidth / clientWidth + 1;
                                }else {
                                    lines++;
                                }
                                textWidth = 0;
                            }
                        }
                        // Capped at TextLine, so with TextLine 3 and height 16 the example above
                        // yields a client height of 48.
                        if (lines > this._linkString.TextLine) {
                            lines = this._linkString.TextLine;
                        }
                        size.Height *= lines;
                    }
                }
            }
            this.ClientSize = size;
        }

        public Font Font {
            get {
                return this._font;
            }
            set {
                this._font = value;
            }
        }

        public Font LinkFont {
            get {
                if (this._linkFont == null) {
                    // Built once from Font with an underline and then kept, so a Font set later
                    // does not change an existing LinkFont.
                    this._linkFont=new Font(this.Font, FontStyle.Underline);
                }
                return this._linkFont;
            }
        }

        public LinkString LinkString {
            get {
                return this._linkString;
            }
            set {
                // Only the reference is stored; nothing is remeasured or repainted here.
                if (!object.ReferenceEquals(this._linkString, value)) {
                    this._linkString = value;
                }
            }
        }
    }
}
