using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SmartStart.BackgroundTask.Interface
{
	/// <summary>
	/// A container to host a serial smartstart task which could be serialized, and restore in another process or another machine.
	/// </summary>
	[Serializable]
	public class TaskContainer:IDisposable
	{
        #region private static fields

        /// <summary>
        /// The path is relative, so it resolves against the current working directory; Persist,
        /// Restore and Dispose must run from the same directory, and every container shares this
        /// one file.
        /// </summary>
        private const string TaskContainerFile = "smartstart.task";

        #endregion

        #region private fields

        private List<Task> _taskList;

		#endregion

		#region properties

		public List<Task> TaskList
		{
			get { return _taskList; }
			set { _taskList = value; }
		}

		#endregion

		#region cotr

        public TaskContainer():this(1)
		{
        }

        /// <summary>
        /// taskCount only sets the initial capacity, not a limit.
        /// </summary>
        public TaskContainer(int taskCount)
		{
            _taskList = new List<Task>(taskCount);
		}

		#endregion

		#region public methods
		/// <summary>
		/// Persists this instance.
		/// </summary>
        public void Persist()
        {
            // FileMode.Create truncates any earlier file, so the last Persist wins.
            using (FileStream persistStream = new FileStream(TaskContainerFile, FileMode.Create))
            {
                IFormatter f = CreateFormatter();
                f.Serialize(persistStream, this);
            }
        }

		/// <summary>
		/// Restores the task container from a hard disk file.
		/// </summary>
        public static TaskContainer Restore()
		{
            if (!File.Exists(TaskContainerFile))
			{
                throw new Exception("TaskContainer is not exist.");
			}

            using (FileStream persistStream = new FileStream(TaskContainerFile, FileMode.Open))
            {
                IFormatter f = CreateFormatter();
                // Yields null when the file holds an object of another type.
                return f.Deserialize(persistStream) as TaskContainer;
            }
		}

		/// <summary>
		/// Executes this task container. The containing task will be executed serializely.
		/// </summary>
		public void Execute()
		{
			foreach (Task task in _taskList)
			{
				task.Execute();
			}
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
            // Removes the shared file; File.Delete does not throw if it is already gone.
            File.Delete(TaskContainerFile);
		}

		#endregion

		#region private methods

		private static IFormatter CreateFormatter()
		{
			return new BinaryFormatter();
		}
		#endregion
	}
}
