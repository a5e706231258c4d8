/*
 * Checks WebBrowserContainer's loading and error overlays by raising the inner WebBrowser's
 * protected event methods directly instead of loading real pages.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RalreRio.Tests
{
    public class WebBrowserContainerTests
    {
        /// <summary>
        /// There is no browser engine here: the browser's own events are raised in its place.
        /// </summary>
        private static void Raise(WebBrowser browser, string method, EventArgs e)
        {
            // Reflection reaches the non-public On... methods, so the container's handlers run as
            // they would for a real page.
            typeof(WebBrowser).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser, new object[] { e });
        }

        private static Label Text(WebBrowserContainer container)
        {
            // Returns the first visible label inside a visible Panel among the container's direct
            // children; null means no overlay text is showing.
            foreach (Control c in container.Controls)
            {
                if (c is Panel)
                {
                    foreach (Control child in c.Controls)
                    {
                        if (child is Label label && label.Visible && c.Visible)
                        {
                            return label;
                        }
                    }
                }
            }
            return null;
        }

        [Fact]
        public void NavigateShowsLoadingUntilTheDocumentCompletes()
        {
            var container = new WebBrowserContainer { Dock = DockStyle.Fill, LoadingText = "Wait..." };
            Uri navigated = null;
            container.BrowserNavigating += (s, e) => navigated = e.Url;
            using (Ui.Show(container))
            {
                Assert.True(container.HasNavigatingEvent);
                container.Navigate("http://127.0.0.1/page");
                // Navigate alone shows LoadingText and leaves Loaded false before any browser
                // event arrives.
                Assert.Equal("Wait...", Text(container)?.Text);
                Assert.False(container.Loaded);

                var url = new Uri("http://127.0.0.1/page");
                Raise(container.WebBrowser, "OnNavigating", new WebBrowserNavigatingEventArgs(url, ""));
                Assert.Equal(url, navigated);

                // Completion with the requested page's URL hides the overlay and sets Loaded.
                Raise(container.WebBrowser, "OnDocumentCompleted", new WebBrowserDocumentCompletedEventArgs(url));
                Assert.Null(Text(container));
                Assert.True(container.Loaded);

                container.Navigate("http://127.0.0.1/missing");
                // Completing on this res address instead of the requested one must leave ErrorText
                // showing and Loaded false.
                Raise(container.WebBrowser, "OnDocumentCompleted", new WebBrowserDocumentCompletedEventArgs(new Uri("res://ieframe.dll/dnserrordiagoff.htm")));
                Assert.Equal(container.ErrorText, Text(container)?.Text);
                Assert.False(container.Loaded);
            }
        }
    }
}
