/*
 * Wraps a borderless browser in a Control that lays a small centred panel over it while a page
 * loads, and turns that panel into an error message when the page fails. Navigate calls
 * ShowLoading before handing the URL to the browser, so the panel is up first. The browser's
 * DocumentCompleted then drives SetStatus, which hides the panel or switches it to the error text.
 * The browser's Navigating event is passed on to BrowserNavigating subscribers, with this
 * container as sender. The status field, the shared label and LayoutContainerPanel serve all these
 * paths, and layout is redone on resize and whenever the image or text changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalreRio
{
  public class WebBrowserContainer : Control
  {
    /// <summary>
    /// The state starts as Completed, and Loaded reports true only in that state.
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
    /// <summary>
    /// Holds the outside subscribers of BrowserNavigating, kept apart from the handler attached to
    /// the browser.
    /// </summary>
    private WebBrowserNavigatingEventHandler _webBrowserNavigatingEvent;
    /// <summary>
    /// Kept so that Dispose can detach the same delegate instance it attached.
    /// </summary>
    private WebBrowserNavigatingEventHandler _navigatingHandler;

    public event WebBrowserNavigatingEventHandler BrowserNavigating
    {
      add
      {
        _webBrowserNavigatingEvent += value;
      }
      remove
      {
        _webBrowserNavigatingEvent -= value;
      }
    }

    public WebBrowserContainer()
    {
      this.InitializeComponent();
    }

    public WebBrowserContainer(bool useErrorEvent)
    {
      this.InitializeComponent();
    }

    public WebBrowserContainer(object objectForScripting)
    {
      this.InitializeComponent();
      // Must come after InitializeComponent, because the property forwards to the browser that
      // InitializeComponent creates.
      this.ObjectForScripting = objectForScripting;
    }

    protected override void Dispose(bool disposing)
    {
      // Detaches only on an explicit dispose, and only once the browser exists.
      if (disposing && _wb != null)
      {
        _wb.Navigating -= _navigatingHandler;
        _wb.DocumentCompleted -= WBDocumentCompleted;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The browser is added before the panel, so the panel's BringToFront places it above the
    /// docked browser.
    /// </summary>
    private void InitializeComponent()
    {
      _loadingText = "加载中...";
      _errorText = "加载失败，请重试！";
      _status = Status.Completed;
      this.CreateWebBrowser();
      this.CreateContainerPanel();
    }

    /// <summary>
    /// The loading panel: the loading image beside the loading or error text, centred over the
    /// browser and hidden until a navigation starts.
    /// </summary>
    private void CreateContainerPanel()
    {
      _picLoading = new PictureBox();
      _picLoading.SizeMode = PictureBoxSizeMode.AutoSize;
      _picLoading.Location = new Point(4, 4);
      _lblErrorText = new Label();
      _lblErrorText.AutoSize = true;
      _pnlContainer = new Panel();
      _pnlContainer.BorderStyle = BorderStyle.FixedSingle;
      _pnlContainer.BackColor = Color.White;
      _pnlContainer.Visible = false;
      _pnlContainer.Controls.Add(_picLoading);
      _pnlContainer.Controls.Add(_lblErrorText);
      this.Controls.Add(_pnlContainer);
      // Without this the Fill-docked browser, added earlier, would draw over the panel.
      _pnlContainer.BringToFront();
      this.LayoutContainerPanel();
    }

    private void CreateWebBrowser()
    {
      _wb = new NoBorderWebBrowserEx();
      _wb.Dock = DockStyle.Fill;
      this.ResetBrowserProperties();
      _navigatingHandler = this.WBNavigating;
      _wb.Navigating += _navigatingHandler;
      _wb.DocumentCompleted += WBDocumentCompleted;
      this.Controls.Add(_wb);
    }

    /// <summary>
    /// Shows the error text on a failed navigation; hides the panel on a completed one.
    /// </summary>
    private void SetStatus(bool hasError)
    {
      _status = hasError ? Status.Error : Status.Completed;
      _lblErrorText.Text = hasError ? _errorText : _loadingText;
      this.LayoutContainerPanel();
      // Visibility changes only after layout, so the panel never shows at a stale size or
      // position.
      _pnlContainer.Visible = hasError;
    }

    /// <summary>
    /// Script errors are not shown by the browser; a failed page shows ErrorText instead.
    /// </summary>
    private void ResetBrowserProperties()
    {
      _wb.ScriptErrorsSuppressed = true;
    }

    /// <summary>
    /// Lays the panel out for its image and text, centred in the container.
    /// </summary>
    private void LayoutContainerPanel()
    {
      _picLoading.Image = _loadingImage;
      _picLoading.Visible = _loadingImage != null;
      // With a 16x16 image at (4,4), the auto-sized picture's Right is 20, so the text starts at
      // x=24. Without an image it starts at x=4.
      int left = _loadingImage != null ? _picLoading.Right + 4 : 4;
      // For example, an image Bottom of 20 and a PreferredHeight of 12 give max(20, 16) = 20, so
      // the panel height becomes 26.
      int height = Math.Max(_loadingImage != null ? _picLoading.Bottom : 0, _lblErrorText.PreferredHeight + 4);
      _lblErrorText.Location = new Point(left, 4);
      _pnlContainer.Size = new Size(left + _lblErrorText.PreferredWidth + 6, height + 6);
      // If the container is smaller than the panel, these coordinates go negative and the panel is
      // clipped on both sides.
      _pnlContainer.Location = new Point((this.Width - _pnlContainer.Width) / 2, (this.Height - _pnlContainer.Height) / 2);
    }

    private void WBNavigating(object sender, WebBrowserExNavigatingEventArgs e)
    {
      // The cast sends the call to the forwarding overload that takes the standard event
      // arguments.
      this.WBNavigating(sender, (WebBrowserNavigatingEventArgs)e);
    }

    public void Navigate(string urlString)
    {
      this.ShowLoading();
      _wb.Navigate(urlString);
    }

    public void Navigate(string urlString, byte[] postData)
    {
      this.ShowLoading();
      // Empty target frame and empty extra headers, with postData as the request body.
      _wb.Navigate(urlString, string.Empty, postData, string.Empty);
    }

    private void ShowLoading()
    {
      _status = Status.Loading;
      _lblErrorText.Text = _loadingText;
      this.LayoutContainerPanel();
      _pnlContainer.Visible = true;
      // Raised again so the panel stays above the browser even if the control order has changed
      // since creation.
      _pnlContainer.BringToFront();
    }

    /// <summary>
    /// The browser shows its own error page (a res: URL) when a navigation fails.
    /// </summary>
    private void WBDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      // A null Url counts as success and hides the panel.
      this.SetStatus(e.Url != null && e.Url.Scheme == "res");
    }

    private void WBNavigating(object sender, WebBrowserNavigatingEventArgs e)
    {
      // Copying to a local means an unsubscribe between the null check and the call cannot leave a
      // null delegate to invoke.
      WebBrowserNavigatingEventHandler handler = _webBrowserNavigatingEvent;
      if (handler != null)
      {
        // Subscribers receive the container rather than the browser as sender, and they share the
        // same args, so setting e.Cancel cancels the browser's navigation.
        handler(this, e);
      }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      // Recentres the panel whenever the container resizes.
      this.LayoutContainerPanel();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// This declares its own Refresh, so it replaces Control.Refresh only when called through this
    /// type. It reloads the page.
    /// </summary>
    public void Refresh()
    {
      _wb.Refresh();
    }

    /// <summary>
    /// The setter does not change an error message already on screen; the new text appears at the
    /// next failed load.
    /// </summary>
    [DefaultValue("加载失败，请重试！")]
    public string ErrorText
    {
      get
      {
        return _errorText;
      }
      set
      {
        _errorText = value;
      }
    }

    [Browsable(false)]
    public bool HasNavigatingEvent
    {
      get
      {
        return _webBrowserNavigatingEvent != null;
      }
    }

    [Browsable(false)]
    public bool Loaded
    {
      get
      {
        // False while a page is loading and after a failed load.
        return _status == Status.Completed;
      }
    }

    [DefaultValue(typeof(Image), "")]
    public Image LoadingImage
    {
      get
      {
        return _loadingImage;
      }
      set
      {
        _loadingImage = value;
        // The layout runs at once, so the picture and the panel size follow the new image even
        // while the panel is hidden.
        this.LayoutContainerPanel();
      }
    }

    [DefaultValue("加载中...")]
    public string LoadingText
    {
      get
      {
        return _loadingText;
      }
      set
      {
        _loadingText = value;
        // The label is only updated while loading, because in the Error state it is showing the
        // error text.
        if (_status == Status.Loading)
        {
          _lblErrorText.Text = value;
          this.LayoutContainerPanel();
        }
      }
    }

    [Browsable(false)]
    public object ObjectForScripting
    {
      get
      {
        return _wb.ObjectForScripting;
      }
      set
      {
        _wb.ObjectForScripting = value;
      }
    }

    [Browsable(false)]
    public NoBorderWebBrowserEx WebBrowser
    {
      get
      {
        return _wb;
      }
    }
  }
}
