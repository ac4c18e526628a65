/*
 * Starts the launcher or hands work to the instance already running, depending on
 * SingletonAppUtil.FirstRun. The first instance creates the named 8-byte shared memory, starts a
 * GCUtils helper and syncs autorun and the SendTo shortcut. It then runs MainForm until that form
 * closes. A later instance passes its single argument to the first IManualConfig plugin it loads.
 * If the plugin's Show returns true, it reads a window handle from the shared memory and sends
 * WM_ReBuildIndex to it. Unhandled exceptions from any thread show a report dialog, and then the
 * application exits.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using SmartStart.UI.Forms;
using Velvino.Util;
using System.Security.Permissions;
using SmartStart.Plugin.Interface;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Threading;
using Velvino.Plugin;
using Velvino.PInvoke;

namespace SmartStart
{
    internal static class Program
    {
        /// <summary>
        /// Created only by the first instance; later instances open it by name to read a window
        /// handle.
        /// </summary>
        internal static MemoryMappedFile SharedMemory = null;

        /// <summary>
        /// Must be computed before ShortcutUtil.CreateInSendTo, so that it reflects whether the
        /// shortcut existed before this run.
        /// </summary>
        internal static bool FirstRunOnThisComputer = false;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Registered first, so that failures during startup also reach the report form.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // Add the event handler for handling non-UI thread exceptions to the event. 
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // If this is the first run, SmartStart will be launched,
            // otherwise the argument is handed to the manual config plugin
            if (SingletonAppUtil.FirstRun(false))
            {
                lock (typeof(MainForm))
                {
                    SharedMemory = MemoryMappedFile.CreateMMF(Consts.SharedMemoryFileName,
                     MemoryMappedFile.FileAccess.PageReadWrite, 8);
                }

                // Disposed only when Application.Run returns, that is, after the main form closes.
                using (GCUtils gc = new GCUtils(5 * 1000))
                {
                    gc.Start();

                    FirstRunOnThisComputer = !File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.SendTo),
                        @"SmartStart.lnk"));

                    AutoRunManagement.Manage(Consts.AppName, Settings.AutoRun);
                    ShortcutUtil.CreateInSendTo(Consts.AppName);

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new MainForm());
                }
            }
            else
            {
                // Any argument count other than one makes this instance exit silently.
                if (args.Length != 1)
                {
                    return;
                }

                string action = args[0];

                // Searches only the root of the plugins folder, not the per-plugin subfolders that
                // EntitySourceHub uses.
                PluginManager.LoadFromFolders<IManualConfig>(new string[] { Consts.PluginsDirectory },
                    "*.dll", true, false, false);
                IList<IManualConfig> list = PluginManager.GetPlugins<IManualConfig>(false);
                if (list.Count == 0)
                {
                    MessageBox.Show("Can not find file SmartStart.Plugin.Mappings.dll");
                    return;
                }

                try
                {
                    // Only the first plugin found is used; a false result means nothing changed,
                    // so no rebuild is requested.
                    if (!list[0].Show(action))
                    {
                        return;
                    }

                    IntPtr hWnd = IntPtr.Zero;

                    lock (typeof(MainForm))
                    {
                        hWnd = MemoryMappedFile.ReadHandle(Consts.SharedMemoryFileName);
                    }

                    // A zero handle means no window handle was read, so no message is sent.
                    if (hWnd == IntPtr.Zero)
                    {
                        return;
                    }

                    // SendMessage blocks until the running instance's window has processed the
                    // message.
                    User32.SendMessage(hWnd, Consts.WM_ReBuildIndex, string.Empty, string.Empty);

                }
                finally
                {
                    // Runs even if Show or SendMessage throws, so the plugins are always unloaded.
                    PluginManager.UnloadAll<IManualConfig>();
                }
            }
        }

        /// <summary>
        /// Produces a block per loaded assembly with its name, version, code base and full name,
        /// with a blank line between blocks.
        /// </summary>
        public static string WriteAssemblyInfo()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName an = asm.GetName();
                sb.AppendFormat("{0}\n", an.Name);
                sb.AppendFormat("Version:\t{0}\n", an.Version);
                sb.AppendFormat("CodeBase:{0}\n", an.CodeBase);
                sb.AppendFormat("FullName:{0}\n\n", asm.FullName);
            }
            return sb.ToString();
        }

        /// <summary>
        /// When ExceptionObject is not an Exception, the "as" cast yields null and the report form
        /// receives null.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Application_ThreadException(sender, new ThreadExceptionEventArgs(e.ExceptionObject as Exception));
        }

        /// <summary>
        /// Errors raised while reporting are swallowed, so that Application.Exit still runs.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                ReportException(e.Exception);
            }
            catch 
            {
            }
            finally
            {
                Application.Exit();
            }
        }

        private static void ReportException(Exception e)
        {
            using (ReportExceptionForm frm = new ReportExceptionForm(e))
            {
                frm.ShowDialog();
            }
        }
    }
}
