/*
 * Extends SkinForm with an avatar and two text labels on the caption, all added to
 * WndlessControls. CreateWndlessControls places them left to right, each positioned from the
 * previous one's bounds. SetUserInfo fills them in and repaints the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
  public class ZenvidexMainSkinForm : SkinForm
  {
    protected FormWndlessAvatar _wndlessAvatar;
    protected FormWndlessLabel _wndlessUserName;
    protected FormWndlessLabel _wndlessUserNickName;

    /// <summary>
    /// Adds the avatar and the user-name and nickname labels on the caption, beside the control box.
    /// </summary>
    protected override void CreateWndlessControls()
    {
      base.CreateWndlessControls();
      // A CaptionHeight of 30 gives a 26-pixel square avatar at (6,2), a name label at x=38 and a
      // nickname label at x=158.
      int size = this.CaptionHeight - 4;
      _wndlessAvatar = new FormWndlessAvatar();
      _wndlessAvatar.Bounds = new Rectangle(6, 2, size, size);
      this.WndlessControls.Add(_wndlessAvatar);
      // This order is required because each label's position is read from the bounds of the
      // control created before it.
      this.CreateWndlessUserName();
      this.CreateWndlessUserNickName();
    }

    protected virtual void CreateWndlessUserName()
    {
      _wndlessUserName = new FormWndlessLabel();
      _wndlessUserName.Font = new Font(this.CaptionFont, FontStyle.Bold);
      _wndlessUserName.Bounds = new Rectangle(_wndlessAvatar.Bounds.Right + 6, 0, 120, this.CaptionHeight);
      this.WndlessControls.Add(_wndlessUserName);
    }

    protected virtual void CreateWndlessUserNickName()
    {
      _wndlessUserNickName = new FormWndlessLabel();
      _wndlessUserNickName.Font = this.CaptionFont;
      _wndlessUserNickName.Bounds = new Rectangle(_wndlessUserName.Bounds.Right, 0, 120, this.CaptionHeight);
      this.WndlessControls.Add(_wndlessUserNickName);
    }

    /// <summary>
    /// The caption controls must already exist, or these fields are null.
    /// </summary>
    public void SetUserInfo(Image avatar, string userName, string nickName)
    {
      _wndlessAvatar.Image = avatar;
      _wndlessUserName.Text = userName;
      _wndlessUserNickName.Text = nickName;
      this.Invalidate();
    }

    private void InitializeComponent()
    {
    }

    public ZenvidexMainSkinForm()
    {
    }
  }
}
