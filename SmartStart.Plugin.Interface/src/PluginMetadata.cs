/*
 * Exposes a plugin assembly's name, description, version and author, read from its assembly
 * attributes. Deriving from MarshalByRefObject lets it be passed by reference across application
 * domains.
 */
using System;
using System.IO;
using System.Reflection;
using SmartStart.Plugin.Interface.Properties;
using Velvino.Util;

namespace SmartStart.Plugin.Interface {
  public class PluginMetadata : MarshalByRefObject {
    private readonly Assembly _asm;

    public PluginMetadata(Assembly asm) {
      _asm = asm;
    }

    public string Name {
      get {
        var attr = _asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
        if (attr.Length > 0) {
          var title = ((AssemblyTitleAttribute) attr[0]).Title;
          if (title != string.Empty)
            return title;
        }
        return Path.GetFileNameWithoutExtension(_asm.CodeBase);
      }
    }

    public string Description {
      get {
        var attr = _asm.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
        return attr.Length == 0 ? string.Empty : ((AssemblyDescriptionAttribute) attr[0]).Description;
      }
    }

    public string Version {
      get {
        return _asm.GetName().Version.ToString();
      }
    }

    public string Author {
      get {
        var attr = _asm.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
        return attr.Length == 0 ? string.Empty : ((AssemblyCopyrightAttribute) attr[0]).Copyright;
      }
    }

    public override string ToString() {
      return Name;
    }
  }
}
