using System;
using System.Windows.Forms;

namespace SmartStart.TaskRunner
{
    internal static class Program
    {
        /// <summary>
        /// Runs the jobs saved in smartstart.task from the tray; the context ends the process when
        /// they are done.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TaskRunnerApplicationContext());
        }
    }
}
