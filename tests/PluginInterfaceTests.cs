/*
 * Tests the plugin interface library. It covers how Entity.CreateFromString sorts a string into
 * folder, web, file and command entities, and how StartProcessUtils launches a target and reports
 * failure. It also round-trips entities through EntitySerializer's instance and static forms, and
 * saves and rereads AssemblySettings. Finally it checks that PluginManager keeps its loaded
 * plugins in a separate list per plugin interface type. Each test works in its own temp file or
 * folder. The launch test needs a POSIX shell and chmod.
 */
using System;
using System.IO;
using SmartStart.Plugin.Interface;
using SmartStart.Plugin.TodoList;
using Velvino.Plugin;
using Xunit;

namespace SmartStart.Tests
{
    public class PluginInterfaceTests
    {
        [Fact]
        public void CreateFromStringSortsInputIntoKinds()
        {
            string folder = Path.GetTempPath();
            string file = typeof(PluginInterfaceTests).Assembly.Location;

            // A folder path becomes an explorer entity with the folder as its arguments.
            Entity explorer = Entity.CreateFromString("f", folder);
            Assert.Equal(StartProcessUtils.ExplorerPath, explorer.TargetPath);
            Assert.Equal(folder, explorer.Arguments);

            // A URL becomes a browser entity with the URL as its arguments.
            Entity web = Entity.CreateFromString("w", "http://localhost/page");
            Assert.Equal(StartProcessUtils.IEPath, web.TargetPath);
            Assert.Equal("http://localhost/page", web.Arguments);

            // An existing file followed by more text is split at the file path. The rest, "-x",
            // becomes the arguments and the priority is Normal.
            Entity start = Entity.CreateFromString("e", file + " -x");
            Assert.Equal(file, start.TargetPath);
            Assert.Equal("-x", start.Arguments);
            Assert.Equal((int)EntityPriority.Normal, start.Priority);

            // Text that is not a folder, URL or existing file stays whole as the target, with High
            // priority.
            Entity cmd = Entity.CreateFromString("c", "ping 127.0.0.1");
            Assert.Equal("ping 127.0.0.1", cmd.TargetPath);
            Assert.Equal((int)EntityPriority.High, cmd.Priority);
        }

        [Fact]
        public void StartRunsAFileWithItsArgumentsAndWrapsAFailure()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string script = Path.Combine(folder, "echo.sh");
            // The script writes its own arguments into "<script>.out", using $0 for its own path.
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > \"$0.out\"\n");
            // Waits for chmod to finish so the script is executable before it is started.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();

            // The single-string overload splits the path from the arguments, so the script
            // receives "hello there".
            StartProcessUtils.Start(script + " hello there");
            // Start does not wait for the process, so this polls for up to 100 × 50 ms for the
            // output file.
            for (int i = 0; i < 100 && !File.Exists(script + ".out"); i++)
                System.Threading.Thread.Sleep(50);
            // The output file can exist before echo has finished writing to it.
            System.Threading.Thread.Sleep(100);
            Assert.Equal("hello there", File.ReadAllText(script + ".out").Trim());

            // A failed launch surfaces as ApplicationException, with the program name in its
            // message.
            var e = Assert.Throws<ApplicationException>(() => StartProcessUtils.Start("no-such-program", string.Empty));
            Assert.Contains("no-such-program", e.Message);
        }

        [Fact]
        public void EntitySerializerReadsBackBothForms()
        {
            string file = Path.GetTempFileName();
            // The second entity keeps its default values. Assert.Equal compares the arrays entity
            // by entity, so the check relies on Entity's equality.
            var entities = new[] { new Entity { Name = "a", TargetPath = "t", Priority = 2 }, new Entity { Name = "b" } };

            new EntitySerializer(file).Serialize(entities);
            Assert.Equal(entities, EntitySerializer.Deserialize(file));

            // The static form overwrites the file, so only the single entity reads back.
            EntitySerializer.Serialize(new[] { entities[1] }, file);
            Assert.Equal(new[] { entities[1] }, new EntitySerializer(file).Deserialize());

            File.Delete(file);
            // A missing file reads as an empty array rather than throwing.
            Assert.Empty(EntitySerializer.Deserialize(file));
        }

        [Fact]
        public void AssemblySettingsSavesExistingKeys()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<configuration><assemblySettings><add key=\"Skin\" value=\"Blue\"/></assemblySettings></configuration>");

            var settings = new AssemblySettings(file);
            Assert.Equal("Blue", settings["Skin"]);
            // A key absent from the file reads as an empty string.
            Assert.Equal(string.Empty, settings["Missing"]);
            settings["Skin"] = "Red";
            settings.Save();

            // A fresh instance rereads the file, proving Save wrote it.
            Assert.Equal("Red", new AssemblySettings(file)["Skin"]);
        }

        [Fact]
        public void PluginManagerLoadsFindsAndUnloadsAPluginFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.Copy(typeof(TodoListPlugin).Assembly.Location, Path.Combine(folder, "SmartStart.Plugin.TodoList.dll"));
            // A file that is not an assembly but has ".dll" in its name. Single below shows it
            // adds no plugin.
            File.WriteAllText(Path.Combine(folder, "readme.dll.txt"), "not a plugin");

            PluginManager.LoadFromFolders<IDynamicEntityPlugin>(new[] { folder }, "*.dll", false, false, false);
            // An assembly loaded for another plugin type stays out of this type's lists.
            PluginManager.LoadFromFile<IManualConfig>(typeof(SmartStart.Plugin.Mappings.ManualConfig).Assembly.Location);
            var plugins = PluginManager.GetPlugins<IDynamicEntityPlugin>(false);
            Assert.Single(plugins);
            Assert.NotEmpty(plugins[0].Process("ToDo"));
            Assert.NotNull(PluginManager.FindAssembly<IDynamicEntityPlugin>("SmartStart.Plugin.TodoList"));

            // Unloading one interface type empties only that type's list; the IManualConfig plugin
            // remains until it is unloaded too.
            PluginManager.UnloadAll<IDynamicEntityPlugin>();
            Assert.Empty(PluginManager.GetPlugins<IDynamicEntityPlugin>(false));
            Assert.Single(PluginManager.GetPlugins<IManualConfig>(false));
            PluginManager.UnloadAll<IManualConfig>();
        }
    }
}
