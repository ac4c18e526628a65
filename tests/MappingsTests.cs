/*
 * Exercises the mappings plugin, its list control and its manual-config dialog, each against the
 * settings file beside the plugin assembly. Every test rewrites that file first, then checks
 * either the entities the plugin builds or the comma-separated "name=target" list that gets saved.
 * The dialog tests queue a timer callback before making the blocking call that opens a modal form.
 * The WinForms message loop then runs that callback while the call waits, and the callback answers
 * or closes the form. Answer or CloseMessage must therefore be called before the action that shows
 * the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SmartStart.Plugin.Interface;
using SmartStart.Plugin.Mappings;
using Xunit;

namespace SmartStart.Tests
{
    // One class, so its tests never run at once: they share the plugin's settings file.
    public class MappingsTests
    {
        /// <summary>
        /// The dll path plus ".config". Every test here that writes mappings overwrites this same
        /// file.
        /// </summary>
        static readonly string ConfigFile = typeof(MappingPlugin).Assembly.Location + ".config";

        static void WriteMappings(string mappings)
        {
            // The mappings text is pasted unescaped into an XML attribute, so it must not contain
            // quotes or ampersands.
            File.WriteAllText(ConfigFile, "<configuration><assemblySettings><add key=\"Mappings\" value=\"" + mappings + "\"/></assemblySettings></configuration>");
        }

        [Fact]
        public void InitIndexesEachMappingByKind()
        {
            string folder = Path.GetTempPath();
            // One folder mapping and one command mapping, so both kinds are indexed from a single
            // settings value.
            WriteMappings("docs=" + folder + ",up=ping 127.0.0.1");
            var plugin = new MappingPlugin();
            // Removes the index file saved beside the config, so the first Load comes back empty
            // and only Init can produce the two entities.
            File.Delete(Path.Combine(Path.GetDirectoryName(ConfigFile), "SmartStart.Plugin.Mappings.ss"));
            Assert.Empty(plugin.Load());

            plugin.Init();
            Entity[] entities = plugin.Load();

            Assert.Equal(2, entities.Length);
            Assert.Equal("docs", entities[0].Name);
            Assert.Equal(StartProcessUtils.ExplorerPath, entities[0].TargetPath);
            Assert.Equal(folder, entities[0].Arguments);
            Assert.Equal("up", entities[1].Name);
            Assert.Equal("ping 127.0.0.1", entities[1].TargetPath);
            // Every mapped entity gets priority 0, whatever its kind.
            Assert.All(entities, e => Assert.Equal(0, e.Priority));
        }

        [Fact]
        public void SelectorWritesBackWhatItLoadedWithANameOnce()
        {
            using (var selector = new MappingSelector())
            {
                // Before anything is loaded the list writes back as an empty string.
                Assert.Equal(string.Empty, selector.GetCommaSplitMappings());
                selector.LoadMappings("a=/x,b=ping 1,a=/y");
                // The name "a" appears twice. It keeps its first position but takes the later
                // target: "a=/x", "b=…", "a=/y" becomes "a=/y,b=ping 1".
                Assert.Equal("a=/y,b=ping 1", selector.GetCommaSplitMappings());
            }
        }

        [Fact]
        public void EditingToAnotherRowsNameKeepsBothRows()
        {
            using (var form = new Form())
            using (var selector = new MappingSelector())
            {
                // Hosted on a shown form so the list view and buttons have window handles when the
                // test selects and clicks.
                form.Controls.Add(selector);
                form.Show();
                selector.LoadMappings("a=/x,b=/y");
                ((ListView)selector.Controls.Find("listViewMappings", true)[0]).Items[1].Selected = true;

                // Renames row "b" to "a", a name already held by the first row, and confirms with
                // OK. CloseMessage then dismisses the message box that follows.
                Answer("a", true);
                CloseMessage();
                ((Button)selector.Controls["btnModifyMapping"]).PerformClick();
                // The rename is refused, and both rows keep their original names and targets.
                Assert.Equal("a=/x,b=/y", selector.GetCommaSplitMappings());
            }
        }

        // Closes the next message box as a person would.
        static void CloseMessage()
        {
            // Polls every 100 ms on the UI thread. The ticks keep firing while a modal loop runs.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Skips the non-modal host form and any MappingForm, which Answer handles, so
                    // only the message box is closed.
                    if (!form.Modal || form is MappingForm)
                        continue;
                    // Disposing the timer stops further ticks, so each call closes exactly one
                    // form.
                    timer.Dispose();
                    form.Close();
                    return;
                }
            };
            timer.Start();
        }

        // Answers the next MappingForm as a person would: a name, then OK or Cancel.
        static void Answer(string name, bool ok)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    var f = form as MappingForm;
                    if (f == null)
                        continue;
                    timer.Dispose();
                    // Keeps the form's current target, element 1 of GetMapping, and replaces only
                    // the name.
                    f.LoadMapping(new[] { name, f.GetMapping()[1] });
                    ((Button)(ok ? f.AcceptButton : f.CancelButton)).PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        [Fact]
        public void ManualConfigAddsTheMappingOnlyOnOk()
        {
            // Starts from an empty list so the saved value can be compared exactly.
            WriteMappings("");
            IManualConfig config = new ManualConfig();

            Answer("no", false);
            // Cancel makes Show return false and leaves the saved value empty.
            Assert.False(config.Show("/some/file"));
            Assert.Equal(string.Empty, new AssemblySettings(ConfigFile)["Mappings"]);

            Answer("file", true);
            Assert.True(config.Show("/some/file"));
            Answer("tmp", true);
            Assert.True(config.Show("/tmp"));
            // Each accepted dialog appends its name and path in order, joined by commas.
            Assert.Equal("file=/some/file,tmp=/tmp", new AssemblySettings(ConfigFile)["Mappings"]);
        }
    }
}
