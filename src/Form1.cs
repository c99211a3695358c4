/*
 * Drives the reader window: it turns key presses, taps on the page view and sensor events into
 * InputActions, and routes them to page, file, zoom, scroll, fullscreen and bookmark operations.
 * Opening goes through load, which picks a Comic type, builds the Page menu and hands off to
 * loadPage. loadPage is the common point after any page change: it saves the page in Settings,
 * updates the title and recent list, applies auto-rotation and fullscreen, and refreshes the
 * bookmark. Settings holds the shared state (current file, page, bookmark, recent files), and the
 * comic field holds the open book. Nothing loads until the form is first activated or shown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using ComicReader.Sensors;

namespace ComicReader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Show command passed to the native ShowWindow call in Minimize.
        /// </summary>
        private const int SW_MINIMIZE = 6;
        [DllImport("coredll.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// Stays null unless Settings.TouchPro is on when initTouchPro runs; Dispose releases it.
        /// </summary>
        NavSensor sensor;
        string[] _args;
        ImageDisplay display = new ImageDisplay();
        Microsoft.WindowsMobile.Status.SystemState state;
        /// <summary>
        /// lastButton and lastTime hold the button and time of the last quick sensor tap, for
        /// pairing a second tap into a double tap.
        /// </summary>
        int lastButton;
        /// <summary>
        /// Tick count of that first quick tap; reset to 0 once a pair fires, so a third tap starts
        /// a new pair.
        /// </summary>
        int lastTime;
        /// <summary>
        /// Tick count of the last sensor press; a release counts as a quick tap only within
        /// DoubleTapTime of it.
        /// </summary>
        int lastSensorDown;
        /// <summary>
        /// Press position and time from display_MouseDown, read back in display_MouseUp to measure
        /// how far and how long the touch lasted.
        /// </summary>
        int lastX;
        int lastY;
        int lastDownTime;
        /// <summary>
        /// Tick count of the last short tap; a second short tap within DoubleTapTime makes a double
        /// click.
        /// </summary>
        int lastClickTime;
        /// <summary>
        /// Orientation and window size from before entering fullscreen, restored when leaving it.
        /// </summary>
        ScreenOrientation oldOrientation;
        Size oldSize;
        bool fullscreen = false;
        /// <summary>
        /// Tick count of the last fullscreen toggle request, used to ignore repeats within one
        /// second.
        /// </summary>
        int _lastFullScreen = 0;
        Comic comic = null;
        string lastFile = null;
        /// <summary>
        /// Set by firstLoad so the startup load runs once even though both Activated and Shown call
        /// it.
        /// </summary>
        bool loaded = false;

        /// <summary>
        /// Sets up the form, page view, input handlers and menus; loading of a comic is left to
        /// firstLoad.
        /// </summary>
        public Form1(string[] args)
        {
            // The lower buttons are added to Controls before the designer controls and the page
            // view, so they sit in front of the view, which is added later and docked to fill.
            InitializeButtons();
            InitializeComponent();
            _args = args;
            this.Controls.Add(display);
            this.ActiveControl = display;
            display.DoubleClick += new EventHandler(Form1_DoubleClick);
            display.Dock = DockStyle.Fill;
            // Hooks the sensor only when Settings.TouchPro is on; menuOptions_Click calls this
            // again after preferences change.
            initTouchPro();
            display.KeyDown += new KeyEventHandler(Form1_KeyDown);
            display.KeyUp += new KeyEventHandler(Form1_KeyUp);
            display.MouseDown += new MouseEventHandler(display_MouseDown);
            display.MouseUp += new MouseEventHandler(display_MouseUp);
            display.Fit = Settings.Fit;
            display.Zoom = Settings.Zoom;
            // -1 marks an unset lens size; the defaults come from the form size, e.g. 480 by 536
            // gives a width of 240 and a height of 536 / 2.5 = 214.4, stored as 214.
            if (Settings.LenseWidth == -1)
            {
                Settings.LenseWidth = this.Width / 2;
            }
            if (Settings.LenseHeight == -1)
            {
                Settings.LenseHeight = (int)(this.Height / 2.5);
            }
            displayControls();
            // On Smartphone there are no lower buttons and the Options item closes the app
            // instead, see menuOptions_Click.
            if (Settings.Smartphone)
                menuOptions.Text = "Exit";
            // Centres the label, e.g. (480 - 112) / 2 = 184 across and (536 - 32) / 2 = 252 down.
            lblLoading.Left = (this.Width - lblLoading.Width) / 2;
            lblLoading.Top = (this.Height - lblLoading.Height) / 2;
            initBookmarks();
            initRecentMenuItems();
            // Watches the incoming caller number; the field keeps the SystemState object
            // referenced for as long as the form lives.
            state = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.PhoneIncomingCallerNumber);
            state.Changed += new Microsoft.WindowsMobile.Status.ChangeEventHandler(state_Changed);
            // Without a window manager that reports the active window, Activated never comes.
            this.Shown += new EventHandler(Form1_Activated);
        }

        /// <summary>
        /// Runs on each caller number change, but acts only while a call is actually incoming,
        /// leaving fullscreen first so the saved orientation and size are put back before
        /// minimizing.
        /// </summary>
        void state_Changed(object sender, Microsoft.WindowsMobile.Status.ChangeEventArgs args)
        {
            if (Microsoft.WindowsMobile.Status.SystemState.PhoneIncomingCall)
            {
                if (fullscreen)
                    toggleFullscreen();
                Minimize();
            }
        }

        /// <summary>
        /// Minimizes through the native ShowWindow call, after dropping the form out of the
        /// Maximized state that fullscreen uses.
        /// </summary>
        private void Minimize()
        {
            this.WindowState = FormWindowState.Normal;
            ShowWindow(this.Handle, SW_MINIMIZE);
        }

        private void initTouchPro()
        {
            if (Settings.TouchPro && sensor == null)
            {
                sensor = new NavSensor(this);
                sensor.Rotated += new NavSensorMoveHandler(sensor_Rotated);
                sensor.Touched += new CapacativeToggleHandler(sensor_Touched);
            }
        }

        /// <summary>
        /// Called for sensor presses and releases. A press, or a release later than DoubleTapTime
        /// after its press, just records the press time. A quick release is matched with the
        /// previous quick release: if it is the same button within DoubleTapTime, the actions for
        /// that button run, otherwise it becomes the first tap of a new pair.
        /// </summary>
        void sensor_Touched(int up, int where)
        {
            // The value is treated as flags, so a value holding several buttons runs each of their
            // actions in turn.
            HTCButtons which = (HTCButtons)where;
            if (up == 1 && System.Environment.TickCount - lastSensorDown < Settings.DoubleTapTime)
            {
                if (where == lastButton && System.Environment.TickCount - lastTime < Settings.DoubleTapTime)
                {
                    lastTime = 0;
                    lastButton = 0;
                    if ((which & HTCButtons.Left) == HTCButtons.Left)
                    {
                        doAction(Settings.HTCLeft);
                    }
                    if ((which & HTCButtons.Right) == HTCButtons.Right)
                    {
                        doAction(Settings.HTCRight);
                    }
                    if ((which & HTCButtons.Action) == HTCButtons.Action)
                    {
                        doAction(Settings.HTCAction);
                    }
                }
                else
                {
                    lastTime = System.Environment.TickCount;
                    lastButton = where;
                }
            }
            else
            {
                lastSensorDown = System.Environment.TickCount;
            }
        }

        /// <summary>
        /// Wheel rotation scrolls the page view by the negated angle change, only when the wheel
        /// setting is on.
        /// </summary>
        void sensor_Rotated(double rotationsPerSecond, double radialDelta)
        {
            if (Settings.TouchProWheel)
            {
                display.Scroll(-radialDelta);
            }
        }

        /// <summary>
        /// Treats a release as a tap when the touch moved less than DragRange and lasted under half
        /// of DoubleTapTime. E.g. a move of 3 across and 4 down is a distance of 5, a tap if
        /// DragRange is above 5; with DoubleTapTime at 500 the touch must end within 250 ms. Two
        /// taps within DoubleTapTime run the double click action, and any drag clears the pending
        /// tap.
        /// </summary>
        void display_MouseUp(object sender, MouseEventArgs e)
        {
            int xMoved = e.X - lastX;
            int yMoved = e.Y - lastY;
            if (Math.Sqrt((xMoved * xMoved) + (yMoved * yMoved)) < Settings.DragRange && System.Environment.TickCount - lastDownTime < Settings.DoubleTapTime / 2)
            {
                if (System.Environment.TickCount - lastClickTime < Settings.DoubleTapTime)
                {
                    doAction(Settings.ButtonDoubleClick);
                    lastClickTime = 0;
                }
                else
                {
                    lastClickTime = System.Environment.TickCount;
                }
            }
            else
            {
                lastClickTime = 0;
            }
            // Reapplies the ShowControls setting on every release; a tap in the bottom strip below
            // may then force the buttons visible.
            displayControls();
            // Marks the bottom tenth of the page view; with a height of 536 the line sits at 482.4,
            // and both the press and the release must fall below it.
            double bottomTenth = display.Height - display.Height * .1;
            if (lastY > bottomTenth && e.Y > bottomTenth)
            {
                if (Settings.ExitFullscreen)
                {
                    toggleFullscreen();
                }
                if (Settings.AutoHideControls)
                {
                    displayControls(true);
                }
            }
        }

        void display_MouseDown(object sender, MouseEventArgs e)
        {
            lastDownTime = System.Environment.TickCount;
            lastY = e.Y;
            lastX = e.X;
        }

        private void btnNext_GotFocus(object sender, EventArgs e)
        {
        }

        private void Form1_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each call within 1000 ms of the previous call is ignored and restarts that window, so
        /// bursts of requests cause at most one change.
        /// </summary>
        private void toggleFullscreen()
        {
            if (System.Environment.TickCount - _lastFullScreen < 1000)
            {
                _lastFullScreen = System.Environment.TickCount;
                return;
            }
            _lastFullScreen = System.Environment.TickCount;
            int time = System.Environment.TickCount;
            // Page view resizing is held back while the window changes size, and UpdateImage at
            // the end redraws once for the new size.
            display.BlockResize();
            if (fullscreen)
            {
                // The orientation is only put back when one of these settings could have changed
                // it on entry.
                if (Settings.Landscape || Settings.AutoRotate)
                    SystemSettings.ScreenOrientation = oldOrientation;
                this.WindowState = FormWindowState.Normal;
                this.Menu = mainMenu1;
                this.Size = oldSize;
                fullscreen = false;
            }
            else
            {
                goFullScreen();
            }
            Console.WriteLine("Fullscreen changed in {0}ms", System.Environment.TickCount - time);
            display.UpdateImage();
        }

        /// <summary>
        /// Enters fullscreen, or, when already fullscreen with AutoRotate on, only reapplies the
        /// orientation for the current page, as loadPage does after each page change.
        /// </summary>
        private void goFullScreen()
        {
            if (fullscreen && !Settings.AutoRotate)
                return;
            // The orientation and window size are saved only on the first entry, so later
            // rotations while in fullscreen never overwrite the ones restored on exit.
            if (!fullscreen)
            {
                oldOrientation = SystemSettings.ScreenOrientation;
                oldSize = this.Size;
            }
            this.Menu = null;
            this.WindowState = FormWindowState.Maximized;
            // Landscape wins over AutoRotate; with AutoRotate, loadPage sets Landscape from the
            // page's shape before calling here.
            if (Settings.Landscape)
            {
                SystemSettings.ScreenOrientation = ScreenOrientation.Angle270;
            }
            else if (Settings.AutoRotate)
            {
                SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;
            }
            fullscreen = true;
        }

        /// <summary>
        /// Fit mode is saved to Settings together with the display's zoom at this point.
        /// </summary>
        private void menuFit_Click(object sender, EventArgs e)
        {
            display.Fit = true;
            Settings.Fit = true;
            Settings.Zoom = display.Zoom;
        }

        private void menu100p_Click(object sender, EventArgs e)
        {
            // minimize app
            this.Minimize();
        }

        /// <summary>
        /// A chosen file starts without a bookmark, so auto-update does not move an existing
        /// bookmark to it.
        /// </summary>
        private void menuOpen_Click(object sender, EventArgs e)
        {
            MobilePractices.OpenFileDialogEx.OpenFileDialogEx ofd = new MobilePractices.OpenFileDialogEx.OpenFileDialogEx();
            ofd.CurrentPath = Settings.LastDirectory;
            ofd.Filter = "*.zip;*.cbz;*.rar;*.cbr";
            ofd.Filter += ";*.png;*.jpg;*.jpeg;*.gif;*.bmp;*.tif;*.tiff";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Settings.CurrentBookmark = null;
                load(ofd.FileName);
                Settings.LastDirectory = ofd.CurrentPath;
            }
        }

        private void menuNextFile_Click(object sender, EventArgs e)
        {
            nextFile();
        }

        /// <summary>
        /// Loads the file after the current one in the sorted sibling list; nothing happens when
        /// the current file is not in the list or is the last one.
        /// </summary>
        private void nextFile()
        {
            List<string> possibleFiles = getPossibleFiles();
            if (possibleFiles != null)
            {
                // Determine the index of the current comic and load the next comic (if there is one)
                int pos = possibleFiles.IndexOf(Settings.CurrentFile);
                if (pos != -1 && pos < possibleFiles.Count - 1)
                {
                    if (Settings.LoadPrompt)
                    {
                        if (MessageBox.Show("Load next file?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            this.Focus();
                            return;
                        }
                    }
                    load(possibleFiles[pos + 1]);
                    // Stores the new file and page under the current bookmark when bookmarks
                    // auto-update.
                    bookmark();
                }
            }
        }

        /// <summary>
        /// Returns the siblings of the current file, sorted with Comic.CompareFileNames, or null
        /// when there is no current file or its folder is gone. For a folder comic, CurrentFile is
        /// the folder itself, so its siblings are the other subfolders of the same parent;
        /// otherwise they are the archives beside it.
        /// </summary>
        private List<string> getPossibleFiles()
        {
            if (Settings.CurrentFile == null)
                return null;
            List<string> files = new List<string>();
            string dir = Path.GetDirectoryName(Settings.CurrentFile);
            if (!Directory.Exists(dir))
                return null;
            if (comic is DirComic)
            {
                files = new List<string>(Directory.GetDirectories(dir));
            }
            else
            {
                // Show all files in the directory that are comic archives
                string[] allFiles = Directory.GetFiles(dir, "*.*");
                foreach (string s in allFiles)
                {
                    if (isValidFile(s))
                    {
                        files.Add(s);
                    }
                }
            }
            files.Sort(Comic.CompareFileNames);
            return files;
        }

        /// <summary>
        /// Mirror of nextFile: loads the entry before the current one, and does nothing at the
        /// first entry or when the current file is not found.
        /// </summary>
        private void previousFile()
        {
            List<string> possibleFiles = getPossibleFiles();
            if (possibleFiles != null)
            {
                // Determine the index of the current comic and load the previous comic (if there is one)
                int pos = possibleFiles.IndexOf(Settings.CurrentFile);
                if (pos > 0)
                {
                    if (Settings.LoadPrompt)
                    {
                        if (MessageBox.Show("Load previous file?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            this.Focus();
                            return;
                        }
                    }
                    load(possibleFiles[pos - 1]);
                    bookmark();
                }
            }
        }

        /// <summary>
        /// Compares in lower case, so an upper case extension such as ".CBZ" still counts as an
        /// archive.
        /// </summary>
        private bool isValidFile(string filename)
        {
            filename = filename.ToLower();
            return (filename.EndsWith(".rar") || filename.EndsWith(".zip")
                || filename.EndsWith(".cbz") || filename.EndsWith(".cbr"));
        }

        private void load(string filename)
        {
            load(filename, -1);
        }

        /// <summary>
        /// Opens a comic and shows a page. The name may carry a page after a '?', as stored in
        /// recent entries, e.g. "a.cbz?12" opens a.cbz at page 12; an unparsable number keeps the
        /// passed page. -1 means no page was given. A missing path, or one whose check throws,
        /// returns with nothing changed.
        /// </summary>
        private void load(string filename, int page)
        {
            if (filename == null)
                return;
            if (filename.Contains("?"))
            {
                string[] parts = filename.Split('?');
                filename = parts[0];
                try
                {
                    page = int.Parse(parts[1]);
                }
                catch (FormatException) { }
                catch (ArgumentNullException) { }
            }
            try
            {
                if (!File.Exists(filename) && !Directory.Exists(filename))
                    return;
            }
            catch (Exception)
            {
                return;
            }
            Waiting();
            // An image file opens its folder as a comic and starts at that image: the third entry
            // in Pages has index 2 and becomes page 3. The folder then stands as the current file.
            if (Comic.isImageFile(filename))
            {
                comic = new DirComic(filename);
                if (page == -1)
                {
                    page = comic.Pages.IndexOf(filename);
                    if (page != -1)
                        page++;
                }
                filename = Path.GetDirectoryName(filename);
            }
            else if (Directory.Exists(filename))
            {
                comic = new DirComic(filename);
            }
            else if (filename.EndsWith(".rar") || filename.EndsWith(".cbr"))
            {
                try
                {
                    comic = new RarComic(filename);
                }
                catch (System.IO.IOException)
                {
                    try
                    {
                        comic = new ZipComic(filename);
                    }
                    catch (ICSharpCode.SharpZipLib.Zip.ZipException)
                    {
                        DoneWaiting();
                        return;
                    }
                }
            }
            else
            {
                try
                {
                    comic = new ZipComic(filename);
                }
                catch (ICSharpCode.SharpZipLib.Zip.ZipException)
                {
                    try
                    {
                        comic = new RarComic(filename);
                    }
                    catch (System.IO.IOException)
                    {
                        DoneWaiting();
                        return;
                    }
                }
            }
            // One Page menu item per page, numbered from 1 in Pages order; menuitem_Click relies
            // on the item index plus one being the page number.
            menuPage.MenuItems.Clear();
            int number = 1;
            foreach (string s in comic.Pages)
            {
                MenuItem menuitem = new MenuItem();
                menuitem.Text = (number++) + ": " + Path.GetFileNameWithoutExtension(s);
                menuitem.Click += new EventHandler(menuitem_Click);
                menuPage.MenuItems.Add(menuitem);
            }
            menuPage.Enabled = true;
            Comic.Current = comic;
            // With no page given, the page saved for this file in the recent list is used; the
            // entry's path, before the '?', must be this path.
            if (page == -1)
            {
                page = 1;
                // Recent entries have the form path?page, e.g. "a.cbz?7" gives page 7; an entry
                // without '?' leaves page 1.
                foreach (string s in Settings.RecentFiles)
                {
                    if (s.Split('?')[0] == filename)
                    {
                        if (s.Contains("?"))
                        {
                            string pagenum = s.Split('?')[1];
                            page = int.Parse(pagenum);
                        }
                        break;
                    }
                }
                comic.GotoPage(page);
            }
            else
            {
                comic.GotoPage(page);
            }
            aboutLabel.Visible = false;
            lnkHome.Visible = false;
            // CurrentFile is set only after the comic has opened, so a failed load leaves the
            // previous file as the current one.
            Settings.CurrentFile = filename;
            loadPage();
            initRecentMenuItems();
            initBookmarks();
            DoneWaiting();
        }

        /// <summary>
        /// Shows the wait cursor and the Loading label; Refresh paints the label at once, before
        /// the slow work that follows.
        /// </summary>
        private void Waiting()
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            lblLoading.Visible = true;
            lblLoading.Refresh();
        }

        private void DoneWaiting()
        {
            Cursor.Current = Cursors.Default;
            lblLoading.Visible = false;
        }

        /// <summary>
        /// Rebuilds the Bookmarks menu from Settings, ticking the current bookmark and clearing it
        /// when it is no longer in the list. Clear also removes the Add Bookmark item, so it is
        /// appended again as the last entry.
        /// </summary>
        private void initBookmarks()
        {
            menuBookmarks.MenuItems.Clear();
            Boolean found = false;
            foreach (string s in Settings.Bookmarks)
            {
                MenuItem b = new MenuItem();
                b.Text = s;
                b.Click += new EventHandler(menuBookmark_Click);
                if (s == Settings.CurrentBookmark)
                {
                    b.Checked = true;
                    found = true;
                }
                menuBookmarks.MenuItems.Add(b);
            }
            if (!found)
                Settings.CurrentBookmark = null;
            menuBookmarks.MenuItems.Add(menuAddBookmark);
        }

        private void menuBookmark_Click(object sender, EventArgs e)
        {
            // The bookmark becomes current before its page loads, so auto-update stores that page
            // under it and not under the one that was being read.
            Settings.CurrentBookmark = (sender as MenuItem).Text;
            load(Settings.GetBookmark((sender as MenuItem).Text));
            initBookmarks();
        }

        private void initRecentMenuItems()
        {
            menuRecent.MenuItems.Clear();
            foreach (string file in Settings.RecentFiles)
            {
                MenuItem item = new MenuItem();
                item.Text = Path.GetFileName(file);
                item.Click += new EventHandler(recentMenuItem_Click);
                menuRecent.MenuItems.Add(item);
            }
        }

        /// <summary>
        /// The item's position matches its index in Settings.RecentFiles because
        /// initRecentMenuItems adds one item per entry in the same order.
        /// </summary>
        private void recentMenuItem_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            int idx = mi.Parent.MenuItems.IndexOf(mi);
            Settings.CurrentBookmark = null;
            load(Settings.RecentFiles[idx]);
        }

        private void menuitem_Click(object sender, EventArgs e)
        {
            MenuItem menuitem = sender as MenuItem;
            int page = menuitem.Parent.MenuItems.IndexOf(menuitem);
            page++;
            comic.GotoPage(page);
            loadPage();
        }

        /// <summary>
        /// At the last page, either moves on to the next file when LoadNext is set, or wraps back
        /// to page 1.
        /// </summary>
        private void nextPage()
        {
            if (comic == null)
                return;
            Waiting();
            if (comic.NextPage())
            {
                loadPage();
            }
            else
            {
                if (Settings.LoadNext)
                {
                    nextFile();
                }
                else
                {
                    comic.GotoPage(1);
                    loadPage();
                }
            }
            DoneWaiting();
        }

        /// <summary>
        /// The page is reloaded whether or not PreviousPage moved, so at page 1 the same page is
        /// shown again.
        /// </summary>
        private void previousPage()
        {
            if (comic == null)
                return;
            Waiting();
            comic.PreviousPage();
            loadPage();
            DoneWaiting();
        }

        /// <summary>
        /// Common step after every page change. The title reads page/count and name, e.g. "3/24
        /// Name".
        /// </summary>
        private void loadPage()
        {
            Settings.CurrentPage = comic.PageNumber;
            this.Text = string.Format("{0}/{1} {2}", comic.PageNumber, comic.PageCount, comic.ComicName);
            for (int i = 0; i < menuPage.MenuItems.Count; i++)
            {
                if (i + 1 == comic.PageNumber)
                {
                    menuPage.MenuItems[i].Checked = true;
                }
                else
                {
                    menuPage.MenuItems[i].Checked = false;
                }
            }
            // A page wider than tall sets landscape, e.g. 800 by 600 gives true and 600 by 800
            // gives false; a page with no image leaves the setting as it was.
            if (Settings.AutoRotate)
            {
                if (comic.CurrentImage != null)
                {
                    if (comic.CurrentImage.Width > comic.CurrentImage.Height)
                    {
                        Settings.Landscape = true;
                    }
                    else
                    {
                        Settings.Landscape = false;
                    }
                }
            }
            if (Settings.Fullscreen || (fullscreen && Settings.AutoRotate))
            {
                display.BlockResize();
                goFullScreen();
            }
            display.PageImage = comic.CurrentImage;
            // With no image there is nothing new to draw, so the view is refreshed to clear the
            // old one.
            if (comic.CurrentImage == null)
            {
                display.Refresh();
            }
            // Moves the current file and page into the recent list on every page change, then
            // rebuilds that menu from it.
            Settings.AddRecentFile(Settings.CurrentFile, comic.PageNumber);
            initRecentMenuItems();
            bookmark();
            displayControls();
            // Lets the comic prepare the following page once the current one is shown.
            comic.PreloadNextPage();
        }

        private void Form1_Click(object sender, EventArgs e)
        {
            aboutLabel.Visible = false;
            lnkHome.Visible = false;
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            aboutLabel.Visible = true;
            lnkHome.Visible = true;
        }

        private void menuFullscreen_Click(object sender, EventArgs e)
        {
            toggleFullscreen();
        }

        private void zoomIn()
        {
            display.ZoomIn();
            Settings.Zoom = display.Zoom;
        }

        private void zoomOut()
        {
            display.ZoomOut();
            Settings.Zoom = display.Zoom;
        }

        private void menuZoomIn_Click(object sender, EventArgs e)
        {
            zoomIn();
        }

        private void menuZoomOut_Click(object sender, EventArgs e)
        {
            zoomOut();
        }

        /// <summary>
        /// Runs both phases of an action at once, for input with no separate press and release such
        /// as sensor taps and double clicks.
        /// </summary>
        private void doAction(InputActions action)
        {
            doAction(action, true);
            doAction(action, false);
        }

        /// <summary>
        /// On press, only scrolling and zooming act; on release, only the page, file, fullscreen,
        /// lens, fit and bookmark actions act. A key press and its release therefore trigger each
        /// action once.
        /// </summary>
        private void doAction(InputActions action, bool down)
        {
            if (down)
            {
                switch (action)
                {
                    case InputActions.ScrollDown:
                        scrollDown();
                        break;
                    case InputActions.ScrollUp:
                        scrollUp();
                        break;
                    case InputActions.ScrollLeft:
                        display.ScrollLeft();
                        break;
                    case InputActions.ScrollRight:
                        display.ScrollRight();
                        break;
                    case InputActions.ZoomIn:
                        zoomIn();
                        break;
                    case InputActions.ZoomOut:
                        zoomOut();
                        break;
                }
            }
            else
            {
                switch (action)
                {
                    case InputActions.Fullscreen:
                        toggleFullscreen();
                        break;
                    case InputActions.NextComic:
                        nextFile();
                        break;
                    case InputActions.NextPage:
                        nextPage();
                        break;
                    case InputActions.PreviousComic:
                        previousFile();
                        break;
                    case InputActions.PreviousPage:
                        previousPage();
                        break;
                    case InputActions.ClearLense:
                        display.ClearLense();
                        break;
                    case InputActions.ToggleDragging:
                        Settings.Dragging = !Settings.Dragging;
                        display.ClearLense();
                        break;
                    case InputActions.ToggleFit:
                        display.Fit = !display.Fit;
                        Settings.Fit = display.Fit;
                        Settings.Zoom = display.Zoom;
                        break;
                    case InputActions.Bookmark:
                        bookmarkPage();
                        break;
                }
            }
        }

        /// <summary>
        /// When the view cannot scroll further down, ScrollChangesPage turns the page instead.
        /// </summary>
        private void scrollDown()
        {
            if (!display.ScrollDown())
            {
                if (Settings.ScrollChangesPage)
                {
                    nextPage();
                }
            }
        }

        private void scrollUp()
        {
            if (!display.ScrollUp())
            {
                if (Settings.ScrollChangesPage)
                {
                    previousPage();
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// The page view draws the form surface; base.OnPaint is not called, so handlers on the
        /// Paint event do not run.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            display.render(e.Graphics);
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            keypress(e, true);
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            keypress(e, false);
        }

        /// <summary>
        /// Any key hides the About text; the arrow keys and Enter map to the actions chosen in
        /// Settings.
        /// </summary>
        private void keypress(KeyEventArgs e, bool down)
        {
            aboutLabel.Visible = false;
            lnkHome.Visible = false;
            if (e.KeyCode == Keys.Up)
            {
                doAction(Settings.ButtonUp, down);
            }
            if (e.KeyCode == Keys.Down)
            {
                doAction(Settings.ButtonDown, down);
            }
            if (e.KeyCode == Keys.Left)
            {
                doAction(Settings.ButtonLeft, down);
            }
            if (e.KeyCode == Keys.Right)
            {
                doAction(Settings.ButtonRight, down);
            }
            if (e.KeyCode == Keys.Enter)
            {
                doAction(Settings.ButtonAction, down);
            }
        }

        private void displayControls()
        {
            displayControls(false);
        }

        /// <summary>
        /// Buttons show when asked or when ShowControls is set. On Smartphone InitializeButtons
        /// never creates them, so they are not touched there.
        /// </summary>
        private void displayControls(bool show)
        {
            show = show || Settings.ShowControls;
            if (!Settings.Smartphone)
            {
                btnLowerLeft.Visible = show;
                btnLowerRight.Visible = show;
                btnLowerCenter.Visible = show;
            }
        }

        // Preferences
        private void menuOptions_Click(object sender, EventArgs e)
        {
            // On Smartphone this item is labelled Exit and closes the form.
            if (Settings.Smartphone)
            {
                this.Close();
                return;
            }
            Preferences pr = new Preferences();
            pr.ShowDialog();
            pr.Save();
            // After the dialog, the controls, sensor and bookmarks are reapplied from the saved
            // preferences; initTouchPro creates the sensor only if it does not exist yet.
            displayControls();
            pr.Dispose();
            initTouchPro();
            initBookmarks();
        }

        // Next Button
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Focus goes back to the page view so later key presses reach its key handlers.
            this.display.Focus();
            nextPage();
            displayControls();
        }

        // Back Button
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.display.Focus();
            previousPage();
            displayControls();
        }

        // FullScreen Button
        private void btnFull_Click(object sender, EventArgs e)
        {
            this.display.Focus();
            this.toggleFullscreen();
            displayControls();
        }

        private void menuAddBookmark_Click(object sender, EventArgs e)
        {
            bookmarkPage();
        }

        /// <summary>
        /// Asks for a name, defaulting to the current bookmark or the comic name, then stores the
        /// current file and page under it and makes it current. An empty name stores nothing.
        /// </summary>
        private void bookmarkPage()
        {
            if (comic == null)
                return;
            string name = Settings.CurrentBookmark;
            if (name == null)
                name = comic.ComicName;
            name = Microsoft.VisualBasic.Interaction.InputBox("Bookmark Name:", "Bookmark", name, 0, 0);
            // The sensor is initialised again once the input box has closed.
            if (sensor != null)
            {
                sensor.Init();
            }
            if (name != "")
            {
                Settings.CurrentBookmark = name;
                Settings.AddBookmark(Settings.CurrentBookmark, Settings.CurrentFile, Settings.CurrentPage);
                initBookmarks();
            }
        }

        /// <summary>
        /// Called after page and file changes; moves the current bookmark to the current file and
        /// page only when auto-update is on and a comic is open.
        /// </summary>
        private void bookmark()
        {
            if (Settings.CurrentBookmark != null && comic != null && Settings.AutoUpdateBookmarks)
            {
                Settings.AddBookmark(Settings.CurrentBookmark, Settings.CurrentFile, Settings.CurrentPage);
                initBookmarks();
            }
        }

        /// <summary>
        /// Opens the address through the system's default handler.
        /// </summary>
        private void lnkHome_Click(object sender, EventArgs e)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = @"http://forum.xda-developers.com/showthread.php?t=455313";
            // Mono opens no URL itself; the desktop's opener does.
            try
            {
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                Process.Start("xdg-open", psi.FileName);
            }
        }

        private void Form1_ParentChanged(object sender, EventArgs e)
        {
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
            firstLoad();
        }

        /// <summary>
        /// Runs the startup load once. A path given on the command line wins and starts without a
        /// bookmark; otherwise the last file reopens at its last page. Refresh paints the form
        /// before the load. Any exception is shown as text in the About label instead of ending the
        /// app.
        /// </summary>
        private void firstLoad()
        {
            if (loaded)
                return;
            loaded = true;
            this.Refresh();
            try
            {
                if (_args.Length > 0)
                {
                    Settings.CurrentBookmark = null;
                    // A shell gives relative paths, and folders with a trailing separator.
                    load(Path.GetFullPath(_args[0]).TrimEnd(Path.DirectorySeparatorChar));
                }
                else if (Settings.CurrentFile != null)
                {
                    load(Settings.CurrentFile, Settings.CurrentPage);
                }
            }
            catch (Exception ex)
            {
                aboutLabel.TextAlign = ContentAlignment.TopLeft;
                aboutLabel.Font = new Font(Font.Name, 7f, Font.Style);
                aboutLabel.Text = ex.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The sensor is released and cleared here, with the other components.
            if (disposing && sensor != null)
            {
                sensor.Dispose();
                sensor = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the Back, FS and Next buttons along the bottom edge, only when not on Smartphone.
        /// On a 480 by 536 client, Back sits at the left edge, Next ends at 406 + 74 = 480, and all
        /// end at 495 + 41 = 536; the anchors keep them on the bottom edge, and the outer two on
        /// their sides, after a resize.
        /// </summary>
        private void InitializeButtons()
        {
            // Buttons for PDAs
            if (!Settings.Smartphone)
            {
                this.btnLowerCenter = new ComicReader.PDAButton();
                this.btnLowerRight = new ComicReader.PDAButton();
                this.btnLowerLeft = new ComicReader.PDAButton();

                this.btnLowerCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
                this.btnLowerCenter.BackColor = System.Drawing.Color.White;
                this.btnLowerCenter.Location = new System.Drawing.Point(200, 495);
                this.btnLowerCenter.Name = "btnLowerCenter";
                this.btnLowerCenter.Size = new System.Drawing.Size(78, 41);
                this.btnLowerCenter.TabIndex = 5;
                this.btnLowerCenter.Text = "FS";
                this.btnLowerCenter.Click += new System.EventHandler(this.btnFull_Click);
                // 
                // btnLowerRight
                // 
                this.btnLowerRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
                this.btnLowerRight.BackColor = System.Drawing.Color.White;
                this.btnLowerRight.Location = new System.Drawing.Point(406, 495);
                this.btnLowerRight.Name = "btnLowerRight";
                this.btnLowerRight.Size = new System.Drawing.Size(74, 41);
                this.btnLowerRight.TabIndex = 2;
                // Next and Back are left out of tab order, so focus stays with the page view.
                this.btnLowerRight.TabStop = false;
                this.btnLowerRight.Text = "Next";
                this.btnLowerRight.Click += new System.EventHandler(this.btnNext_Click);
                // 
                // btnLowerLeft
                // 
                this.btnLowerLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom)));
                this.btnLowerLeft.BackColor = System.Drawing.Color.White;
                this.btnLowerLeft.Location = new System.Drawing.Point(0, 495);
                this.btnLowerLeft.Name = "btnLowerLeft";
                this.btnLowerLeft.Size = new System.Drawing.Size(78, 41);
                this.btnLowerLeft.TabIndex = 1;
                this.btnLowerLeft.TabStop = false;
                this.btnLowerLeft.Text = "Back";
                this.btnLowerLeft.Click += new System.EventHandler(this.btnBack_Click);

                this.Controls.Add(btnLowerCenter);
                this.Controls.Add(btnLowerRight);
                this.Controls.Add(btnLowerLeft);
            }
        }
    }
}
