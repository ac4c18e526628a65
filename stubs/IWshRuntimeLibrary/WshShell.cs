// A stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which Mono lacks.
// It reads and writes .lnk (MS-SHLLINK Shell Link format) and .url (INI text) files itself.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        /// <summary>
        /// In this stub, any path not ending in .url gives a WshShortcut, unlike Windows Script
        /// Host, which raises an error unless the path ends in .lnk or .url.
        /// </summary>
        public object CreateShortcut(string path)
        {
            if (path.EndsWith(".url", StringComparison.OrdinalIgnoreCase))
            {
                return new WshURLShortcut(path);
            }
            return new WshShortcut(path);
        }
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        string FullName { get; }
        void Save();
    }

    public class WshShortcut : IWshShortcut
    {
        private static readonly Guid LinkClsid = new Guid("00021401-0000-0000-C000-000000000046");

        private const uint HasLinkTargetIDList = 0x1;
        private const uint HasLinkInfo = 0x2;
        private const uint HasName = 0x4;
        private const uint HasRelativePath = 0x8;
        private const uint HasWorkingDir = 0x10;
        private const uint HasArguments = 0x20;
        private const uint HasIconLocation = 0x40;
        private const uint IsUnicode = 0x80;

        private string targetPath = "", arguments = "", workingDirectory = "", description = "", iconLocation = "";

        public string TargetPath { get { return targetPath; } set { targetPath = value ?? ""; } }
        public string Arguments { get { return arguments; } set { arguments = value ?? ""; } }
        public string WorkingDirectory { get { return workingDirectory; } set { workingDirectory = value ?? ""; } }
        public string Description { get { return description; } set { description = value ?? ""; } }
        public string IconLocation { get { return iconLocation; } set { iconLocation = value ?? ""; } }
        public string FullName { get; private set; }

        internal WshShortcut(string path)
        {
            FullName = Path.GetFullPath(path);
            if (File.Exists(FullName))
            {
                Load(File.ReadAllBytes(FullName));
            }
        }

        private void Load(byte[] data)
        {
            using (var r = new BinaryReader(new MemoryStream(data)))
            {
                r.ReadBytes(0x14);                  // HeaderSize, LinkCLSID
                uint flags = r.ReadUInt32();
                r.ReadBytes(0x38 - 0x18);           // FileAttributes, times, FileSize
                int iconIndex = r.ReadInt32();
                r.BaseStream.Position = 0x4C;
                if ((flags & HasLinkTargetIDList) != 0)
                {
                    int idListSize = r.ReadUInt16();
                    r.BaseStream.Position += idListSize;
                }
                if ((flags & HasLinkInfo) != 0)
                {
                    int start = (int)r.BaseStream.Position;
                    int size = r.ReadInt32();
                    int headerSize = r.ReadInt32();
                    uint infoFlags = r.ReadUInt32();
                    r.ReadUInt32();                 // VolumeIDOffset
                    int basePathOffset = r.ReadInt32();
                    r.ReadUInt32();                 // CommonNetworkRelativeLinkOffset
                    int suffixOffset = r.ReadInt32();
                    string basePath = "";
                    if ((infoFlags & 0x1) != 0)     // VolumeIDAndLocalBasePath
                    {
                        basePath = headerSize >= 0x24 ? ReadUnicodeZ(data, start + r.ReadInt32()) : ReadAnsiZ(data, start + basePathOffset);
                    }
                    targetPath = basePath + (suffixOffset > 0 ? ReadAnsiZ(data, start + suffixOffset) : "");
                    r.BaseStream.Position = start + size;
                }

                bool unicode = (flags & IsUnicode) != 0;
                if ((flags & HasName) != 0) description = ReadCountedString(r, unicode);
                if ((flags & HasRelativePath) != 0) ReadCountedString(r, unicode);
                if ((flags & HasWorkingDir) != 0) workingDirectory = ReadCountedString(r, unicode);
                if ((flags & HasArguments) != 0) arguments = ReadCountedString(r, unicode);
                string iconPath = "";
                if ((flags & HasIconLocation) != 0) iconPath = ReadCountedString(r, unicode);
                iconLocation = iconPath + "," + iconIndex;
            }
        }

        private static string ReadCountedString(BinaryReader r, bool unicode)
        {
            int count = r.ReadUInt16();
            return unicode ? Encoding.Unicode.GetString(r.ReadBytes(count * 2)) : Encoding.Default.GetString(r.ReadBytes(count));
        }

        private static string ReadAnsiZ(byte[] data, int offset)
        {
            int end = offset;
            while (end < data.Length && data[end] != 0) end++;
            return Encoding.Default.GetString(data, offset, end - offset);
        }

        private static string ReadUnicodeZ(byte[] data, int offset)
        {
            int end = offset;
            while (end + 1 < data.Length && (data[end] != 0 || data[end + 1] != 0)) end += 2;
            return Encoding.Unicode.GetString(data, offset, end - offset);
        }

        public void Save()
        {
            string iconPath = iconLocation;
            int iconIndex = 0;
            int comma = iconLocation.LastIndexOf(',');
            if (comma >= 0)
            {
                iconPath = iconLocation.Substring(0, comma);
                int.TryParse(iconLocation.Substring(comma + 1), out iconIndex);
            }

            uint flags = HasLinkInfo | IsUnicode;
            if (description.Length > 0) flags |= HasName;
            if (workingDirectory.Length > 0) flags |= HasWorkingDir;
            if (arguments.Length > 0) flags |= HasArguments;
            if (iconPath.Length > 0) flags |= HasIconLocation;

            using (var w = new BinaryWriter(File.Create(FullName)))
            {
                // ShellLinkHeader
                w.Write(0x4C);
                w.Write(LinkClsid.ToByteArray());
                w.Write(flags);
                w.Write(0x80);                      // FILE_ATTRIBUTE_NORMAL
                w.Write(new byte[24]);              // creation, access, write times
                w.Write(0);                         // FileSize
                w.Write(iconIndex);
                w.Write(1);                         // SW_SHOWNORMAL
                w.Write(new byte[12]);              // HotKey, reserved

                // LinkInfo: header, VolumeID, LocalBasePath, empty CommonPathSuffix
                byte[] basePath = Encoding.Default.GetBytes(targetPath);
                int basePathOffset = 0x1C + 0x11;
                int suffixOffset = basePathOffset + basePath.Length + 1;
                w.Write(suffixOffset + 1);          // LinkInfoSize
                w.Write(0x1C);                      // LinkInfoHeaderSize
                w.Write(1);                         // VolumeIDAndLocalBasePath
                w.Write(0x1C);                      // VolumeIDOffset
                w.Write(basePathOffset);
                w.Write(0);                         // CommonNetworkRelativeLinkOffset
                w.Write(suffixOffset);
                w.Write(0x11);                      // VolumeIDSize
                w.Write(3);                         // DRIVE_FIXED
                w.Write(0);                         // DriveSerialNumber
                w.Write(0x10);                      // VolumeLabelOffset
                w.Write((byte)0);                   // empty label
                w.Write(basePath);
                w.Write((byte)0);
                w.Write((byte)0);                   // CommonPathSuffix

                // StringData
                if (description.Length > 0) WriteCountedString(w, description);
                if (workingDirectory.Length > 0) WriteCountedString(w, workingDirectory);
                if (arguments.Length > 0) WriteCountedString(w, arguments);
                if (iconPath.Length > 0) WriteCountedString(w, iconPath);

                w.Write(0);                         // TerminalBlock
            }
        }

        private static void WriteCountedString(BinaryWriter w, string s)
        {
            w.Write((ushort)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }
    }

    public class WshURLShortcut
    {
        private string targetPath = "";

        public string TargetPath { get { return targetPath; } set { targetPath = value ?? ""; } }
        public string FullName { get; private set; }

        internal WshURLShortcut(string path)
        {
            FullName = Path.GetFullPath(path);
            bool inSection = false;
            foreach (string raw in File.Exists(FullName) ? File.ReadAllLines(FullName, Encoding.Default) : new string[0])
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    inSection = line.Equals("[InternetShortcut]", StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && line.StartsWith("URL=", StringComparison.OrdinalIgnoreCase))
                {
                    targetPath = line.Substring(4);
                }
            }
        }

        public void Save()
        {
            File.WriteAllText(FullName, "[InternetShortcut]\r\nURL=" + targetPath + "\r\n", Encoding.Default);
        }
    }
}
