using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
  public class WebBrowserContainer : Control
  {
    /// <summary>
    /// The display states of the host: loading, finished and failed.
    /// </summary>
    public enum Status
    {
      Loading, 
      Completed, 
      Error
    }

    private Image _loadingImage;
    private int _statusDisplayDelay;
    private Label _lblErrorText;
    private NoBorderWebBrowserEx _wb;
    private Panel _pnlContainer;
    private PictureBox _picLoading;
    private Status _status;
    private string _loadingText;
    private string _errorText;
    private WebBrowserNavigatingEventHandler _webBrowserNavigatingEvent;
    private WebBrowserNavigatingEventHandler __WebBrowserNavigatingEventHandler;

    public event WebBrowserNavigatingEventHandler BrowserNavigating
    {
      add
      {
      }
      remove
      {
      }
    }

    public WebBrowserContainer()
    {
    }

    public WebBrowserContainer(bool useErrorEvent)
    {
    }

    public WebBrowserContainer(object objectForScripting)
    {
    }

    protected override void Dispose(bool disposing)
    {
    }

    private void InitializeComponent()
    {
    }

    private void CreateContainerPanel()
    {
    }

    private void CreateWebBrowser()
    {
    }

    private void SetStatus(bool hasError)
    {
    }

    private void ResetBrowserProperties()
    {
    }

    private void WBNavigating(object sender, WebBrowserExNavigatingEventArgs e)
    {
    }

    public void Navigate(string urlString)
    {
    }

    public void Navigate(string urlString, byte[] postData)
    {
    }

    private void WBDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
    }

    /// <summary>
    /// This overload takes the standard navigating arguments; the other WBNavigating takes the
    /// extended WebBrowserExNavigatingEventArgs.
    /// </summary>
    private void WBNavigating(object sender, WebBrowserNavigatingEventArgs e)
    {
    }

    protected override void OnSizeChanged(EventArgs e)
    {
    }

    /// <summary>
    /// Returning true tells Windows Forms that every command key has been handled, so none reaches
    /// the parent form or the default processing.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      return true;
    }

    /// <summary>
    /// This declares its own Refresh, so it replaces Control.Refresh only when called through this
    /// type.
    /// </summary>
    public void Refresh()
    {
    }

    /// <summary>
    /// The designer writes ErrorText into the form's code only when it differs from this default.
    /// </summary>
    [DefaultValue("加载失败，请重试！")]
    public string ErrorText
    {
      get
      {
        return "";
      }
      set
      {
      }
    }

    /// <summary>
    /// Browsable(false) keeps this property out of the designer's property grid.
    /// </summary>
    [Browsable(false)]
    public bool HasNavigatingEvent
    {
      get
      {
        return true;
      }
    }

    [Browsable(false)]
    public bool Loaded
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// An empty string as the default, converted through typeof(Image), lets the designer reset the
    /// image to none.
    /// </summary>
    [DefaultValue(typeof(Image), "")]
    public Image LoadingImage
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    [DefaultValue("加载中...")]
    public string LoadingText
    {
      get
      {
        return "";
      }
      set
      {
      }
    }

    [Browsable(false)]
    public object ObjectForScripting
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    [Browsable(false)]
    public NoBorderWebBrowserEx WebBrowser
    {
      get
      {
        return null;
      }
    }
  }
}
