/*
 * Runs a list of restored background tasks once, reporting progress through a tray icon, then
 * shuts the application down. The constructor starts a worker that shows the icon, runs each task
 * in order and turns each task's progress events into balloons. Success or failure, the worker
 * waits briefly and then calls Exit.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using SmartStart.BackgroundTask.Interface;
using SmartStart.TaskRunner.Properties;
using Velvino.UI.WinForm;
using Velvino.PInvoke;

namespace SmartStart.TaskRunner
{
    public class TaskRunnerApplicationContext : ApplicationContext
    {
        private readonly NotifyIconEx _notifyIcon = new NotifyIconEx();

        private readonly BackgroundWorker _bgWorker;

        public TaskRunnerApplicationContext()
        {
            _bgWorker = new BackgroundWorker();
            _bgWorker.DoWork += worker_DoWork;
            // Work begins as soon as the context is created, and the application stays up until
            // Exit is called.
            _bgWorker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var item = new MenuItem("Exit", Exit);
                _notifyIcon.Icon = Resources.AppIcon;
                _notifyIcon.DoubleClick += delegate
                                                {
                                                    MessageBox.Show("hi");
                                                };
                _notifyIcon.ContextMenu = new ContextMenu(new[] {item});
                _notifyIcon.Visible = true;

                // The container is disposed after the loop, including when a task throws.
                using (var tc = TaskContainer.Restore())
                {
                    foreach (var task in tc.TaskList)
                    {
                        task.ExecuteInfoChanged += task_ExecuteInfoChanged;
                        // Tasks run one at a time in list order, and a throwing task skips all
                        // later ones and leads to the error balloon.
                        task.Execute();
                        _notifyIcon.ShowBalloon(task.Name, "Done!", NotifyInfoFlags.Info);
                    }
                }
            }
            catch (Exception ex)
            {
                _notifyIcon.ShowBalloon("Error", ex.Message, NotifyInfoFlags.Error);
            }
            finally
            {
                // The pause leaves the last balloon on screen for five seconds before shutdown.
                Thread.Sleep(5000);
                Exit(this, EventArgs.Empty);
            }
        }

        private void task_ExecuteInfoChanged(object sender, BackgroundTask.Interface.Task.ExecuteInfoChangedEventArgs e)
        {
            _notifyIcon.ShowBalloon(e.Title, e.Description, NotifyInfoFlags.Info);
        }

        private void Exit(object sender, EventArgs e)
        {
            // The icon is removed before Application.Exit ends the message loop.
            _notifyIcon.Remove();
            Application.Exit();
        }
    }
}
