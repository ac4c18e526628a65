/*
 * Checks how a named memory mapping and SingletonAppUtil.FirstRun behave across processes. A small
 * child program is compiled at run time against Velvino.Util.dll and run under mono. Each child
 * prints one line and then blocks on its standard input, so a test keeps the child's mapping or
 * lock alive until it closes that input.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Velvino.PInvoke;
using Xunit;

namespace SmartStart.Tests
{
    public class Win32Tests
    {
        // A second process: writes a handle to the named mapping, or prints what FirstRun gives;
        // then holds both until its input closes.
        const string Child = @"class P { static void Main(string[] a) {
            if (a.Length > 0) Velvino.PInvoke.MemoryMappedFile.CreateMMF(@""Local\win32tests"", Velvino.PInvoke.MemoryMappedFile.FileAccess.PageReadWrite, 8).WriteHandle(new System.IntPtr(long.Parse(a[0])));
            System.Console.WriteLine(a.Length > 0 || Velvino.Util.SingletonAppUtil.FirstRun(false)); System.Console.In.ReadLine(); } }";

        static string ChildExe()
        {
            // The library, its config and the native stub are copied beside the child so that it
            // finds them in its own folder. The copies overwrite, since the folder is reused
            // across runs and tests.
            string dir = Path.Combine(Path.GetTempPath(), "SmartStart.Win32Tests");
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "Velvino.Util.dll", "Velvino.Util.dll.config", "libwin32stub.so" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(dir, f), true);
            var p = new CompilerParameters(new[] { Path.Combine(dir, "Velvino.Util.dll") }, Path.Combine(dir, "SmartStart.Win32Tests.exe"));
            p.GenerateExecutable = true;
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(p, Child);
            Assert.Empty(r.Errors);
            return r.PathToAssembly;
        }

        static Process Start(string exe, string args)
        {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }

        /// <summary>
        /// Closing the input at once lets the child exit right after it prints its FirstRun result.
        /// </summary>
        static string FirstRunInNewProcess(string exe)
        {
            using (Process p = Start(exe, ""))
            {
                p.StandardInput.Close();
                return p.StandardOutput.ReadLine();
            }
        }

        [Fact]
        public void HandleWrittenByOneProcessIsReadByAnother()
        {
            // A random nonzero value stops a leftover mapping, or an IntPtr.Zero result, from
            // passing the check.
            long handle = new Random().Next(1, int.MaxValue);
            using (Process writer = Start(ChildExe(), handle.ToString()))
            {
                // The child prints only after WriteHandle, so reading this line waits until the
                // handle is in place.
                writer.StandardOutput.ReadLine();
                Assert.Equal(new IntPtr(handle), MemoryMappedFile.ReadHandle(@"Local\win32tests"));
                writer.StandardInput.Close();
                writer.WaitForExit();
            }
            Assert.Equal(IntPtr.Zero, MemoryMappedFile.ReadHandle(@"Local\nobody" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void FirstRunOnlyWhileNoOtherProcessHoldsTheLock()
        {
            string exe = ChildExe();
            using (Process first = Start(exe, ""))
            {
                // The first child holds the lock while it waits on its input, so a second process
                // sees False until the first one exits.
                Assert.Equal("True", first.StandardOutput.ReadLine());
                Assert.Equal("False", FirstRunInNewProcess(exe));
                first.StandardInput.Close();
                first.WaitForExit();
            }
            Assert.Equal("True", FirstRunInNewProcess(exe));
        }
    }
}
