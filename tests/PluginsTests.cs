using System;
using System.IO;
using System.Linq;
using IWshRuntimeLibrary;
using SmartStart.Plugin.FileSystemBrowserPlugin;
using SmartStart.Plugin.Interface;
using SmartStart.Plugin.Shortcut;
using SmartStart.Plugin.TodoList;
using Xunit;

namespace SmartStart.Tests
{
    public class PluginsTests
    {
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ShortcutInitIndexesLaunchableShortcutsOfRegisteredFolders()
        {
            string folder = NewFolder();
            // The program lives in a second folder, so only its shortcut sits in the scanned
            // folder. An empty file is enough for its target to exist.
            string program = Path.Combine(NewFolder(), "prog.exe");
            System.IO.File.WriteAllText(program, "");
            var shell = new WshShell();
            var lnk = (WshShortcut)shell.CreateShortcut(Path.Combine(folder, "Prog.lnk"));
            lnk.TargetPath = program;
            lnk.Save();
            // This shortcut points at a file that is never created.
            lnk = (WshShortcut)shell.CreateShortcut(Path.Combine(folder, "Gone.lnk"));
            lnk.TargetPath = Path.Combine(folder, "gone.exe");
            lnk.Save();
            // An internet shortcut. Its URL is expected back as the entity's arguments.
            var url = (WshURLShortcut)shell.CreateShortcut(Path.Combine(folder, "Site.url"));
            url.TargetPath = "http://localhost/page";
            url.Save();
            // The plugin reads <its dll>.config next to the dll it runs from.
            System.IO.File.WriteAllText(typeof(ShortcutPlugin).Assembly.Location + ".config",
                "<configuration><assemblySettings><add key=\"IncludeDesktop\" value=\"False\"/>" +
                "<add key=\"IncludeIEFavorites\" value=\"False\"/><add key=\"IncludeQuickLaunch\" value=\"False\"/>" +
                "<add key=\"IncludeStartMenu\" value=\"False\"/><add key=\"Extensions\" value=\".exe,.bat\"/>" +
                "<add key=\"SortcutFolders\" value=\"" + folder + "\"/></assemblySettings></configuration>");

            // The config turns off the desktop, favorites, quick launch and start menu sources, so
            // only the temp folder is scanned.
            var plugin = new ShortcutPlugin();
            plugin.Init();
            Entity[] entities = plugin.Load();

            // "Gone" is left out because its target does not exist. Prog and Site remain, in this
            // order.
            Assert.Equal(new[] { "Prog", "Site" }, Array.ConvertAll(entities, e => e.Name));
            Assert.Equal(program, entities[0].TargetPath);
            Assert.Equal("http://localhost/page", entities[1].Arguments);
        }

        [Fact]
        public void FileSystemBrowserListsMatchesUnderATypedFolder()
        {
            string folder = NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "apps"));
            System.IO.File.WriteAllText(Path.Combine(folder, "map.txt"), "");
            System.IO.File.WriteAllText(Path.Combine(folder, "other.txt"), "");
            var plugin = new FileSystemBrowserPlugin();
            plugin.Init();

            // The text after the last backslash filters the folder: "ap" matches "apps" and
            // "map.txt" but not "other.txt", and the folder comes before the file.
            Entity[] entities = plugin.Process(folder + "\\ap");
            Assert.Equal(new[] { "apps", "map.txt" }, entities.Take(2).Select(e => e.Name));
            // Logical drive roots are also among the results, after the matches.
            Assert.Contains(entities, e => e.Arguments == Directory.GetLogicalDrives()[0]);
            // A bare name with no folder part yields nothing.
            Assert.Empty(plugin.Process("apps"));
        }

        [Fact]
        public void TodoListAnswersItsKeywordOnly()
        {
            var plugin = new TodoListPlugin();
            Assert.NotEmpty(plugin.Process("todo"));
            // Only the exact keyword is answered; any added words or empty input return nothing.
            Assert.Empty(plugin.Process("todo list"));
            Assert.Empty(plugin.Process(""));
        }
    }
}
