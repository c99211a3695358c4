/*
 * Tests that settings outlast the form. Program.Main and Settings.xml reopen the last comic at its
 * page. Also covered: recent files, bookmarks, loading and saving in Preferences, Preferences
 * refusing to close when nothing leaves fullscreen, file association keys in the registry, and
 * first-start defaults. Settings is static shared state, so each test begins with FreshStart,
 * whose folder holds Settings.xml.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static ComicReader.Tests.Helpers;

namespace ComicReader.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void RestartReopensTheLastComicAtItsPage()
        {
            string home = FreshStart();
            string dir = ThreePages(home, "saga");
            // Main runs its own message loop and does not return until its form closes. A Windows
            // Forms timer ticks on that loop, waits for the form's loaded flag, turns two pages
            // and closes the form, which lets Main return.
            Timer timer = new Timer();
            timer.Tick += delegate
            {
                Form1 running = Application.OpenForms.OfType<Form1>().FirstOrDefault();
                if (running == null || !Get<bool>(running, "loaded"))
                    return;
                timer.Stop();
                Call(running, "nextPage");
                Call(running, "nextPage");
                running.Close();
            };
            timer.Start();
            // Main is private and static. The string array is wrapped in an object array so it
            // arrives as Main's single argument.
            typeof(Form1).Assembly.GetType("ComicReader.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { dir } });
            // Reloads what closing saved. A form then started with no path must reopen saga at
            // page 3.
            XmlUtilities.LoadSettings(Path.Combine(home, "Settings.xml"));
            using (Form1 form = Start())
            {
                Assert.Equal("3/3 saga", form.Text);
                Assert.Equal(Color.Blue.ToArgb(), PageColor().ToArgb());
            }
        }

        [Fact]
        public void RecentMenuReopensAComicAtItsPage()
        {
            string home = FreshStart();
            string first = ThreePages(home, "first");
            string second = ThreePages(home, "second");
            using (Form1 form = Start(first))
            {
                Call(form, "nextPage");
                // Loading a second comic puts it at the top of the recent list. The first comic
                // stays below it with the page it was left at, 2.
                Call(form, "load", second);
                MenuItem recent = Get<MenuItem>(form, "menuRecent");
                Assert.Equal(new[] { "second?1", "first?2" }, recent.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                recent.MenuItems[1].PerformClick();
                Assert.Equal("2/3 first", form.Text);
            }
        }

        [Fact]
        public void ComicOpensAtItsOwnRecentPageAndNotAtOneWhosePathItBegins()
        {
            string home = FreshStart();
            string ch1 = ThreePages(home, "ch1");
            // ch10's path begins with ch1's, and a recent entry for ch10 at page 2 must not make
            // ch1 open at page 2.
            Settings.AddRecentFile(ThreePages(home, "ch10"), 2);
            using (Form1 form = Start(ch1))
            {
                Assert.Equal("1/3 ch1", form.Text);
            }
        }

        [Fact]
        public void RecentFilesKeepTheNewestTenOncePerFile()
        {
            FreshStart();
            // After twelve adds the list holds comic11 down to comic2. Adding comic5 again moves
            // it to the front with page 7. It appears only once, the count stays 10, and comic1
            // stays out.
            for (int i = 0; i < 12; i++)
            {
                Settings.AddRecentFile("comic" + i, 1);
            }
            Settings.AddRecentFile("comic5", 7);
            Assert.Equal(10, Settings.RecentFiles.Count);
            Assert.Equal("comic5?7", Settings.RecentFiles[0]);
            Assert.Equal("comic11?1", Settings.RecentFiles[1]);
            Assert.Single(Settings.RecentFiles, f => f.StartsWith("comic5?"));
            Assert.DoesNotContain("comic1?1", Settings.RecentFiles);
        }

        /// <summary>
        /// Answers the bookmark's name box with the name once it opens.
        /// </summary>
        private static void Answer(string name)
        {
            // The name box blocks inside PerformClick, so this must be armed before the click.
            // Every 200 ms it looks for any open form other than Form1, fills its only TextBox and
            // presses OK.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Form1));
                if (box == null)
                    return;
                timer.Stop();
                box.Controls.OfType<TextBox>().Single().Text = name;
                box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void BookmarkIsNamedListedAndOpensItsPage()
        {
            string home = FreshStart();
            string dir = ThreePages(home, "marked");
            using (Form1 form = Start(dir))
            {
                Call(form, "nextPage");
                // An empty name adds no bookmark.
                Answer("");
                Get<MenuItem>(form, "menuAddBookmark").PerformClick();
                Assert.Empty(Settings.Bookmarks);
                Answer("good part");
                Get<MenuItem>(form, "menuAddBookmark").PerformClick();
                Assert.Equal(new[] { "good part" }, Settings.Bookmarks);
                // Going back to page 1 lets the click below show that the bookmark jumps to page
                // 2. Bookmarks are listed above "Add Bookmark", and the opened one gets a tick.
                Call(form, "previousPage");
                MenuItem bookmarks = Get<MenuItem>(form, "menuBookmarks");
                Assert.Equal("good part", bookmarks.MenuItems[0].Text);
                Assert.Equal("Add Bookmark", bookmarks.MenuItems[1].Text);
                bookmarks.MenuItems[0].PerformClick();
                Assert.Equal("2/3 marked", form.Text);
                Assert.True(bookmarks.MenuItems[0].Checked);
            }
        }

        [Fact]
        public void OpeningAnotherBookmarkLeavesTheOneBeingReadAtItsPage()
        {
            string home = FreshStart();
            string alpha = ThreePages(home, "alpha");
            // Both bookmarks point at page 3. Clicking A, then B, then A again must reopen alpha
            // at 3, and A's stored entry must still read path?3.
            Settings.AutoUpdateBookmarks = true;
            Settings.AddBookmark("A", alpha, 3);
            Settings.AddBookmark("B", ThreePages(home, "beta"), 3);
            using (Form1 form = Start(alpha))
            {
                MenuItem bookmarks = Get<MenuItem>(form, "menuBookmarks");
                bookmarks.MenuItems[0].PerformClick();
                bookmarks.MenuItems[1].PerformClick();
                Assert.Equal("3/3 beta", form.Text);
                Assert.Equal("B", Settings.CurrentBookmark);
                bookmarks.MenuItems[0].PerformClick();
                Assert.Equal("3/3 alpha", form.Text);
                Assert.Equal(alpha + "?3", Settings.GetBookmark("A"));
            }
        }

        [Fact]
        public void BookmarkOfTheSameNameIsReplacedAndDeletedByName()
        {
            FreshStart();
            Settings.AddBookmark("mark", "/comics/a.cbz", 2);
            Settings.AddBookmark("other", "/comics/b.cbz", 1);
            // Adding a name that exists replaces its page in place and keeps the order.
            // GetBookmark returns "path?page", and null once the bookmark is deleted.
            Settings.AddBookmark("mark", "/comics/a.cbz", 5);
            Assert.Equal(new[] { "mark", "other" }, Settings.Bookmarks);
            Assert.Equal("/comics/a.cbz?5", Settings.GetBookmark("mark"));
            Settings.DeleteBookmark("mark");
            Assert.Equal(new[] { "other" }, Settings.Bookmarks);
            Assert.Null(Settings.GetBookmark("mark"));
        }

        [Fact]
        public void PreferencesShowStoredValuesAndSaveChangesThatLast()
        {
            string home = FreshStart();
            Settings.LenseWidth = 200;
            Settings.LenseHeight = 150;
            Settings.Manga = true;
            Settings.ButtonRight = InputActions.ZoomIn;
            Settings.AddBookmark("mark", "/comics/a.cbz", 2);
            using (Preferences preferences = new Preferences())
            {
                Assert.True(Get<CheckBox>(preferences, "chkManga").Checked);
                Assert.Equal("ZoomIn", Get<ComboBox>(preferences, "cboRight").SelectedItem);
                Assert.Equal(200, Get<NumericUpDown>(preferences, "numWidth").Value);
                Get<CheckBox>(preferences, "chkManga").Checked = false;
                Get<ComboBox>(preferences, "cboRight").SelectedItem = "NextPage";
                Get<NumericUpDown>(preferences, "numPadding").Value = 12;
                // Every ComboBox field of Preferences, found by reflection, must be a
                // DropDownList, so only listed entries can be chosen.
                foreach (FieldInfo box in typeof(Preferences).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(ComboBox)))
                {
                    Assert.Equal(ComboBoxStyle.DropDownList, ((ComboBox)box.GetValue(preferences)).DropDownStyle);
                }
                ListBox list = Get<ListBox>(preferences, "lstBookmarks");
                Assert.Equal(new object[] { "mark" }, list.Items.Cast<object>());
                list.SelectedIndex = 0;
                // The click handler is called directly with null sender and arguments, and it
                // empties the list.
                Call(preferences, "btnDeleteBookmark_Click", null, null);
                Assert.Empty(list.Items);
                preferences.Save();
            }
            // Writing and reading back Settings.xml shows that Save stored each change.
            XmlUtilities.SaveSettings();
            XmlUtilities.LoadSettings(Path.Combine(home, "Settings.xml"));
            Assert.False(Settings.Manga);
            Assert.Equal(InputActions.NextPage, Settings.ButtonRight);
            Assert.Equal(12, Settings.Padding);
            Assert.Empty(Settings.Bookmarks);
        }

        [Fact]
        public void PreferencesStayOpenWithoutAWayOutOfFullscreen()
        {
            FreshStart();
            Settings.LenseWidth = 200;
            Settings.LenseHeight = 150;
            using (Preferences preferences = new Preferences())
            {
                // Label.Visible reads false while its parent is hidden. The dialog is shown and
                // the Controls tab selected so the note can report true.
                preferences.Show();
                Get<TabControl>(preferences, "tabControl1").SelectedTab = Get<TabPage>(preferences, "tabControls");
                Label note = Get<Label>(preferences, "label11");
                System.ComponentModel.CancelEventArgs closing = new System.ComponentModel.CancelEventArgs();
                Call(preferences, "OnClosing", closing);
                Assert.False(closing.Cancel);
                Assert.False(note.Visible);
                // With exit-fullscreen and onscreen buttons off and double click set to NextPage,
                // no input leaves fullscreen. Closing is cancelled and the note appears. Mapping
                // Up to Fullscreen lets it close again. The same CancelEventArgs is reused, so
                // Cancel must be set both ways.
                Get<CheckBox>(preferences, "chkExitFullscreen").Checked = false;
                Get<CheckBox>(preferences, "chkOnscreenButtons").Checked = false;
                Get<ComboBox>(preferences, "cboDoubleClick").SelectedItem = "NextPage";
                Call(preferences, "OnClosing", closing);
                Assert.True(closing.Cancel);
                Assert.True(note.Visible);
                Get<ComboBox>(preferences, "cboUp").SelectedItem = "Fullscreen";
                Call(preferences, "OnClosing", closing);
                Assert.False(closing.Cancel);
                Assert.False(note.Visible);
            }
        }

        [Fact]
        public void AssociationTicksRegisterTheExtensionsAndUntickingLeavesOtherProgramsAlone()
        {
            FreshStart();
            Settings.LenseWidth = 200;
            Settings.LenseHeight = 150;
            string root = Registry.ClassesRoot.Name + @"\";
            try
            {
                using (Preferences preferences = new Preferences())
                {
                    Get<CheckBox>(preferences, "chkCBZ").Checked = true;
                    Get<CheckBox>(preferences, "chkZip").Checked = true;
                    preferences.Save();
                    // chkCBZ covers .cbz and .cbr, and chkZip covers .rar and .zip. Each
                    // extension's default value names a class whose open command runs this
                    // executable with "%1", both quoted.
                    foreach (string extension in new[] { ".cbz", ".cbr", ".rar", ".zip" })
                    {
                        string name = (string)Registry.GetValue(root + extension, "", null);
                        Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"",
                                     Registry.GetValue(root + name + @"\shell\open\command", "", null));
                    }
                    // Another program takes .zip. Unticking must then remove only .rar, which is
                    // still this program's, and leave .zip to OtherProgram.
                    Registry.SetValue(root + ".zip", "", "OtherProgram");
                    Get<CheckBox>(preferences, "chkZip").Checked = false;
                    preferences.Save();
                }
                Assert.Null(Registry.ClassesRoot.OpenSubKey(".rar"));
                Assert.Equal("OtherProgram", Registry.GetValue(root + ".zip", "", null));
                Assert.NotNull(Registry.GetValue(root + ".cbz", "", null));
                Assert.NotNull(Registry.GetValue(root + ".cbr", "", null));
            }
            finally
            {
                // Removes the test keys in every case. The false argument keeps a missing key from
                // throwing.
                foreach (string key in new[] { ".cbz", ".cbr", ".rar", ".zip", Settings.FILE_CLASS })
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(key, false);
                }
            }
        }

        [Fact]
        public void FirstStartHasWorkingDefaults()
        {
            FreshStart();
            using (Form1 form = Start())
            using (Preferences preferences = new Preferences())
            {
                // On first start the lens has a size, Preferences closes without objection, and
                // every button and the double click have an action.
                Assert.True(Settings.LenseWidth > 0 && Settings.LenseHeight > 0);
                System.ComponentModel.CancelEventArgs closing = new System.ComponentModel.CancelEventArgs();
                Call(preferences, "OnClosing", closing);
                Assert.False(closing.Cancel);
                Assert.NotEqual(InputActions.Nothing, Settings.ButtonLeft);
                Assert.NotEqual(InputActions.Nothing, Settings.ButtonRight);
                Assert.NotEqual(InputActions.Nothing, Settings.ButtonUp);
                Assert.NotEqual(InputActions.Nothing, Settings.ButtonDown);
                Assert.NotEqual(InputActions.Nothing, Settings.ButtonAction);
                Assert.NotEqual(InputActions.Nothing, Settings.ButtonDoubleClick);
            }
        }
    }
}
