using System;
using System.Collections.Generic;

namespace SmartStart.BackgroundTask.Interface
{
	/// <summary>
	/// Represents a smartstart task.
	/// </summary>
	[Serializable]
	public class Task
	{
		#region private fields

		private string _executorTypeName;

		private List<TaskExecuteInfo> _executeInfoList;

		private string _name;
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets the type name of the task executor.
		/// </summary>
		/// <value>The type name of the executor.</value>
		public string ExecutorTypeName
		{
			get { return _executorTypeName; }
			set { _executorTypeName = value; }
		}

		/// <summary>
		/// Gets or sets the execute info list. All the information will be used by task executor.
		/// </summary>
		public List<TaskExecuteInfo> ExecuteInfoList
		{
			get { return _executeInfoList; }
			set { _executeInfoList = value; }
		}

		/// <summary>
		/// Gets or sets the name of this task.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		#endregion

		#region cotr

        /// <summary>
        /// Initializes a new instance of the <see cref="Task"/> class.
        /// </summary>
		public Task()
		{
			// Both other constructors chain here, so the list starts empty rather than null.
			_executeInfoList = new List<TaskExecuteInfo>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task"/> class.
		/// </summary>
		/// <param name="executorType">Type of the executor.</param>
		public Task(Type executorType) : this()
		{
            // Keeps the type's full name plus its assembly file name without extension, so another
            // process can resolve the executor by name, e.g. A.B in Lib.dll gives "A.B" and "Lib".
            _executorTypeName = Velvino.Util.StringUtils.ArrayToCommaDelimitedString(new object[] { executorType.FullName, System.IO.Path.GetFileNameWithoutExtension(executorType.Assembly.Location) });
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task"/> class.
		/// </summary>
		/// <param name="executorTypeName">Name of the executor type.</param>
		public Task(string executorTypeName) : this()
		{
			_executorTypeName = executorTypeName;
		}
		#endregion

		#region public events
		/// <summary>
		/// Occurs when execute info changed. Usually, this event is used for executing task for display current execute progress.
		/// </summary>
		public event EventHandler<ExecuteInfoChangedEventArgs> ExecuteInfoChanged;

		#endregion

		#region protected events invokes

		/// <summary>
		/// Called when execute info changed.
		/// </summary>
		/// <param name="title">The title.</param>
		/// <param name="description">The description.</param>
		protected void OnExecuteInfoChanged(string title, string description)
		{
			// Without subscribers the event is null and invoking it would throw.
			if (ExecuteInfoChanged != null)
			{
				ExecuteInfoChanged(this, new ExecuteInfoChangedEventArgs(title, description));
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// Executes this task.
		/// </summary>
		public void Execute()
		{
			// One executor instance serves every info in the list; it is built even when the list
			// is empty, so an unresolvable type still fails here.
			ITaskExecutor executor = GetExecutor();
			foreach (TaskExecuteInfo exeInfo in _executeInfoList)
			{
				// Raised before each item runs, so handlers report the step about to start; the
				// title is null if Name was never set.
				OnExecuteInfoChanged(_name, exeInfo.Description);
				executor.Execute(exeInfo);
			}
		}
		#endregion

		#region private methods
		private ITaskExecutor GetExecutor()
		{
			Type executorType = GetExecutorType();
			// The executor type needs a public parameterless constructor, otherwise Activator
			// throws.
			ITaskExecutor executor = (ITaskExecutor)Activator.CreateInstance(executorType);
            Velvino.Util.CheckUtils.ReqireArgumentNotNull(executor, "ITaskExecutor");
			return executor;
		}

		private Type GetExecutorType()
		{
			Type type = Velvino.Util.ReflectionUtils.GetType(_executorTypeName);
            Velvino.Util.CheckUtils.ReqireArgumentNotNull(type, "type");
            // Only a task executor is created; any other named type is refused before it is built.
            if (!typeof(ITaskExecutor).IsAssignableFrom(type))
                throw new ArgumentException("Not a task executor: " + _executorTypeName);
			return type;
		}
		#endregion

		#region Nested Event Argument Class
		public class ExecuteInfoChangedEventArgs : EventArgs
		{
			#region private fields
			private string _description;
			private string _title;
			#endregion
			#region properties
			/// <summary>
			/// Gets or sets the description.
			/// </summary>
			/// <value>The description.</value>
			public string Description
			{
				get { return _description; }
				set { _description = value; }
			}

			/// <summary>
			/// Gets or sets the title.
			/// </summary>
			/// <value>The title.</value>
			public string Title
			{
				get { return _title; }
				set { _title = value; }
			}
			#endregion
			#region cotr
            public ExecuteInfoChangedEventArgs(string title, string description)
			{
				_title = title;
				_description = description;
			}
			#endregion
		}
		#endregion
	}
}
