/*
 * Tests the SmartStart application. It covers EntitySourceHub searching a plugin index,
 * PagedListBox paging and selection, skins applied by SkinTypeName, Settings saved to
 * SmartStart.config, and feedback mail delivered to a local SMTP stub. xUnit builds a new instance
 * for each test, so TestEnvironment.EnsureEntryAssembly runs before every one. The index test
 * writes an index file under the plugins folder and registers its name in Settings.Plugins, which
 * the hub then reads. That shared Settings state is why these tests sit in one class.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SmartStart.Plugin.Interface;
using SmartStart.UI.Controls;
using SmartStart.UI.Theme;
using SmartStart.Util;
using Velvino.UI.WinForm;
using Xunit;

namespace SmartStart.Tests
{
    /// <summary>
    /// One class, so that the tests sharing SmartStart's static Settings run one after another.
    /// </summary>
    public class SmartStartTests
    {
        /// <summary>
        /// The plugins folder and SmartStart.config are both found under this directory.
        /// </summary>
        private static readonly string BinFolder = AppDomain.CurrentDomain.BaseDirectory;

        public SmartStartTests()
        {
            TestEnvironment.EnsureEntryAssembly();
        }

        private static string[] Names(DataView view)
        {
            // Reads the Name column in view order, so the assertions check sorting as well as
            // content.
            return view.Cast<DataRowView>().Select(row => row["Name"].ToString()).ToArray();
        }

        [Fact]
        public void ProcessOrdersIndexMatchesByPositionLengthAndPriority()
        {
            string folder = Path.Combine(BinFolder, "plugins", "TestIndex");
            Directory.CreateDirectory(folder);
            // Saved as plugins/TestIndex/TestIndex.ss. The folder, the file and the
            // Settings.Plugins entry all share one name.
            EntitySerializer.Serialize(new[]
            {
                new Entity { Name = "xnote", Priority = 0 },
                new Entity { Name = "notepad", Priority = 0 },
                new Entity { Name = "note", Priority = 2 },
                new Entity { Name = "Note", Priority = 1 },
                new Entity { Name = "other", Priority = 0 }
            }, Path.Combine(folder, "TestIndex.ss"));
            // Cleared so only this index is loaded.
            Settings.Plugins.Clear();
            Settings.Plugins.Add("TestIndex");

            var hub = new EntitySourceHub();
            DataView view = hub.Process("note");
            // The hub loads the index in the background and returns an empty view until it is
            // ready, so this polls for up to 5 s.
            for (int i = 0; i < 100 && view.Count == 0; i++)
            {
                Thread.Sleep(50);
                view = hub.Process("note");
            }

            // Matching ignores case; "other" has no match. Position comes first: xnote, matching
            // at 1, is last. Then length: notepad follows the two 4-letter names. Then priority,
            // lowest first: Note at 1 precedes note at 2.
            Assert.Equal(new[] { "Note", "note", "notepad", "xnote" }, Names(view));
            // A query typed while the index reloads sees the whole index.
            for (int i = 0; i < 300; i++)
            {
                // The index is reloaded 300 times, and every query made during a reload must still
                // find all four matches.
                hub.LoadEntity(false);
                Assert.Equal(4, hub.Process("note").Count);
            }
            // Parentheses around the text still match "notepad". A query of only symbols returns
            // null rather than an empty view.
            Assert.Equal(new[] { "notepad" }, Names(hub.Process("(pad)")));
            Assert.Null(hub.Process("%&()"));
        }

        [Fact]
        public void PagedListBoxPagesAndMovesTheSelection()
        {
            DataTable table = Entity.SetupDataTableStructure();
            // Five entities with a page size of 2 form the pages [a,b], [c,d] and [e].
            Entity.Append2DataTable("abcde".Select(c => new Entity { Name = c.ToString() }).ToArray(), ref table);
            var box = new PagedListBox();

            box.Reset(new DataView(table), 2);
            // Reset selects the first item.
            Assert.Equal("a", box.GetSelectedEntity().Name);
            box.MoveKey(Keys.Down);
            box.MoveKey(Keys.Down);
            // From a, the first Down reaches b and the second stays there, at the end of the page.
            Assert.Equal("b", box.GetSelectedEntity().Name);
            box.MoveKey(Keys.Right);
            box.MoveKey(Keys.Right);
            box.MoveKey(Keys.Right);
            // Three Rights pass page 2 and stop at the last page, which holds only e.
            Assert.Equal(new object[] { "e" }, box.Items.Cast<Entity>().Select(e => e.Name).ToArray());
            box.MoveKey(Keys.Left);
            box.MoveKey(Keys.Up);
            // Left returns to the page [c,d], and after Up the selection is c.
            Assert.Equal("c", box.GetSelectedEntity().Name);

            box.ClearSelected();
            // No selection gives Entity.Empty, not null.
            Assert.Equal(Entity.Empty, box.GetSelectedEntity());
            // A null view leaves the box empty.
            box.Reset(null, 2);
            Assert.Empty(box.Items);
        }

        [Fact]
        public void SkinLoadFailsWhenMissingAndAppliesByTypeName()
        {
            // An unknown skin name throws SkinException.
            Assert.Throws<SkinException>(() => SkinManager.Load("NoSuchSkin"));

            using (var form = new Form())
            using (Skin skin = SkinManager.Load("Default"))
            {
                var panel = new CorneredPanel { SkinTypeName = "InputBarTheme" };
                var list = new PagedListBox { SkinTypeName = "PagedListBoxTheme" };
                var plain = new CorneredPanel();
                panel.Controls.Add(list);
                form.Controls.Add(panel);
                form.Controls.Add(plain);

                // Apply reaches nested controls: the list inside the panel is themed through its
                // own SkinTypeName.
                skin.Apply(form);

                Assert.Equal(Color.SteelBlue, panel.HighColor);
                Assert.Equal(Color.AliceBlue, list.BackColor);
                // A control with no SkinTypeName ends up Black.
                Assert.Equal(Color.Black, plain.HighColor);

                // A background picture in an indexed format, as a GIF has, is stretched and painted.
                var gif = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                plain.Size = new Size(40, 20);
                plain.BackgroundImage = gif;
                using (var shot = new Bitmap(40, 20))
                {
                    plain.DrawToBitmap(shot, new Rectangle(0, 0, 40, 20));
                    // (30,10) lies far outside the 2×2 source, so it carries the picture's colour
                    // only if the picture was stretched over the panel.
                    Assert.Equal(gif.GetPixel(1, 1).ToArgb(), shot.GetPixel(30, 10).ToArgb());
                }
            }
        }

        [Fact]
        public void SettingsAreSavedBackToSmartStartConfig()
        {
            string file = Path.Combine(BinFolder, "SmartStart.config");
            // The count is kept so it can be restored afterwards.
            int count = Settings.ShowResultCount;
            Settings.ShowResultCount = count + 1;
            Settings.LastWindowPos = new Point(120, -5);
            Settings.Plugins.Add("Extra");
            Settings.Save();

            var saved = new AssemblySettings(file);
            Assert.Equal((count + 1).ToString(), saved["ShowResultCount"]);
            // A point is saved as "x,y", and negative coordinates are kept.
            Assert.Equal("120,-5", saved["LastWindowPos"]);
            // The leading comma lets the check pass whether Extra is the only item or the last
            // one.
            Assert.EndsWith(",Extra", "," + saved["Plugins"]);
            // Removes Extra, restores the count and saves again, so later tests see the original
            // settings.
            Settings.Plugins.Remove("Extra");
            Settings.ShowResultCount = count;
            Settings.Save();
        }

        [Fact]
        public void FeedbackArrivesAtTheSmtpServer()
        {
            string mail = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The stub script is two levels above the bin folder. It takes a port and a folder for
            // received mail, and python3 must be on the PATH.
            string script = Path.GetFullPath(Path.Combine(BinFolder, "..", "..", "stubs", "smtp", "smtp_server.py"));
            using (Process server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" 2526 \"{1}\"", script, mail)) { UseShellExecute = false }))
            {
                try
                {
                    // Waits up to 5 s for the stub to accept connections before sending.
                    for (int i = 0; i < 100 && !Listening(2526); i++)
                    {
                        Thread.Sleep(50);
                    }
                    MailUtils.Send(MailSubjectType.Feedback, "Nice launcher");

                    // The first message received is expected as 0.eml in the mail folder.
                    string message = File.ReadAllText(Path.Combine(mail, "0.eml"));
                    Assert.Contains("Subject: SmartStart Feedback", message);
                    Assert.Contains("Nice launcher", message);
                }
                finally
                {
                    // Killed in finally, so the stub never outlives a failed assertion.
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// True when a TCP connect to the port succeeds. The connection is closed at once.
        /// </summary>
        private static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("localhost", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
