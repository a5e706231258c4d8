/*
 * Covers a hosted control with a centered, bordered panel that shows an optional image and a
 * loading or error message. Loading shows the panel with the loading text. Completed(true) hides
 * the panel, while Completed(false) or Error swaps in the error text and keeps it shown. Escape
 * while loading hides the whole container. Each text, image or size change runs ResetLabelSize,
 * which measures the message and then resizes and recenters the panel. Assigning Control wraps a
 * control as a docked child and puts the container in that control's former place on its parent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using RalreRio.Win32;
using RalreRio.Win32.Enum;
using NativeStructs;

namespace RalreRio
{
    /// <summary>
    /// The status field tracks which message is current: Loading after construction or Loading(),
    /// and Completed or Error after Completed.
    /// </summary>
    public class LoadingControlContainer : Control
    {
        /// <summary>
        /// When this is set, hiding the panel leaves the container visible so the hosted control
        /// stays in view.
        /// </summary>
        private Control hostedControl;
        private Image loadingImage;
        /// <summary>
        /// Reset to -1 whenever Show turns a hidden container visible.
        /// </summary>
        private int int1 =-1;
        /// <summary>
        /// The label and picture share one size and overlap inside the panel; the label's
        /// right-aligned text sits beside the image drawn at the picture's left edge.
        /// </summary>
        private Label messageLabel;
        private Panel loadingPanel;
        private PictureBox loadingPicture;
        private Status status = Status.Loading;
        private string loadingText;
        private string errorText;


        #region Constructor
        public LoadingControlContainer()
        {
            this.Init();
            this.messageLabel.Text = this.LoadingText;
        }
        public LoadingControlContainer(bool useErrorEvent)
        {
          

            this.Init();
            this.messageLabel.Text = this.LoadingText;
        }
        #endregion

        #region Method
        /// <summary>
        /// On success only the panel is hidden; on failure the error text replaces the message, and
        /// the panel is resized to it and shown even if it was hidden.
        /// </summary>
        public void Completed(bool success)
        {
            if (success)
            {
                this.status = Status.Completed;
                this.Show(false);
            }
            else
            {
                this.status = Status.Error;
                this.messageLabel.Text = this.ErrorText;
                this.ResetLabelSize();
                this.Show(true);
            }
        }
        #endregion

        #region OverWrite  Method
        /// <summary>
        /// 销毁
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
      
        /// <summary>
        /// Recenters the panel whenever the container is resized, before the base raises
        /// SizeChanged.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            this.ResetLabelSize();
            base.OnSizeChanged(e);
        }
       
        /// <summary>
        /// Escape while loading hides the container and returns true so the key is consumed; any
        /// other key, or Escape after completion or error, goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData != Keys.Escape) || (this.status != Status.Loading))
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            this.Hide();
            return true;
        }
        #endregion

        #region Public  Metohd
        /// <summary>
        /// Same as Completed(false): shows the error text and keeps the panel visible.
        /// </summary>
        public void Error()
        {
            this.Completed(false);
        }
        /// <summary>
        /// Restarts the loading state and restores the loading text in case the error text was
        /// showing.
        /// </summary>
        public void Loading()
        {
            this.status = Status.Loading;
            this.messageLabel.Text = this.LoadingText;
            this.ResetLabelSize();
            this.Show(true);
        }
       
        /// <summary>
        /// Recomputes the panel size and position before repainting.
        /// </summary>
        public void Refresh()
        {
            this.ResetLabelSize();
            base.Refresh();
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // The child controls must exist before the LoadingText and LoadingImage setters below
            // run, since both write to them and the image setter measures through loadingPanel.
            this.messageLabel = new Label();
            this.loadingPicture = new PictureBox();
            this.loadingPanel = new Panel();
            this.messageLabel.Size = new Size(0x1c, 0x1c);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.ImageAlign = ContentAlignment.MiddleCenter;
            this.messageLabel.TextAlign = ContentAlignment.MiddleRight;
            this.loadingPicture.Size = new Size(0x1c, 0x1c);
            this.loadingPicture.SizeMode = PictureBoxSizeMode.AutoSize;
            this.loadingPanel.Size = new Size(150, 150);
            this.loadingPanel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Top) | AnchorStyles.Left) | AnchorStyles.Right;
            this.loadingPanel.BackColor = Color.Transparent;
            this.loadingPanel.BorderStyle = BorderStyle.FixedSingle;
            this.loadingPanel.Controls.Add(this.loadingPicture);
            this.loadingPanel.Controls.Add(this.messageLabel);
            this.loadingPanel.Location = new Point(0, 0);
            this.loadingPanel.TabIndex = 20;
            this.Controls.Add(this.loadingPanel);
            // Lays out once with the label still empty; the text and image setters below lay out
            // again.
            this.ResetLabelSize();
            this.ForeColor = Color.Black;
            this.Dock = DockStyle.Fill;
            this.Visible = false;
            this.TabStop = false;
            // Each of these setters relays out, and LoadingImage = null hides the picture until an
            // image is assigned.
            this.LoadingText = "加载中...";
            this.ErrorText = "加载失败，请重试！";
            this.LoadingImage = null;
            this.SendToBack();
        }
        /// <summary>
        /// Example: text measuring 60 by 17 pads to 64 by 21. A 32 by 32 image raises the height to
        /// 38 (32 is at least 21) and the width to 64+32+6 = 102. The panel becomes 112 by 48 and,
        /// in a 400 by 300 container, sits at (144, 126), with the picture at (4, 3).
        /// </summary>
        private void ResetLabelSize()
        {
            Size size;
            // Measures with the panel's graphics, which is disposed right after.
            using (Graphics graphics = this.loadingPanel.CreateGraphics())
            {
                size = graphics.MeasureString(this.messageLabel.Text, this.messageLabel.Font).ToSize();
            }
            size.Width += 4;
            size.Height += 4;
            if (this.loadingImage != null)
            {
                // An image shorter than the padded text leaves the measured height unchanged.
                if (this.loadingImage.Size.Height >= size.Height)
                {
                    size.Height = this.loadingImage.Size.Height + 6;
                }
                size.Width += this.loadingImage.Size.Width + 6;
            }
            this.messageLabel.Size =size;
            this.loadingPicture.Size =size;
            if (this.loadingPicture.Image != null)
            {
                // Centers the image vertically within the shared height, while the x of 4 keeps it
                // at the left.
                this.loadingPicture.Location =new Point(4, ((this.messageLabel.Height - this.loadingPicture.Image.Height) / 2));
            }
            this.loadingPanel.Size=new Size((size.Width + 10), (size.Height + 10));
            // If the container is smaller than the panel, the offsets go negative and the panel
            // overhangs the container's edges.
            this.loadingPanel.Location=new Point(((this.Width - this.loadingPanel.Width) / 2),((this.Height - this.loadingPanel.Height) / 2));
            base.Refresh();
        }
        private void Show(bool show)
        {
            if (!this.Visible &&show)
            {
                this.int1 = -1;
            }
            this.loadingPanel.Visible = show;
            if (show)
            {
                this.Visible = true;
                this.BringToFront();
            }
            else
            {
                // A hosted control stays in view; only the loading panel goes.
                this.Visible = this.hostedControl != null;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// When the container already has a parent, assigning also copies the hosted control's
        /// location, size, dock and anchor onto the container.
        /// </summary>
        [Browsable(false)]
        public Control Control
        {
            get
            {
                return this.hostedControl;
            }
            set
            {
                // Detach the previously hosted control from its parent before adopting the new
                // one; the container then takes its place on its own parent.
                Control parent = this.Parent;
                if (this.hostedControl != null)
                {
                    if (this.hostedControl.Parent != null)
                    {
                        this.hostedControl.Parent.Controls.Remove(this.hostedControl);
                    }
                }
                else if (this.Parent != null)
                {
                    this.Parent.Controls.Remove(this);
                }
                if (value != null)
                {
                    // The hosted control is docked to fill; because Dock is copied from it later,
                    // the container also ends up filling the parent.
                    value.Visible = true;
                    value.Dock = DockStyle.Fill;
                    this.Controls.Add(value);
                    value.Parent = this;
                    if (parent != null)
                    {
                        parent.Controls.Add(this);
                        this.Location = value.Location;
                        this.Size = value.Size;
                        // Visible is toggled off and back on around the geometry copy, then the
                        // container is raised and relaid for its new size.
                        this.Visible = false;
                        this.Dock = value.Dock;
                        this.Anchor = value.Anchor;
                        this.Visible=true;
                        this.BringToFront();
                        this.ResetLabelSize();
                    }
                    this.hostedControl = value;
                }
            }
        }
        /// <summary>
        /// 加载失败文本
        /// </summary>
        [DefaultValue("加载失败，请重试！")]
        public string ErrorText
        {
            get
            {
                return this.errorText;
            }
            // Only stored here; the label picks it up on the next Completed(false) or Error, not
            // immediately.
            set
            {
                this.errorText = value;
            }
        }
        [Browsable(false)]
        public bool Loaded
        {
            // False while loading and after an error.
            get
            {
                return (this.status == Status.Completed);
            }
        }
        /// <summary>
        /// 加载图标
        /// </summary>
        [DefaultValue(typeof(Image), "")]
        public Image LoadingImage
        {
            get
            {
                return this.loadingImage;
            }
            // A null image hides the picture box and drops the image width from the layout.
            set
            {
                this.loadingImage = value;
                this.loadingPicture.Image = this.loadingImage;
                this.loadingPicture.Visible = this.loadingImage != null;
                this.ResetLabelSize();
            }
        }
        /// <summary>
        /// 加载文本
        /// </summary>
        [DefaultValue("加载中...")]
        public string LoadingText
        {
            get
            {
                return this.loadingText;
            }
            // Updates the label at once in any status, so setting it while an error shows replaces
            // the error message.
            set
            {
                this.loadingText = value;
                this.messageLabel.Text = this.loadingText;
                this.ResetLabelSize();
            }
        }
      
        #endregion

        /// <summary>
        /// Completed and Error are entered only through Completed, and Loading through construction
        /// or Loading().
        /// </summary>
        public enum Status
        {
            Loading,
            Completed,
            Error
        }
    }
}
