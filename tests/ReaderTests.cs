/*
 * End-to-end tests of the main reader form. They cover the start screen, folder order, the project
 * link, relative paths, keys, image formats and downscaling, corrupt pages, zoom and the
 * magnifying lens. Each test writes page files under the folder returned by FreshStart and starts
 * a Form1 on them. It drives the form through menu items, buttons and private methods called by
 * reflection. Results are read from the title ("page/total name"), from Comic.Current and from
 * painted pixels.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static ComicReader.Tests.Helpers;

namespace ComicReader.Tests
{
    public class ReaderTests
    {
        [Fact]
        public void StartShowsMenusButtonsAndAbout()
        {
            FreshStart();
            // Started with no path, the form shows the about label and the three lower buttons,
            // but no page.
            using (Form1 form = Start())
            {
                Assert.Equal("View", form.Menu.MenuItems[0].Text);
                Assert.Equal("Menu", form.Menu.MenuItems[1].Text);
                Assert.Equal("Back", Get<PDAButton>(form, "btnLowerLeft").Text);
                Assert.Equal("FS", Get<PDAButton>(form, "btnLowerCenter").Text);
                Assert.Equal("Next", Get<PDAButton>(form, "btnLowerRight").Text);
                Assert.True(Get<PDAButton>(form, "btnLowerRight").Visible);
                Label about = Get<Label>(form, "aboutLabel");
                Assert.True(about.Visible);
                Assert.StartsWith("Comic Reader", about.Text);
            }
        }

        [Fact]
        public void FolderOpensAtItsFirstPageInNaturalOrder()
        {
            string dir = Folder(FreshStart(), "folder");
            // The pages are written out of order, and their names sort p1, p10, p2 as plain
            // strings. The text file is not a page, so the count is 3.
            File.WriteAllBytes(Path.Combine(dir, "p10.png"), Png(Color.Blue));
            File.WriteAllBytes(Path.Combine(dir, "p2.png"), Png(Color.Lime));
            File.WriteAllBytes(Path.Combine(dir, "p1.png"), Png(Color.Red));
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a page");
            using (Form1 form = Start(dir))
            {
                // Natural order puts p1 first, so the red page shows as page 1 of 3.
                Assert.Equal("1/3 folder", form.Text);
                Assert.Equal(Color.Red.ToArgb(), PageColor().ToArgb());
                Assert.False(Get<Label>(form, "aboutLabel").Visible);
                // Two steps go p1 to p2 to p10, ending on the blue page.
                Call(form, "nextPage");
                Call(form, "nextPage");
                Assert.Equal("3/3 folder", form.Text);
                Assert.Equal(Color.Blue.ToArgb(), PageColor().ToArgb());
            }
        }

        [Fact]
        public void ProjectPageIsHandedToTheDesktopsOpener()
        {
            string home = FreshStart();
            string opened = Path.Combine(home, "opened");
            // Writes a script named xdg-open into home that saves its first argument to the file
            // opened. The script is made executable and put first on PATH, so a lookup of xdg-open
            // finds it.
            File.WriteAllText(Path.Combine(home, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(home, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", home + ":" + path);
            try
            {
                using (Form1 form = Start())
                {
                    Call(Get<LinkLabel>(form, "lnkHome"), "OnClick", EventArgs.Empty);
                    // The opener runs as a separate process, so this polls up to 100 times at 50
                    // ms, about five seconds, for the file to appear.
                    for (int i = 0; i < 100 && !File.Exists(opened); i++)
                        System.Threading.Thread.Sleep(50);
                    Assert.StartsWith("http://", File.ReadAllText(opened));
                }
            }
            finally
            {
                // PATH is process-wide, so it is restored even when an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void RelativeFolderWithATrailingSlashOpensByNameAndNextFileFindsItsSibling()
        {
            string home = FreshStart();
            ThreePages(home, "mycomic");
            ThreePages(home, "sequel");
            string was = Environment.CurrentDirectory;
            Environment.CurrentDirectory = home;
            try
            {
                // The path is relative to the current directory set above and ends in a slash, yet
                // the title must show just the folder name.
                using (Form1 form = Start("mycomic/"))
                {
                    Assert.Equal("1/3 mycomic", form.Text);
                    // Next File moves to the sibling folder sequel, which sorts after mycomic, and
                    // opens it at page 1.
                    Get<MenuItem>(form, "menuNextFile").PerformClick();
                    Assert.Equal("1/3 sequel", form.Text);
                }
            }
            finally
            {
                // The current directory is process-wide, so it is restored whatever happens.
                Environment.CurrentDirectory = was;
            }
        }

        [Fact]
        public void ArrowKeysTurnAndScrollThePages()
        {
            using (Form1 form = Start(ThreePages(FreshStart(), "keys")))
            {
                ImageDisplay display = Get<ImageDisplay>(form, "display");
                Assert.Same(display, form.ActiveControl);
                // Each key gets a down and an up. Right, Right, Left ends on page 2, and Down
                // scrolls the page up, so location.Y goes below zero.
                foreach (Keys key in new[] { Keys.Right, Keys.Right, Keys.Left, Keys.Down })
                {
                    Call(display, "OnKeyDown", new KeyEventArgs(key));
                    Call(display, "OnKeyUp", new KeyEventArgs(key));
                }
                Assert.Equal("2/3 keys", form.Text);
                Assert.True(Get<Point>(display, "location").Y < 0);
            }
        }

        [Fact]
        public void EveryImageFormatIsShownFittedAndLargePagesAreHeldWithin1500()
        {
            string dir = Folder(FreshStart(), "formats");
            // The 3000x2000 page is held to 1500 wide with its aspect kept, giving 1500x1000.
            File.WriteAllBytes(Path.Combine(dir, "p1.png"), Page(Color.Red, 3000, 2000, ImageFormat.Png));
            File.WriteAllBytes(Path.Combine(dir, "p2.jpg"), Page(Color.Blue, 300, 450, ImageFormat.Jpeg));
            File.WriteAllBytes(Path.Combine(dir, "p3.gif"), Page(Color.Lime, 300, 450, ImageFormat.Gif));
            File.WriteAllBytes(Path.Combine(dir, "p4.bmp"), Page(Color.Yellow, 300, 450, ImageFormat.Bmp));
            File.WriteAllBytes(Path.Combine(dir, "p5.tiff"), Page(Color.Magenta, 300, 450, ImageFormat.Tiff));
            using (Form1 form = Start(dir))
            {
                ImageDisplay display = Get<ImageDisplay>(form, "display");
                Assert.Equal(1500, Comic.Current.CurrentImage.Width);
                Assert.Equal(1000, Comic.Current.CurrentImage.Height);
                Color[] colors = { Color.Red, Color.Blue, Color.Lime, Color.Yellow, Color.Magenta };
                // Each of the five formats must show in its own colour at the full display width.
                foreach (Color color in colors)
                {
                    AssertShows(color);
                    Assert.Equal(display.Width, Comic.Current.CurrentImage.Sized.Width);
                    Call(form, "nextPage");
                }
                // A square red bitmap set directly as PageImage must paint red at the display's
                // centre.
                Bitmap page = new Bitmap(display.Width, display.Width, PixelFormat.Format24bppRgb);
                using (Graphics graphics = Graphics.FromImage(page))
                    graphics.Clear(Color.Red);
                display.PageImage = new ComicImage { Bitmap = page };
                Assert.Equal(Color.Red.ToArgb(), Paint(display).GetPixel(display.Width / 2, display.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void CorruptPageReadsUnableToDisplayAndTheNextPageShowsAgain()
        {
            string dir = Folder(FreshStart(), "corrupt");
            // Starts like a JPEG but ends after a few bytes, so it cannot be decoded.
            File.WriteAllBytes(Path.Combine(dir, "p1.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 1, 2, 3, 4, 5 });
            File.WriteAllBytes(Path.Combine(dir, "p2.png"), Png(Color.Red));
            using (Form1 form = Start(dir))
            {
                Assert.Equal("1/2 corrupt", form.Text);
                // The bad page still counts in "1/2". It has no image, and the display paints
                // white at (2, 2).
                Assert.Null(Comic.Current.CurrentImage);
                Bitmap shown = Paint(Get<ImageDisplay>(form, "display"));
                Assert.Equal(Color.White.ToArgb(), shown.GetPixel(2, 2).ToArgb());
                // A failed page does not stop the next one from loading and showing.
                Call(form, "nextPage");
                Assert.Equal(Color.Red.ToArgb(), PageColor().ToArgb());
            }
        }

        [Fact]
        public void ZoomInAndOutResizeThePage()
        {
            string dir = Folder(FreshStart(), "zoom");
            File.WriteAllBytes(Path.Combine(dir, "p1.png"), Png(Color.Red));
            File.WriteAllBytes(Path.Combine(dir, "p2.png"), Page(Color.Blue, 300, 1200, ImageFormat.Png));
            using (Form1 form = Start(dir))
            {
                ImageDisplay display = Get<ImageDisplay>(form, "display");
                // Width of the fitted first page, the base for the zoom factors below.
                int fitted = Comic.Current.CurrentImage.Sized.Width;
                Get<MenuItem>(form, "menuZoomIn").PerformClick();
                // Each step changes the zoom by 0.2: in gives 1.2, and two outs give 0.8. With a
                // fitted width of 240 that is 288, then 192. The display's Zoom and Settings.Zoom
                // agree.
                Assert.Equal(1.2, display.Zoom, 2);
                Assert.Equal((int)(fitted * 1.2), Comic.Current.CurrentImage.Sized.Width);
                Get<MenuItem>(form, "menuZoomOut").PerformClick();
                Get<MenuItem>(form, "menuZoomOut").PerformClick();
                Assert.Equal(0.8, Settings.Zoom, 2);
                Assert.Equal((int)(fitted * 0.8), Comic.Current.CurrentImage.Sized.Width);
                Call(form, "nextPage");
                // The 300x1200 page is zoomed until its height reaches 1500. One zoom out must
                // then bring it back under 1500.
                while (Comic.Current.CurrentImage.Sized.Height < 1500)
                    Get<MenuItem>(form, "menuZoomIn").PerformClick();
                Get<MenuItem>(form, "menuZoomOut").PerformClick();
                Assert.True(Comic.Current.CurrentImage.Sized.Height < 1500);
            }
        }

        [Fact]
        public void HighQualityLensMagnifiesWhereTapped()
        {
            string dir = Folder(FreshStart(), "lens");
            File.WriteAllBytes(Path.Combine(dir, "p1.png"), Png(Color.White));
            // Lens settings are made before Start so the form reads them when it opens.
            Settings.Lense = true;
            Settings.HighQuality = true;
            using (Form1 form = Start(dir))
            {
                ImageDisplay display = Get<ImageDisplay>(form, "display");
                Bitmap page = Paint(display);
                // The tap goes to the middle of the drawn page's height, not the display's, so it
                // lands on the page.
                Point middle = new Point(display.Width / 2, Comic.Current.CurrentImage.Sized.Height / 2);
                Tap(display, middle.X, middle.Y);
                Bitmap lens = Paint(display);
                Rectangle area = Get<Rectangle>(display, "lenseArea");
                // The lens area may be one pixel short of the setting, which allows for rounding.
                Assert.InRange(area.Width, Settings.LenseWidth - 1, Settings.LenseWidth);
                Assert.InRange(area.Height, Settings.LenseHeight - 1, Settings.LenseHeight);
                // The magnified view must have over three times as many dark pixels as the plain
                // page.
                Assert.True(Dark(lens) > Dark(page) * 3);
            }
        }

        [Fact]
        public void LensMovesOnlyWhilePressedAndATapOnItHidesIt()
        {
            string dir = Folder(FreshStart(), "hover");
            File.WriteAllBytes(Path.Combine(dir, "p1.png"), Png(Color.White));
            Settings.Lense = true;
            // Dragging is off and double click does nothing, so two taps at one spot are not taken
            // as a drag or an action.
            Settings.Dragging = false;
            Settings.ButtonDoubleClick = InputActions.Nothing;
            using (Form1 form = Start(dir))
            {
                ImageDisplay display = Get<ImageDisplay>(form, "display");
                // The first tap opens the lens at (60, 60). A move at (150, 150) with no button
                // pressed must not move it.
                Tap(display, 60, 60);
                Call(display, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 150, 150, 0));
                Paint(display);
                Assert.True(Get<Rectangle>(display, "lenseArea").Contains(60, 60));
                // A second tap on the open lens hides it, and a later move does not bring it back.
                Tap(display, 60, 60);
                Call(display, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 60, 60, 0));
                Assert.False(Get<bool>(display, "displayLense"));
            }
        }

        /// <summary>
        /// Counts every pixel, read one at a time with GetPixel, whose brightness is under 0.2.
        /// </summary>
        private static int Dark(Bitmap bitmap)
        {
            int dark = 0;
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.2)
                        dark++;
            return dark;
        }

        [Fact]
        public void LensAutoSizeFramesTheBalloonUnderTheFinger()
        {
            string dir = Folder(FreshStart(), "balloon");
            using (Bitmap bitmap = new Bitmap(300, 450, PixelFormat.Format32bppRgb))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // A 300x450 dark page with a white 120x60 balloon at (50, 100) and a black bar
                // inside it.
                graphics.Clear(Color.FromArgb(40, 40, 40));
                graphics.FillRectangle(Brushes.White, 50, 100, 120, 60);
                graphics.FillRectangle(Brushes.Black, 70, 120, 30, 8);
                bitmap.Save(Path.Combine(dir, "p1.png"), ImageFormat.Png);
            }
            Settings.Lense = true;
            Settings.LenseAutoSize = true;
            Settings.LenseUsesOriginalSize = true;
            using (Form1 form = Start(dir))
            {
                ImageDisplay display = Get<ImageDisplay>(form, "display");
                // Taps use display coordinates, so page points are scaled to the fitted size. A
                // fitted width of 240 gives 0.8, turning (60, 150) into (48, 120).
                double scale = (double)Comic.Current.CurrentImage.Sized.Width / 300;
                Tap(display, (int)(60 * scale), (int)(150 * scale));
                Paint(display);
                // With auto size, the lens frames the balloon plus Padding on each side; Padding 5
                // gives 130x70.
                Assert.Equal(new Size(120 + 2 * Settings.Padding, 60 + 2 * Settings.Padding),
                             Get<Rectangle>(display, "lenseArea").Size);
                // Waits longer than DoubleTapTime so the next tap is not a double tap.
                System.Threading.Thread.Sleep(Settings.DoubleTapTime + 100);
                // (20, 20) is open background, so the lens falls back to the configured
                // LenseHeight.
                Tap(display, (int)(20 * scale), (int)(20 * scale));
                Paint(display);
                Assert.InRange(Get<Rectangle>(display, "lenseArea").Height, Settings.LenseHeight - 1, Settings.LenseHeight);
            }
        }
    }
}
