/*
 * Tests rules that need no form. Comic.CompareFileNames orders file names naturally, and a
 * DirComic wraps its page numbers at both ends. TextDetection.DetectText grows a rectangle from a
 * point, using a sensitivity and a largest allowed size. Balloon draws the one page that every
 * detection test uses.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using static ComicReader.Tests.Helpers;

namespace ComicReader.Tests
{
    public class RuleTests
    {
        [Fact]
        public void FileNamesSortByTheValueOfTheirNumbers()
        {
            // Digit runs compare by value, so 2 comes before 10 and 007 before 10. The letters
            // before the digits decide first, so b1 comes after a2. A shorter prefix sorts first.
            // Thirteen-digit numbers, beyond int range, still compare correctly. A non-string
            // argument compares equal, giving 0.
            Assert.True(Comic.CompareFileNames("p2.png", "p10.png") < 0);
            Assert.True(Comic.CompareFileNames("b1.png", "a2.png") > 0);
            Assert.True(Comic.CompareFileNames("p1", "p1a") < 0);
            Assert.True(Comic.CompareFileNames("9781401207526.cbz", "9781401207530.cbz") < 0);
            Assert.True(Comic.CompareFileNames("p007.png", "p10.png") < 0);
            Assert.Equal(0, Comic.CompareFileNames("p1", 1));
        }

        [Fact]
        public void PagesWrapAroundAtBothEnds()
        {
            // GotoPage(0) wraps to the last page, 3, which is blue. NextPage from the last page
            // returns false.
            Comic.Current = new DirComic(ThreePages(FreshStart(), "wrap"));
            Comic.Current.GotoPage(0);
            Assert.Equal(3, Comic.Current.PageNumber);
            Assert.Equal(Color.Blue.ToArgb(), PageColor().ToArgb());
            Assert.False(Comic.Current.NextPage());
            // GotoPage(4) wraps to page 1, and PreviousPage from page 1 goes to page 3.
            Comic.Current.GotoPage(4);
            Assert.Equal(1, Comic.Current.PageNumber);
            Comic.Current.PreviousPage();
            Assert.Equal(3, Comic.Current.PageNumber);
        }

        /// <summary>
        /// A dark page with a white balloon at (50, 100), 120 by 60, with black text in it, and a
        /// white square at (210, 210) in a grey frame 11 grey levels (of 31) darker than white.
        /// </summary>
        private static Bitmap Balloon()
        {
            Bitmap bitmap = new Bitmap(300, 300, PixelFormat.Format32bppRgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.FromArgb(40, 40, 40));
                // The grey square is drawn first, and the white square at (210, 210) is drawn over
                // its middle, leaving a 10-pixel grey frame.
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(160, 160, 160)), 200, 200, 60, 60);
                graphics.FillRectangle(Brushes.White, 50, 100, 120, 60);
                graphics.FillRectangle(Brushes.Black, 70, 120, 30, 8);
                graphics.FillRectangle(Brushes.White, 210, 210, 40, 40);
            }
            return bitmap;
        }

        [Fact]
        public void TextDetectionFindsTheBalloonAroundThePoint()
        {
            using (Bitmap page = Balloon())
            {
                // From inside the balloon the whole balloon is found. From a point on the black
                // text, only the 30x8 text bar is found.
                Assert.Equal(new Rectangle(50, 100, 120, 60),
                             TextDetection.DetectText(page, new Point(60, 150), 5, new Size(240, 240)));
                Assert.Equal(new Rectangle(70, 120, 30, 8),
                             TextDetection.DetectText(page, new Point(80, 124), 5, new Size(240, 240)));
            }
        }

        [Fact]
        public void TextDetectionFindsNothingOpenOrOffThePage()
        {
            using (Bitmap page = Balloon())
            {
                // Four cases find nothing: a point on open background, a largest size (40x40)
                // smaller than the balloon, a point left of the page, and a point at y = 300, one
                // past the last row.
                Assert.Equal(Rectangle.Empty, TextDetection.DetectText(page, new Point(20, 20), 5, new Size(240, 240)));
                Assert.Equal(Rectangle.Empty, TextDetection.DetectText(page, new Point(60, 150), 5, new Size(40, 40)));
                Assert.Equal(Rectangle.Empty, TextDetection.DetectText(page, new Point(-5, 150), 5, new Size(240, 240)));
                Assert.Equal(Rectangle.Empty, TextDetection.DetectText(page, new Point(60, 300), 5, new Size(240, 240)));
            }
        }

        [Fact]
        public void HigherSensitivityGrowsAcrossFainterEdges()
        {
            using (Bitmap page = Balloon())
            {
                // At sensitivity 5 the grey frame stops growth at the white 40x40 square. At 12,
                // growth crosses the frame and the whole 60x60 grey square is returned.
                Assert.Equal(new Rectangle(210, 210, 40, 40),
                             TextDetection.DetectText(page, new Point(220, 220), 5, new Size(200, 200)));
                Assert.Equal(new Rectangle(200, 200, 60, 60),
                             TextDetection.DetectText(page, new Point(220, 220), 12, new Size(200, 200)));
            }
        }
    }
}
