/*
 * Checks that comics packed as ZIP and RAR archives open and read in page order, that the content
 * and not the extension decides how an archive is read, that a file which is neither leaves the
 * open comic in place, and that the next-file command moves to the next archive in the folder.
 * Each test builds its archives in a fresh folder and drives the window through its buttons, its
 * menus and, by reflection, its load method.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static ComicReader.Tests.Helpers;

namespace ComicReader.Tests
{
    public class ArchiveTests
    {
        /// <summary>
        /// Stored out of order, p10 first and as a JPEG; read in number order they come as p1 red,
        /// p2 green, p10 blue, where plain string order would put p10 before p2.
        /// </summary>
        private static object[] Pages()
        {
            return new object[] { "p10.jpg", Page(Color.Blue, 300, 450, ImageFormat.Jpeg),
                                   "p1.png", Png(Color.Red), "p2.png", Png(Color.Lime) };
        }

        /// <summary>
        /// Pages p1, p2, p10 in that order, through Next, Back, the Page menu and the preloaded
        /// next page.
        /// </summary>
        private static void AssertReads(string archive)
        {
            using (Form1 form = Start(archive))
            {
                string name = Path.GetFileNameWithoutExtension(archive);
                // The title is page/count and the archive name without its extension, here 1/3
                // zipped or 1/3 rarred.
                Assert.Equal("1/3 " + name, form.Text);
                AssertShows(Color.Red);
                // Gives page 2 time to be loaded ahead, so the Next click below goes through the
                // preloaded page.
                System.Threading.Thread.Sleep(300);
                Get<PDAButton>(form, "btnLowerRight").PerformClick();
                Assert.Equal("2/3 " + name, form.Text);
                AssertShows(Color.Lime);
                // The third item of the Page menu, index 2, goes to page 3.
                Get<MenuItem>(form, "menuPage").MenuItems[2].PerformClick();
                Assert.Equal("3/3 " + name, form.Text);
                AssertShows(Color.Blue);
                Get<PDAButton>(form, "btnLowerLeft").PerformClick();
                AssertShows(Color.Lime);
            }
        }

        [Fact]
        public void CbzOpensWithItsPagesInOrder()
        {
            string path = Path.Combine(FreshStart(), "zipped.cbz");
            Zip(path, Pages());
            AssertReads(path);
            string chapters = Path.Combine(Path.GetDirectoryName(path), "chapters.cbz");
            // ch2 is stored before ch1, yet page 1 is ch1's red page: pages in folders are ordered
            // by their folder too.
            Zip(chapters, "ch2/p1.png", Png(Color.Lime), "ch1/p1.png", Png(Color.Red));
            // Set directly, without the form, to check the order alone.
            Comic.Current = new ZipComic(chapters);
            Comic.Current.GotoPage(1);
            AssertShows(Color.Red);
            Comic.Current.GotoPage(2);
            AssertShows(Color.Lime);
        }

        [Fact]
        public void CbrOpensWithItsPagesInOrder()
        {
            string path = Path.Combine(FreshStart(), "rarred.cbr");
            Rar(path, Pages());
            AssertReads(path);
        }

        [Fact]
        public void ArchivesNamedAsTheOtherKindStillOpen()
        {
            string home = FreshStart();
            // Each file holds the other format than its extension names.
            Rar(Path.Combine(home, "rar.cbz"), "p1.png", Png(Color.Red));
            Zip(Path.Combine(home, "zip.cbr"), "p1.png", Png(Color.Lime));
            using (Form1 form = Start(Path.Combine(home, "rar.cbz")))
            {
                Assert.Equal("1/1 rar", form.Text);
                AssertShows(Color.Red);
                Call(form, "load", Path.Combine(home, "zip.cbr"));
                Assert.Equal("1/1 zip", form.Text);
                AssertShows(Color.Lime);
            }
        }

        [Fact]
        public void FileThatIsNoArchiveLeavesTheOpenComic()
        {
            string home = FreshStart();
            Zip(Path.Combine(home, "good.cbz"), "p1.png", Png(Color.Red));
            File.WriteAllText(Path.Combine(home, "bad.cbz"), "neither a ZIP nor a RAR archive");
            File.WriteAllText(Path.Combine(home, "bad.cbr"), "neither a ZIP nor a RAR archive");
            using (Form1 form = Start(Path.Combine(home, "good.cbz")))
            {
                Comic open = Comic.Current;
                Call(form, "load", Path.Combine(home, "bad.cbz"));
                Call(form, "load", Path.Combine(home, "bad.cbr"));
                Assert.Equal("1/1 good", form.Text);
                Assert.Same(open, Comic.Current);
                // The remembered file also stays the good archive.
                Assert.Equal(Path.Combine(home, "good.cbz"), Settings.CurrentFile);
            }
        }

        [Fact]
        public void NextFileOpensTheNextArchiveInTheFolder()
        {
            string home = FreshStart();
            Zip(Path.Combine(home, "issue2.cbz"), "p1.png", Png(Color.Red));
            Rar(Path.Combine(home, "issue10.cbr"), "p1.png", Png(Color.Lime));
            // issue3 sorts between the two archives but is a PNG, so the next comic after issue2
            // is issue10.
            File.WriteAllBytes(Path.Combine(home, "issue3.png"), Png(Color.Blue));
            using (Form1 form = Start(Path.Combine(home, "issue2.cbz")))
            {
                Get<MenuItem>(form, "menuNextFile").PerformClick();
                Assert.Equal("1/1 issue10", form.Text);
                AssertShows(Color.Lime);
            }
        }
    }
}
