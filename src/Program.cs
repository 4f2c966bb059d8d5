using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

namespace SlidebarDriverSimulation
{
    /// <summary>
    /// Driver starter to start the form simple form application.
    /// </summary>
    static class Program
    {

        /// <summary>
        /// Main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both visual settings must run before the first window is created, so they stay ahead
            // of Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Only one copy of the driver may run at a time.
            if (RunningInstance() == null)
            {
                // Run blocks until the form closes, keeping the hidden window alive for the whole
                // process.
                Application.Run(new SlidebarMain());
            }
        }

        #region Static methods.
        /// <summary>
        /// Method to check whether the slidebar driver is already running.
        /// </summary>
        /// <returns>The running instance, or null if there is none.</returns>
        public static Process RunningInstance()
        {
            // The current process is needed so that its own Id can be excluded from the name match
            // below.
            Process current = Process.GetCurrentProcess();

            // Find processes that have an executable with the same name as the current process and get the one that's not the current process.
            Process[] instances = Process.GetProcessesByName(current.ProcessName);
            // Only processes sharing the executable name are checked, so a renamed copy is not
            // found.
            foreach(Process process in instances)
            {
                // If the process that is found is not the current process and runs from the same file then the executable is running, return it.
                if ((process.Id != current.Id) && (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName))
                {
                    // The first other match is returned; when several copies exist, which one
                    // comes back depends on the order the system lists them.
                    return process;
                }
            }

            // If no executable is found then the executable is not running.
            return null;
        }
        #endregion
    }
}
