/*
 * Describes one launchable item (display name, target program, arguments, icon source, priority
 * and a shift value) and converts it to and from DataTable rows. CreateFromString looks at a typed
 * string and picks a folder, URL, file or command form, and each form fills the fields
 * differently. The URL form also hands a favicon download to DownloadManager, saving it into the
 * shared IconPath folder. SetupDataTableStructure builds a table whose first six columns line up
 * with ToObjectArray, so Append2DataTable and the row readers depend on that shared order and
 * those column names. GetIcon later turns IconLocation back into a small icon.
 */
using System;
using System.Data;
using System.IO;
using SmartStart.Plugin.Interface.Properties;
using Velvino.Util;

namespace SmartStart.Plugin.Interface {
  [Serializable]
  public struct Entity {
    public string Name;
    public string TargetPath;
    public string IconLocation;
    public string Arguments;
    public int Priority;
    public string ShiftValue;
    /// <summary>
    /// Default value with null strings and Priority 0, returned by the row readers when the row is
    /// null.
    /// </summary>
    public static readonly Entity Empty = new Entity();
    public static readonly Entity[] EmptyArray = new Entity[] {};
    /// <summary>
    /// Folder under the user's Personal (documents) folder where downloaded favicons are saved as
    /// &lt;host&gt;.ico.
    /// </summary>
    public static readonly string IconPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"My SmartStart Icons");

    /// <summary>
    /// Rows are added by position, so the columns Name through Shift must follow the order of
    /// ToObjectArray. Index defaults to 0, and the table computes NameLength from LEN(Name), so
    /// callers supply neither.
    /// </summary>
    public static DataTable SetupDataTableStructure() {
      DataTable dt = new DataTable();
      Type type = typeof (string);
      dt.Columns.Add("Name", type);
      dt.Columns.Add("TargetPath", type);
      dt.Columns.Add("IconLocation", type);
      dt.Columns.Add("Arguments", type);
      dt.Columns.Add("Priority", typeof (int));
      dt.Columns.Add("Shift", type);
      dt.Columns.Add("Index", typeof (int)).DefaultValue = 0;
      dt.Columns.Add("NameLength", typeof (int)).Expression = "LEN(Name)";
      return dt;
    }

    /// <summary>
    /// Each row takes the six values from ToObjectArray in column order, and the table fills Index
    /// and NameLength itself.
    /// </summary>
    public static void Append2DataTable(Entity[] entities, ref DataTable dt) {
      foreach (Entity entity in entities)
        dt.Rows.Add(entity.ToObjectArray());
    }

    public object[] ToObjectArray() {
      return new object[] {Name, TargetPath, IconLocation, Arguments, Priority, ShiftValue};
    }

    public System.Drawing.Icon GetIcon() {
      System.Drawing.Icon icon = null;
      // IconLocation is either a path taken whole or 'path,index'. For example, 'shell32.dll,3'
      // gives the icon at index 3 of shell32.dll, and an empty path before the comma means
      // TargetPath is read at that index.
      string[] parts = StringUtils.Split(IconLocation, ",", true, false);
      if (parts.Length == 1) {
        icon = IconHandler.IconFromDirectory(IconLocation, IconSize.Small);
      }
      else {
        int index;
        // Any other shape, such as three parts or an index that is not a number, leaves icon null.
        if (parts.Length == 2 &&int.TryParse(parts[1], out index)) {
          if (string.IsNullOrEmpty(parts[0]))
            icon = IconHandler.IconFromFile(TargetPath, IconSize.Small, index);
          else {
            icon = IconHandler.IconFromFile(parts[0], IconSize.Small, index);
          }
        }
      }
      // Falls back to the bundled Unknown icon whenever no icon was found.
      return icon ?? Resource.Unknown;
    }

    /// <summary>
    /// Null string cells become empty text through DBNull.ToString, but Priority is unboxed
    /// directly, so that cell must hold an int.
    /// </summary>
    public static Entity CreateFromDataRowView(DataRowView row) {
      if (row == null)
        return Empty;

      return new Entity {
        Name = row["Name"].ToString(),
        TargetPath = row["TargetPath"].ToString(),
        Arguments = row["Arguments"].ToString(),
        IconLocation = row["IconLocation"].ToString(),
        Priority = (int)row["Priority"],
        ShiftValue = row["Shift"].ToString()
      };
    }

    /// <summary>
    /// Same mapping as CreateFromDataRowView, but it reads a DataRow instead of a view row.
    /// </summary>
    public static Entity CreateFromDataRow(DataRow row) {
      if (row == null)
        return Empty;

      return new Entity {
        Name = row["Name"].ToString(),
        TargetPath = row["TargetPath"].ToString(),
        Arguments = row["Arguments"].ToString(),
        IconLocation = row["IconLocation"].ToString(),
        Priority = (int)row["Priority"],
        ShiftValue = row["Shift"].ToString()
      };
    }

    /// <summary>
    /// Order matters: folders, drives and network paths are checked before URLs and files, and
    /// anything unmatched becomes a command entity.
    /// </summary>
    public static Entity CreateFromString(string name, string str) {
      if (StartProcessUtils.CanStartExplorer(str))
        return CreateExplorerEntity(name, str);

      if (StartProcessUtils.CanStartIExplore(str))
        return CreateIExploreEntity(name, str);

      if (StartProcessUtils.CanStartFile(str)) {
        return CreateFileEntity(name, str);
      }

      return CreateCmdEntity(name, str);
    }

    /// <summary>
    /// The input string also serves as the display name.
    /// </summary>
    public static Entity Parse(string str) {
      return CreateFromString(str, str);
    }

    public static Entity CreateIExploreEntity(string name, string url) {
      // The icon file is named after the URL's host, so all URLs on the same host share one icon
      // file.
      string filename = Path.Combine(IconPath, NetUtils.GetHostName(url) + ".ico");
      DownloadManager.Manage(NetUtils.GetAuthority(url) + @"/favicon.ico", filename);
      // Priority is left at 0, which equals EntityPriority.High.
      return new Entity {
        Name = name,
        TargetPath = StartProcessUtils.IEPath,
        Arguments = url,
        IconLocation = filename,
        ShiftValue = url
      };
    }

    public static Entity CreateIExploreEntity(string name, string url, string icon) {
      return new Entity {
        Name = name,
        TargetPath = StartProcessUtils.IEPath,
        Arguments = url,
        IconLocation = GetIconLocation(icon),
        ShiftValue = url
      };
    }

    public static Entity CreateExplorerEntity(string name, string path) {
      // ShiftValue always ends in a backslash, so 'C:\Temp' becomes 'C:\Temp\'. Priority stays 0,
      // the High value.
      return new Entity {
        Name = name,
        TargetPath = StartProcessUtils.ExplorerPath,
        Arguments = path,
        IconLocation = path,
        ShiftValue = path.EndsWith(@"\") ? path : path + @"\"
      };
    }

    /// <summary>
    /// An empty icon falls back to Internet Explorer's path, and an existing file is used as is. A
    /// valid URL is downloaded into IconPath as &lt;host&gt;.ico; anything else yields an empty
    /// string.
    /// </summary>
    public static string GetIconLocation(string icon) {
      if (string.IsNullOrEmpty(icon))
        return StartProcessUtils.IEPath;
      if (File.Exists(icon))
        return icon;
      if (NetUtils.IsValidUrl(icon)) {
        string filename = Path.Combine(IconPath, NetUtils.GetHostName(icon) + ".ico");
        DownloadManager.Manage(icon, filename);
        return filename;
      }
      return string.Empty;
    }

    public static Entity CreateFileEntity(string name, string str) {
      string[] pair = PathUtils.GetFilenameArgumentPair(str);
      // pair[0] is the file and pair[1] its arguments; the file also serves as the icon source.
      return CreateFileEntity(name, pair[0], pair[1], pair[0]);
    }

    public static Entity CreateFileEntity(string name, string target, string arguments, string icon) {
      return new Entity {
        Name = name,
        TargetPath = target,
        Arguments = arguments,
        IconLocation = icon,
        Priority = (int) EntityPriority.Normal,
        ShiftValue = target
      };
    }

    /// <summary>
    /// For example, 'Foo' gives 'Foo.ss'.
    /// </summary>
    public static string GetEntityIndexFileName(string name) {
      return name + ".ss";
    }

    /// <summary>
    /// The text ends with a newline character.
    /// </summary>
    public override string ToString() {
      return string.Format("Entity: Name:{0}; TargetPath:{1}; IconLocation:{2}; Arguments:{3}; Priority:{4}; ShiftValue:{5}\n",
        Name, TargetPath, IconLocation, Arguments, Priority, ShiftValue);
    }

    /// <summary>
    /// Runs the whole string as the target with no arguments, at High priority, and uses cmd.exe's
    /// icon.
    /// </summary>
    private static Entity CreateCmdEntity(string name, string str) {
      return new Entity() {
        Name = name,
        Priority = (int) EntityPriority.High,
        IconLocation = StartProcessUtils.CMDPath,
        TargetPath = str,
        Arguments = string.Empty,
        ShiftValue = str
      };
    }
  }
}
