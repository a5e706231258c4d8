/*
 * Drives shown Windows Forms windows from tests with real pointer and keyboard input from xdotool,
 * pumping the message loop after each step so events reach the controls before the test asserts.
 * Show puts a window up and focuses it. Type, Key, Click and Drag then act at screen points got
 * from PointToScreen. Capture and Contains read back what was painted. All tests share one
 * pointer, focus and screen, so the assembly turns off parallel test runs.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalreRio.Tests
{
    /// <summary>
    /// Drives shown windows with real X input (xdotool) and pumps their messages.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs the application's message loop for a while, so messages are pre-processed as in a
        /// running program.
        /// </summary>
        public static void Pump(int milliseconds = 150)
        {
            // A fresh context lets the timer end only this nested loop through ExitThread, leaving
            // the caller's forms open.
            using (var context = new ApplicationContext())
            using (var timer = new System.Windows.Forms.Timer { Interval = milliseconds })
            {
                timer.Tick += delegate
                {
                    timer.Stop();
                    context.ExitThread();
                };
                timer.Start();
                Application.Run(context);
            }
        }

        public static Form Show(params Control[] controls)
        {
            // Manual placement at (50, 50) keeps the window at a known screen spot, so pointer
            // positions repeat from run to run.
            Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), ClientSize = new Size(400, 300) };
            form.Controls.AddRange(controls);
            Show(form);
            return form;
        }

        public static void Show(Form form)
        {
            form.Show();
            // Pumping first lets the window be created and shown so xdotool has something to
            // focus; --sync then waits until focus has moved.
            Pump();
            Xdo("windowfocus --sync " + form.Handle.ToInt64());
        }

        public static void Type(Control control, string text)
        {
            control.Focus();
            Pump(50);
            Xdo("type --delay 20 \"" + text + "\"");
        }

        public static void Key(Control control, string keys)
        {
            control.Focus();
            Pump(50);
            Key(keys);
        }

        public static void Key(string keys)
        {
            Xdo("key --delay 20 " + keys);
        }

        public static void Click(Control control, Point point, int button = 1)
        {
            MoveTo(control, point);
            Xdo("click " + button);
        }

        public static void MoveTo(Control control, Point point)
        {
            MoveTo(control.PointToScreen(point));
        }

        /// <summary>
        /// xdotool's --sync waits for a move, so a pointer already in place is left there.
        /// </summary>
        private static void MoveTo(Point screen)
        {
            if (Cursor.Position != screen)
            {
                Xdo("mousemove --sync " + screen.X + " " + screen.Y);
            }
        }

        public static void Drag(Point from, Point to)
        {
            MoveTo(from);
            // The button stays down across the second move, so the target sees press, motion and
            // release as one drag.
            Xdo("mousedown 1");
            MoveTo(to);
            Xdo("mouseup 1");
        }

        public static Bitmap Capture(Control control)
        {
            // Pumping first lets pending paints finish; the copy reads the screen itself, so
            // anything lying over the client area is captured too.
            Pump();
            Rectangle rect = control.RectangleToScreen(control.ClientRectangle);
            Bitmap bitmap = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
            }
            return bitmap;
        }

        public static bool Contains(Bitmap bitmap, Color color)
        {
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // Comparing ARGB values ignores whether a Color is named, so a FromArgb color
                    // matches a known color with the same channels.
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Clicks without waiting, for a window whose modal loop must go on running meanwhile.
        /// </summary>
        public static void ClickLater(Control control, Point point)
        {
            Point screen = control.PointToScreen(point);
            // Only the Process object is disposed while xdotool keeps running, so the caller can
            // enter a modal loop that then receives the click.
            Process.Start(new ProcessStartInfo("xdotool", "mousemove --sync " + screen.X + " " + screen.Y + " click 1") { UseShellExecute = false }).Dispose();
        }

        private static void Xdo(string args)
        {
            using (Process process = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            {
                // Waiting for exit and then pumping makes each input step finish and be dispatched
                // before the next one starts.
                process.WaitForExit();
            }
            Pump();
        }
    }
}
