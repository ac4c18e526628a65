/*
 * Contract for a task runner that receives its argument object and performs the work.
 */
namespace SmartStart.Plugin.Interface.Task
{
    public interface ITaskExecutor
    {
        void Execute(TaskExecuteInfo taskExecuteInfo);
    }
}
