using System;

namespace SmartStart.BackgroundTask.Interface
{
	/// <summary>
	/// Represents available execute info for a <see cref="ITaskExecutor"/> store the executing detail. 
	/// </summary>
	[Serializable]
	public abstract class TaskExecuteInfo
	{
		#region properties

		/// <summary>
		/// Gets the description used for ExecuteInfoChangedEvent handler. 
		/// </summary>
		public abstract string Description
		{
            // Sent as the event description just before this info is executed.
            get;
		}
		#endregion
	}
}
