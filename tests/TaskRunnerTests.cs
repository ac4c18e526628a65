/*
 * Runs task execution end to end. A container holding an InitPluginsTask is persisted, restored
 * and executed, and the plugin index it writes is checked. A second test checks that task types
 * which do not resolve, or are not task executors, are rejected.
 */
using System;
using System.IO;
using SmartStart.BackgroundTask.Default;
using SmartStart.BackgroundTask.Interface;
using SmartStart.Plugin.FileSystemBrowserPlugin;
using SmartStart.Plugin.Interface;
using Xunit;

namespace SmartStart.Tests
{
    public class TaskRunnerTests
    {
        [Fact]
        public void RestoredInitPluginsTaskWritesThePluginIndex()
        {
            // A fresh folder for each run keeps plugin files from earlier runs out of the scan.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // The assertion below expects the index file beside this copy, under the same base
            // name with the .ss extension.
            File.Copy(typeof(FileSystemBrowserPlugin).Assembly.Location, Path.Combine(folder, "SmartStart.Plugin.FileSystemBrowser.dll"));

            TaskContainer container = new TaskContainer();
            Task task = new Task(typeof(InitPluginsTask));
            task.ExecuteInfoList.Add(new InitPlguinsTaskExecuteInfo(new[] { folder }));
            container.TaskList.Add(task);
            // Restore reads back what Persist stored, so Persist has to run first.
            container.Persist();

            using (TaskContainer restored = TaskContainer.Restore())
            {
                restored.Execute();
            }

            Assert.NotEmpty(EntitySerializer.Deserialize(Path.Combine(folder, "SmartStart.Plugin.FileSystemBrowser.ss")));
            // The task loads each plugin in a domain of its own, never in the caller's.
            Assert.DoesNotContain(AppDomain.CurrentDomain.GetAssemblies(), a => a.Location.StartsWith(folder));
            // Once the restored container is disposed, no smartstart.task file is expected in the
            // working directory.
            Assert.False(File.Exists("smartstart.task"));
        }

        [Fact]
        public void TaskWithUnknownExecutorThrows()
        {
            // A name that resolves to no type yields ArgumentNullException, not ArgumentException.
            Assert.Throws<ArgumentNullException>(() => new Task("No.Such.Executor,NoSuchAssembly").Execute());
            // A type that is no task executor is refused before it is created.
            Assert.Throws<ArgumentException>(() => new Task(typeof(System.Text.StringBuilder)).Execute());
            Assert.Throws<ArgumentException>(() => new SmartStart.Plugin.Interface.Task.TaskDefinition(typeof(System.Text.StringBuilder), null).Execute());
        }
    }
}
