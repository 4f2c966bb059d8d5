using SBarHook;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SlidebarDriverSimulation.Tests
{
    /// <summary>
    /// Tests of the driver: its hidden window, its events and its notifier messages.
    /// </summary>
    public class DriverTests
    {
        /// <summary>
        /// Start the driver as the README does, type input into it and read what it prints.
        /// </summary>
        /// <param name="input">Lines typed into the driver.</param>
        /// <param name="count">Number of lines to wait for.</param>
        /// <returns>The lines printed, fewer than count if the driver fell silent.</returns>
        private static List<string> Run(string[] input, int count)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(SlidebarMain).Assembly.CodeBase).LocalPath + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            List<string> lines = new List<string>();
            using (Process driver = Process.Start(start))
            {
                foreach (string line in input)
                {
                    driver.StandardInput.WriteLine(line);
                }
                driver.StandardInput.Flush();
                Task reading = Task.Run(() =>
                {
                    string line;
                    while (lines.Count < count && (line = driver.StandardOutput.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                });
                reading.Wait(60000);
                Process.GetProcessById(driver.Id).Kill();
                reading.Wait();
            }
            return lines;
        }

        [Fact]
        public void DriverHidesItsWindowOnceShown()
        {
            SlidebarMain form = new SlidebarMain();
            form.Show();
            Application.DoEvents();
            Assert.False(form.Visible);
            form.Dispose();
        }

        [Fact]
        public void EventsArePrintedAndForwarded()
        {
            int click = (int)SlideBar.SlideBarAction.ClickOnSlideBar;
            List<string> lines = Run(new[] { "slidebar " + click + " 7 5", "slidebar 9 1 2" }, 5);
            Assert.Equal(new[]
            {
                "Click event",
                "Slide Bar (Event):   " + click + "   007   05",
                "NotifyMessageMethod(" + click + ", 7)",
                "Slide Bar (Event):   9   001   02",
                "NotifyMessageMethod(9, 1)"
            }, lines);
        }

        [Fact]
        public void NotifierMessagesSwitchTheSlideBar()
        {
            // The ignored messages stand between the others, so anything they printed would show.
            List<string> lines = Run(new[] { "notify 0 0 0", "notify 1 0 0", "notify 0 3 0", "notify 0 1 0", "notify 0 2 0" }, 4);
            Assert.Equal(new[]
            {
                "SetSlideBarStatus(1, 1)",
                "SetSlideBarStatus(1, 0)",
                "SetSlideBarStatus(1, 0)",
                "SetSlideBarStatus(1, 1)"
            }, lines);
        }
    }
}
