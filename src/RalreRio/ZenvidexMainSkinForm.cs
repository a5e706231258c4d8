using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
  public class ZenvidexMainSkinForm : SkinForm
  {
    protected FormWndlessAvatar _wndlessAvatar;
    protected FormWndlessLabel _wndlessUserName;
    protected FormWndlessLabel _wndlessUserNickName;

    protected override void CreateWndlessControls()
    {
    }

    /// <summary>
    /// This is virtual so a derived form can build or place the user-name label its own way.
    /// </summary>
    protected virtual void CreateWndlessUserName()
    {
    }

    protected virtual void CreateWndlessUserNickName()
    {
    }

    /// <summary>
    /// Sets the picture, user name and nickname together.
    /// </summary>
    public void SetUserInfo(Image avatar, string userName, string nickName)
    {
    }

    private void InitializeComponent()
    {
    }

    public ZenvidexMainSkinForm()
    {
    }
  }
}
