/*
 * Tests the phone-only behaviour of the reader. Fullscreen in landscape turns the screen, and a
 * tap near the bottom or an incoming call leaves fullscreen. Touches and wheel turns from
 * NavSensor act on the main form and on the Preferences dialog. Each form test opens a two-page
 * folder through StartOnAComic and then works the form through buttons, menu items, private
 * members reached by reflection, or the simulated SystemState and NavSensor. The fullscreen tests
 * wait just over a second after entering fullscreen before the input that should leave it.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ComicReader.Sensors;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Status;
using Xunit;
using static ComicReader.Tests.Helpers;

namespace ComicReader.Tests
{
    public class PhoneTests
    {
        /// <summary>
        /// Writes a red p1 and a green p2 into a folder named phone under a fresh start, so the
        /// started form titles itself "1/2 phone".
        /// </summary>
        private static Form1 StartOnAComic()
        {
            string dir = Folder(FreshStart(), "phone");
            File.WriteAllBytes(Path.Combine(dir, "p1.png"), Png(Color.Red));
            File.WriteAllBytes(Path.Combine(dir, "p2.png"), Png(Color.Lime));
            // Windows that earlier tests closed still listen for calls; this one alone should.
            ((IList)typeof(SystemState).GetField("_live", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            return Start(dir);
        }

        [Fact]
        public void LandscapeFullscreenTurnsTheScreenAndLeavingRestoresIt()
        {
            using (Form1 form = StartOnAComic())
            {
                // The size before fullscreen is kept so the last assertion can show that leaving
                // fullscreen puts the window back exactly.
                Size size = form.Size;
                Settings.Landscape = true;
                // Starting from Angle90 with Landscape on, entering fullscreen is expected to give
                // Angle270, and leaving is expected to bring back Angle90.
                SystemSettings.ScreenOrientation = ScreenOrientation.Angle90;
                Get<PDAButton>(form, "btnLowerCenter").PerformClick();
                Assert.Equal(ScreenOrientation.Angle270, SystemSettings.ScreenOrientation);
                // A null Menu means the menu bar is gone while in fullscreen.
                Assert.Null(form.Menu);
                Thread.Sleep(1100);
                Get<PDAButton>(form, "btnLowerCenter").PerformClick();
                Assert.Equal(ScreenOrientation.Angle90, SystemSettings.ScreenOrientation);
                Assert.NotNull(form.Menu);
                Assert.Equal(size, form.Size);
            }
        }

        [Fact]
        public void TapInTheBottomTenthOfThePageLeavesFullscreen()
        {
            using (Form1 form = StartOnAComic())
            {
                Get<MenuItem>(form, "menuFullscreen").PerformClick();
                Thread.Sleep(1100);
                ImageDisplay display = Get<ImageDisplay>(form, "display");
                // Taps at 95% of the display height, e.g. y = 285 on a 300-pixel display, which is
                // below 270 and so inside the bottom tenth.
                Tap(display, display.Width / 2, display.Height * 95 / 100);
                Assert.False(Get<bool>(form, "fullscreen"));
            }
        }

        [Fact]
        public void IncomingCallLeavesFullscreenAndMinimizes()
        {
            using (Form1 form = StartOnAComic())
            {
                Get<MenuItem>(form, "menuFullscreen").PerformClick();
                Assert.True(Get<bool>(form, "fullscreen"));
                Thread.Sleep(1100);
                // The finally block ends the simulated call even if a handler throws, so the
                // ringing state does not carry into later tests.
                try
                {
                    SystemState.SetIncomingCall(true);
                }
                finally
                {
                    SystemState.SetIncomingCall(false);
                }
                Assert.False(Get<bool>(form, "fullscreen"));
                Assert.NotNull(form.Menu);
            }
        }

        [Fact]
        public void TouchProDoubleTapRunsTheHtcActionAndTheWheelScrolls()
        {
            FreshStart();
            Settings.TouchPro = true;
            Settings.TouchProWheel = true;
            using (Form1 form = StartOnAComic())
            {
                // StartOnAComic runs FreshStart again, so the TouchPro flags are set a second time
                // here, before initTouchPro is called by reflection.
                Settings.TouchPro = true;
                Settings.TouchProWheel = true;
                Call(form, "initTouchPro");
                // One touch is a press (0) and a release (1) on the Right pad. After the first
                // touch the title is still 1/2. The second touch makes a double tap, which turns
                // to 2/2.
                NavSensor.PlayTouch(0, HTCButtons.Right);
                NavSensor.PlayTouch(1, HTCButtons.Right);
                Assert.Equal("1/2 phone", form.Text);
                NavSensor.PlayTouch(0, HTCButtons.Right);
                NavSensor.PlayTouch(1, HTCButtons.Right);
                Assert.Equal("2/2 phone", form.Text);
                ImageDisplay display = Get<ImageDisplay>(form, "display");
                // Half a wheel turn scrolls by half of PixelsPerRotation; with 400 per rotation,
                // location.Y becomes -200.
                NavSensor.PlayTurn(1, 0.5);
                Assert.Equal(-Settings.PixelsPerRotation / 2, Get<Point>(display, "location").Y);
            }
        }

        [Fact]
        public void TouchProTabColoursTheTouchedLabel()
        {
            FreshStart();
            Settings.TouchPro = true;
            Settings.LenseWidth = 200;
            Settings.LenseHeight = 150;
            using (Preferences preferences = new Preferences())
            {
                // Pressing the Left pad in Preferences colours lblLeft red, and releasing it turns
                // the label white again.
                NavSensor.PlayTouch(0, HTCButtons.Left);
                Assert.Equal(Color.Red, Get<Label>(preferences, "lblLeft").BackColor);
                NavSensor.PlayTouch(1, HTCButtons.Left);
                Assert.Equal(Color.White, Get<Label>(preferences, "lblLeft").BackColor);
            }
        }
    }
}
