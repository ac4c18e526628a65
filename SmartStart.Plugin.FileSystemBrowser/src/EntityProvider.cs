/*
 * Builds arrays of suggestion entities from three sources: the entries of a folder whose names
 * contain a filter, the machine's logical drives, and an index file read back through
 * EntitySerializer. A missing folder or index file, a filter the file system rejects, or a folder
 * that may not be read gives Entity.EmptyArray rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SmartStart.Plugin.Interface;

namespace SmartStart.Plugin.FileSystemBrowserPlugin
{
    internal static class EntityProvider
    {
        public static Entity[] FromFolder(string folder, string nameFilter)
        {
            // A missing folder returns the shared empty array before any enumeration starts.
            if (!Directory.Exists(folder)) return Entity.EmptyArray;

            var entities = new List<Entity>();
            var di = new DirectoryInfo(folder);

            // A filter the file system refuses, or a folder that may not be read, also yields no
            // suggestions.
            try
            {
                // Subfolders are added before files, so they come first in the result.
                foreach (var folderName in di.GetDirectories(GetFilter(nameFilter)))
                {
                    entities.Add(Entity.CreateExplorerEntity(folderName.Name, folderName.FullName));
                }

                foreach (var fileName in di.GetFiles(GetFilter(nameFilter)))
                {
                    entities.Add(Entity.CreateFileEntity(fileName.Name, fileName.FullName));
                }
            }
            catch (ArgumentException)
            {
                return Entity.EmptyArray;
            }
            catch (UnauthorizedAccessException)
            {
                return Entity.EmptyArray;
            }

            return entities.ToArray();
        }

        public static Entity[] FromLogicalDrives()
        {
            var entities = new List<Entity>(10);

            foreach (var drive in Directory.GetLogicalDrives())
            {
                // The display name is the drive's first character, so "C:\" is shown as "C", while
                // the full root string is kept as the target.
                entities.Add(Entity.CreateExplorerEntity(drive[0].ToString(), drive));
            }

            return entities.ToArray();
        }

        public static Entity[] FromIndexFile(string filename)
        {
            if (File.Exists(filename))
                return new EntitySerializer(filename).Deserialize();

            return Entity.EmptyArray;
       }

        private static string GetFilter(string nameFilter)
        {
            // Wildcards on both sides let the filter match anywhere in a name: "doc" becomes
            // "*doc*", and an empty filter becomes "**".
            return string.Format("*{0}*", nameFilter);
        }
    }
}
