/*
 * Declares an empty public class with no fields or methods.
 */
namespace SmartStart.BackgroundTask.Default
{
    public class DownloadFileTask
    { }
}
