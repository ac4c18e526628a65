using System;
using System.Reflection;

namespace SmartStart.Tests
{
    /// <summary>
    /// The test assembly is an exe so that it can stand as the entry assembly, which SmartStart's
    /// Consts reads to find its folders; the test runner leaves none.
    /// </summary>
    public static class TestEnvironment
    {
        private static readonly object SyncRoot = new object();

        public static void Main()
        {
        }

        public static void EnsureEntryAssembly()
        {
            lock (SyncRoot)
            {
                if (Assembly.GetEntryAssembly() == null)
                {
                    AppDomain.CurrentDomain.ExecuteAssembly(typeof(TestEnvironment).Assembly.Location);
                }
            }
        }
    }
}
