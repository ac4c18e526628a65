/*
 * Declares the contracts that plugins implement: shared metadata, an optional options dialog and
 * Init. On top of these, a plugin offers either a one-time Load of entities or a Process call for
 * each input, with Active, for dynamic results. AssemblySettings keeps key/value settings from the
 * assemblySettings element of an XML config file, by default the assembly's own file name plus
 * '.config'. Settings are loaded into a dictionary on construction and changed in memory through
 * the indexer. Only Save writes them back, and it then reloads them from disk.
 */
using System;
using System.IO;
using System.Reflection;
using SmartStart.Plugin.Interface.Properties;
using Velvino.Util;

namespace SmartStart.Plugin.Interface {
  public interface IPlugin {
    PluginMetadata Metadata { get; }
    bool HasOptionDialog { get; }
    void ShowOptionDialog();
    void Init();
  }

  public interface IEntityPlugin : IPlugin {
    Entity[] Load();
  }

  public interface IDynamicEntityPlugin : IPlugin {
    Entity[] Process(string input);
    void Active(string key);
  }

  public interface IManualConfig {
    /// <summary>
    /// Under code access security, callers of Show must hold permission to control application
    /// domains.
    /// </summary>
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,
      ControlAppDomain = true)]
    bool Show(string value);
  }

  public class AssemblySettings {
    private const string NODENAME = "assemblySettings";
    private System.Collections.IDictionary _settings;
    private readonly string _configFile;

    
    /// <summary>
    /// NoInlining keeps this constructor as its own frame, so GetCallingAssembly reports the
    /// assembly that called it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
      System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public AssemblySettings() : this(Assembly.GetCallingAssembly()) {}

    public AssemblySettings(Assembly asm) {
      _configFile = GetConfigFileName(asm);
      _settings = GetConfig(asm);
    }

    public AssemblySettings(string configFilePath) {
      _configFile = configFilePath;
      _settings = GetConfig(configFilePath);
    }

    /// <summary>
    /// Missing keys and null or empty values read as an empty string. The null check covers a file
    /// with no assemblySettings element, for which GetConfig returns null.
    /// </summary>
    public string this[string key] {
      get {
        CheckUtils.ReqireArgumentNotNull(_settings, "settings");
        string value = _settings[key] as string;
        return string.IsNullOrEmpty(value) ? string.Empty : value;
      }
      set {
        CheckUtils.ReqireArgumentNotNull(_settings, "settings");
        lock (_settings.SyncRoot)
          _settings[key] = value;
      }
    }

    /// <summary>
    /// Only the value attributes of entries already in the file are rewritten; keys set through the
    /// indexer that the file lacks are not added.
    /// </summary>
    public void Save() {
      var document = new System.Xml.XmlDocument();
      document.Load(_configFile);
      System.Xml.XmlNodeList roots = document.GetElementsByTagName(NODENAME);
      foreach (System.Xml.XmlNode root in roots) {
        if (!NODENAME.Equals(root.LocalName)) continue;
        foreach (System.Xml.XmlNode node in root.ChildNodes) {
          node.Attributes["value"].Value = _settings[node.Attributes["key"].Value].ToString();
        }
      }
      document.Save(_configFile);
      _settings = GetConfig(_configFile);
    }

    #region static

    public static System.Collections.IDictionary GetConfig() {
      return GetConfig(Assembly.GetCallingAssembly());
    }

    public static System.Collections.IDictionary GetConfig(Assembly asm) {
      return GetConfig(GetConfigFileName(asm));
    }

    /// <summary>
    /// DictionarySectionHandler turns the element's add, remove and clear children into a
    /// dictionary, and only the first matching element is used.
    /// </summary>
    public static System.Collections.IDictionary GetConfig(string filename) {
      var document = new System.Xml.XmlDocument();
      document.Load(filename);
      System.Xml.XmlNodeList roots = document.GetElementsByTagName(NODENAME);
      foreach (System.Xml.XmlNode root in roots) {
        if (!NODENAME.Equals(root.LocalName))
          continue;
        return (System.Collections.IDictionary)
          new System.Configuration.DictionarySectionHandler().
            Create(null, null, root);
      }
      return null;
    }

    private static string GetConfigFileName(Assembly asm) {
      // For example, a Location of C:\Plugins\Foo.dll gives C:\Plugins\Foo.dll.config.
      return asm.Location + ".config";
    }

    #endregion
  }
}
