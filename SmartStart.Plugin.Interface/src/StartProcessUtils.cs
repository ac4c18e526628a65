/*
 * Resolves the paths to Internet Explorer, Explorer and cmd.exe, classifies command strings and
 * starts processes for them. Its static constructor also prepares a helper console executable. If
 * that file is absent from a fixed folder under local application data, it compiles C# source held
 * in Resource into that file and logs compiler output and errors through TxtLogger. Start(string)
 * chooses a program in the same folder, then URL, then file order that Entity.CreateFromString
 * uses. Start(string, string) sends commands that begin with a listed system command through the
 * console helper.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.CSharp;
using SmartStart.Plugin.Interface.Properties;
using Velvino.Util;

namespace SmartStart.Plugin.Interface {
  public static class StartProcessUtils {

    public const string SSConsole = "SSConsole.exe";
    public static readonly string IEPath;
    public static readonly string ExplorerPath;
    public static readonly string SSConsolePath;
    public static readonly string CMDPath;
    /// <summary>
    /// These are matched as case-insensitive prefixes, so 'netstat' and 'ping host' both count as
    /// system commands.
    /// </summary>
    public static readonly string[] CmdList = new[] {"ipconfig", "net", "ping", "mstsc"};

    static StartProcessUtils() {
      IEPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
        @"Internet Explorer\iexplore.exe");
      // Explorer is taken from the Windows folder.
      ExplorerPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), @"explorer.exe");
      CMDPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"cmd.exe");
      #region Init SSConsolePath

      string targetPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Evvonex\");
      // The folder is created first so the compiler can write the executable into it.
      if (!Directory.Exists(targetPath)) {
        Directory.CreateDirectory(targetPath);
      }
      SSConsolePath = targetPath + SSConsole;
      // Compilation happens only when the executable does not already exist.
      if (!File.Exists(SSConsolePath)) {
        var results = CompileCode();
        if (results.Errors.Count > 0) {
          for (int i = 0; i < results.Output.Count; i++)
            TxtLogger.AppendStringToTextFile(i + ":" + results.Output[i]);
          for (int i = 0; i < results.Errors.Count; i++)
            TxtLogger.AppendStringToTextFile(i + ":" + results.Errors[i]);
        }
      }

      #endregion
    }

    public static bool CanStartFile(string input) {
      return PathUtils.IsFile(input);
    }

    public static bool CanStartIExplore(string cmd) {
      return PathUtils.IsUrl(cmd);
    }

    public static bool CanStartExplorer(string cmd) {
      return PathUtils.IsNetworkPath(cmd) ||
             Directory.Exists(cmd) ||
             PathUtils.IsDirectory(cmd) ||
             IsLogicalDrive(cmd);
    }

    /// <summary>
    /// Null or empty input does nothing. A string that matches none of the checks is passed through
    /// as the file name with no argument.
    /// </summary>
    public static void Start(string cmd) {
      if (string.IsNullOrEmpty(cmd)) return;
      string fileName = cmd;
      string argument = string.Empty;
      if (CanStartExplorer(cmd)) {
        fileName = ExplorerPath;
        argument = cmd;
      }
      else if (CanStartIExplore(cmd)) {
        fileName = IEPath;
        argument = cmd;
      }
      else if (CanStartFile(cmd)) {
        string[] pair = PathUtils.GetFilenameArgumentPair(cmd);
        fileName = pair[0];
        argument = pair[1];
      }
      Start(fileName, argument);
    }

    public static void Start(string cmd, string argument) {
      try {
        if (IsSystemCmd(cmd)) {
          // The whole command string, quoted, becomes the helper's argument; the argument
          // parameter is not passed on.
          System.Diagnostics.Process.Start(SSConsolePath, StringUtils.Surround("\"", cmd));
        }
        else {
          System.Diagnostics.Process.Start(cmd, argument);
        }
      }
      catch (Exception e) {
        // Any start failure is rethrown as ApplicationException naming the file and argument, with
        // the original exception as the inner one.
        throw new ApplicationException(string.Format("Start program failed. FileName: {0}; Argument: {1}", cmd, argument), e);
      }
    }

    private static bool IsSystemCmd(string cmd) {
      foreach (string systemCmd in CmdList) {
        if (cmd.StartsWith(systemCmd, StringComparison.InvariantCultureIgnoreCase))
          return true;
      }
      return false;
    }

    private static CompilerResults CompileCode() {
      string code = Resource.SSConsole;
      CSharpCodeProvider provider = new CSharpCodeProvider();

      // References only System.dll and writes to SSConsolePath without debug information. It
      // produces an .exe rather than a library.
      var parameters = new CompilerParameters(new[] { "System.dll" }, SSConsolePath, false)
                         { GenerateExecutable = true };

      return provider.CompileAssemblyFromSource(parameters, code);
    }

    private static bool IsLogicalDrive(string path) {
      foreach (string logicalDrive in Environment.GetLogicalDrives()) {
        // Drive strings include the trailing backslash, so 'C:\' matches but 'C:' does not.
        if (StringComparer.InvariantCultureIgnoreCase.Equals(logicalDrive, path))
          return true;
      }
      return false;
    }
  }
}
