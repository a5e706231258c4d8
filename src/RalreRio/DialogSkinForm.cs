/*
 * Sets up a SkinForm as a dialog: it shows the bottom panel, turns off the minimize and maximize
 * boxes, opens centered on its parent, hides the size grip, and gives the close button its image
 * and colors.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using RalreRio.Globalization;


namespace RalreRio
{
    public class DialogSkinForm : SkinForm
    {
        private void InitializeComponent()
        {
            this.bottomPanel.SuspendLayout();
            this.bottomPanel.Visible = true;
            this.bottomPanel.ResumeLayout(false);
        }
        /// <summary>
        /// 函数[DialogSkinForm]
        /// </summary>
        public DialogSkinForm()
        {
            InitializeComponent();

            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.TMaximizeBox();

            //初始化按钮
            btnClose.Image = Skin().CloseButton_Image;
            // The close button's background comes from CSScanOption.StyleDefaultColor(), with
            // white text over it.
            btnClose.Renderer.Style.ButtonStyle().BackColor = CSScanOption.StyleDefaultColor();
            btnClose.Renderer.Style.ButtonStyle().FontColor = Color.White;

            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        }
    }
}
