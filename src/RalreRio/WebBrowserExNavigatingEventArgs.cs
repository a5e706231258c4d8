using System;
using System.Windows.Forms;

namespace RalreRio
{
    /// <summary>
    /// Navigating data of a WebBrowserEx: the target URL and frame, cancelable.
    /// </summary>
    public class WebBrowserExNavigatingEventArgs : WebBrowserNavigatingEventArgs
    {
        public WebBrowserExNavigatingEventArgs(Uri url, string targetFrameName)
            : base(url, targetFrameName)
        {
        }
    }
}
