namespace SmartStart.BackgroundTask.Interface
{
	/// <summary>
	/// This interface represents any task executor with single executor object parameter.
	/// <note>Please use this interface to define a new smart start task which could be fired outside main process.</note>
	/// </summary>
	public interface ITaskExecutor
	{
		/// <summary>
		/// Executes the specified executor info.
		/// </summary>
		/// <param name="taskExecuteInfo">The task execute info.</param>
		void Execute(TaskExecuteInfo taskExecuteInfo);
	}
}
