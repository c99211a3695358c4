/*
 * Static facade over the settings object that XmlUtilities loads from Settings.xml in the
 * executable's folder; the static constructor does that load before any member is first used.
 * Nearly every property reads or writes one field of XmlUtilities.root.Settings, sometimes under a
 * different name. Bookmarks sit in XmlUtilities.root.Extra, where the three-argument AddBookmark
 * stores "path?page" values, and recent files are a list of the same form. The two association
 * setters also write to the Windows registry through Associate.
 */
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ComicReader
{
    public static class Settings
    {
        /// <summary>
        /// Category passed to Extra by Bookmarks, Bookmark and the three-argument AddBookmark; the
        /// two-argument AddBookmark takes its category from the caller instead.
        /// </summary>
        public const string BOOKMARK_CATEGORY="Bookmark";
        /// <summary>
        /// The class in the registry's classes root that the associated extensions name.
        /// </summary>
        public const string FILE_CLASS = "ComicReader";
        /// <summary>
        /// Runs once, before the first access to any member. If LoadSettings throws, the runtime
        /// raises a TypeInitializationException on that access and on every later one, leaving the
        /// class unusable for the rest of the run.
        /// </summary>
        static Settings()
        {
            // GetDirectoryName returns the folder without a trailing separator, hence the added
            // backslash.
            XmlUtilities.LoadSettings(Path.GetDirectoryName(Application.ExecutablePath) + @"\Settings.xml");
        }

        public static bool Manga
        {
            get { return XmlUtilities.root.Settings.Manga; }
            set { XmlUtilities.root.Settings.Manga = value; }
        }
        public static bool AutoRotate
        {
            get { return XmlUtilities.root.Settings.AutoRotate; }
            set { XmlUtilities.root.Settings.AutoRotate = value; }
        }
        public static bool AutoScroll
        {
            get { return XmlUtilities.root.Settings.AutoScroll; }
            set { XmlUtilities.root.Settings.AutoScroll = value; }
        }
        /// <summary>
        /// Preferences shows this as two radio buttons, with Portrait as its negation.
        /// </summary>
        public static bool Landscape
        {
            get { return XmlUtilities.root.Settings.Landscape; }
            set { XmlUtilities.root.Settings.Landscape = value; }
        }
        public static bool Dragging
        {
            get { return XmlUtilities.root.Settings.Dragging; }
            set { XmlUtilities.root.Settings.Dragging = value; }
        }
        public static bool LoadNext
        {
            get { return XmlUtilities.root.Settings.LoadNext; }
            set { XmlUtilities.root.Settings.LoadNext = value; }
        }
        public static bool LoadPrompt
        {
            get { return XmlUtilities.root.Settings.LoadPrompt; }
            set { XmlUtilities.root.Settings.LoadPrompt = value; }
        }
        public static bool AssociateCBZ
        {
            get { return XmlUtilities.root.Settings.AssociateCBZ; }
            // Stores the value, then touches the registry on every assignment, even an unchanged
            // one; Preferences.Save assigns it on each save.
            set {
                XmlUtilities.root.Settings.AssociateCBZ = value;
                Associate(value, ".cbz", ".cbr");
            }
        }
        public static bool AssociateZip
        {
            get { return XmlUtilities.root.Settings.AssociateZip; }
            // Same pattern for .rar and .zip; if the registry call throws, the XML value has
            // already changed.
            set {
                XmlUtilities.root.Settings.AssociateZip = value;
                Associate(value, ".rar", ".zip");
            }
        }
        /// <summary>
        /// Ticked, the extensions open with this program, which gets the file as its first
        /// argument. Unticked, only the extensions that name this program's class are removed.
        /// </summary>
        private static void Associate(bool associate, params string[] extensions)
        {
            if (associate)
            {
                // The class's open command runs this executable with the quoted file path as its
                // one argument. An empty value name sets the key's default value, and SetValue
                // creates missing keys. Unticking leaves this class key in place and touches only
                // the extension keys.
                Registry.SetValue(Registry.ClassesRoot.Name + @"\" + FILE_CLASS + @"\shell\open\command", "",
                                  "\"" + Application.ExecutablePath + "\" \"%1\"");
            }
            foreach (string extension in extensions)
            {
                if (associate)
                {
                    // Points the extension's default value at FILE_CLASS, replacing any class it
                    // named before.
                    Registry.SetValue(Registry.ClassesRoot.Name + @"\" + extension, "", FILE_CLASS);
                }
                else if (FILE_CLASS.Equals(Registry.GetValue(Registry.ClassesRoot.Name + @"\" + extension, "", null)))
                {
                    // Reached only when the extension currently names FILE_CLASS. GetValue returns
                    // null for a missing key and Equals(null) is false, so absent extensions and
                    // those naming other classes are left alone. DeleteSubKeyTree removes the
                    // whole extension key with its subkeys.
                    Registry.ClassesRoot.DeleteSubKeyTree(extension);
                }
            }
        }
        /// <summary>
        /// Preferences edits this in the range 0 to 1000.
        /// </summary>
        public static int PixelsPerRotation
        {
            get { return XmlUtilities.root.Settings.PixelsPerRotation; }
            set { XmlUtilities.root.Settings.PixelsPerRotation = value; }
        }
        public static bool Fullscreen
        {
            get { return XmlUtilities.root.Settings.Fullscreen; }
            set { XmlUtilities.root.Settings.Fullscreen = value; }
        }
        public static bool HighQuality
        {
            get { return XmlUtilities.root.Settings.HighQuality; }
            set { XmlUtilities.root.Settings.HighQuality = value; }
        }
        public static bool Lense
        {
            get { return XmlUtilities.root.Settings.Lense; }
            set { XmlUtilities.root.Settings.Lense = value; }
        }
        public static bool LenseUsesOriginalSize
        {
            // Backed by the field LenseOriginal; true matches the Original Image choice in
            // Preferences, false the 2X Zoom choice.
            get { return XmlUtilities.root.Settings.LenseOriginal; }
            set { XmlUtilities.root.Settings.LenseOriginal = value; }
        }
        public static int LenseHeight
        {
            // Preferences limits height and width to 1 to 1000, and its constructor throws when a
            // stored value lies outside.
            get { return XmlUtilities.root.Settings.LenseHeight; }
            set { XmlUtilities.root.Settings.LenseHeight = value; }
        }
        public static int LenseWidth
        {
            get { return XmlUtilities.root.Settings.LenseWidth; }
            set { XmlUtilities.root.Settings.LenseWidth = value; }
        }
        public static int ClickOffsetX
        {
            // Offset in pixels from the lens centre to the point a tap counts at; Preferences
            // writes it the moment the sample lens is tapped, not on Save.
            get { return XmlUtilities.root.Settings.LenseOffset.X; }
            set {
                XmlUtilities.root.Settings.LenseOffset.X = value; 
            }
        }
        public static int ClickOffsetY
        {
            get { return XmlUtilities.root.Settings.LenseOffset.Y; }
            set {
                XmlUtilities.root.Settings.LenseOffset.Y = value;
            }
        }
        public static bool OffsetLense
        {
            get { return XmlUtilities.root.Settings.OffsetLense; }
            set { 
                XmlUtilities.root.Settings.OffsetLense = value; 
            }
        }
        public static bool ExitFullscreen
        {
            get { return XmlUtilities.root.Settings.ExitFullscreen; }
            set { XmlUtilities.root.Settings.ExitFullscreen = value; }
        }
        public static bool DraggableLense
        {
            get { return XmlUtilities.root.Settings.DraggableLense; }
            set { XmlUtilities.root.Settings.DraggableLense = value; }
        }
        public static InputActions ButtonAction
        {
            // Bindings are stored as InputActions values; Preferences lists and parses them by
            // member name, so renaming a member changes what its boxes show.
            get { return XmlUtilities.root.Settings.ButtonAction; }
            set { XmlUtilities.root.Settings.ButtonAction = value; }
        }
        public static InputActions ButtonUp
        {
            get { return XmlUtilities.root.Settings.ButtonUp; }
            set { XmlUtilities.root.Settings.ButtonUp = value; }
        }
        public static InputActions ButtonDown
        {
            get { return XmlUtilities.root.Settings.ButtonDown; }
            set { XmlUtilities.root.Settings.ButtonDown = value; }
        }
        public static InputActions ButtonDoubleClick
        {
            get { return XmlUtilities.root.Settings.ButtonDoubleClick; }
            set { XmlUtilities.root.Settings.ButtonDoubleClick = value; }
        }
        public static InputActions ButtonLeft
        {
            get { return XmlUtilities.root.Settings.ButtonLeft; }
            set { XmlUtilities.root.Settings.ButtonLeft = value; }
        }
        public static InputActions ButtonRight
        {
            get { return XmlUtilities.root.Settings.ButtonRight; }
            set { XmlUtilities.root.Settings.ButtonRight = value; }
        }
        public static InputActions HTCLeft
        {
            get { return XmlUtilities.root.Settings.HTCLeft; }
            set { XmlUtilities.root.Settings.HTCLeft = value; }
        }
        public static InputActions HTCRight
        {
            get { return XmlUtilities.root.Settings.HTCRight; }
            set { XmlUtilities.root.Settings.HTCRight = value; }
        }
        public static InputActions HTCAction
        {
            get { return XmlUtilities.root.Settings.HTCAction; }
            set { XmlUtilities.root.Settings.HTCAction = value; }
        }
        public static int DoubleTapTime
        {
            // Preferences labels this in milliseconds and allows 0 to 10000.
            get { return XmlUtilities.root.Settings.DoubleTapTime;  }
            set { XmlUtilities.root.Settings.DoubleTapTime=value; }
        }
        public static bool ScrollChangesPage
        {
            get { return XmlUtilities.root.Settings.ScrollChangesPage; }
            set { XmlUtilities.root.Settings.ScrollChangesPage = value; }
        }
        public static bool ShowControls
        {
            // Backed by the field DisplayControls.
            get { return XmlUtilities.root.Settings.DisplayControls; }
            set { XmlUtilities.root.Settings.DisplayControls=value; }
        }
        public static bool ControlsOnTopRight
        {
            get { return XmlUtilities.root.Settings.ControlsOnTopRight; }
            set { XmlUtilities.root.Settings.ControlsOnTopRight = value; }
        }
        public static bool TouchPro
        {
            get { return XmlUtilities.root.Settings.TouchPro; }
            set { XmlUtilities.root.Settings.TouchPro = value; }
        }
        public static bool TouchProWheel
        {
            get { return XmlUtilities.root.Settings.TouchProWheel; }
            set { XmlUtilities.root.Settings.TouchProWheel = value; }
        }
        public static bool LenseAutoSize
        {
            get { return XmlUtilities.root.Settings.LenseAutoSize; }
            set { XmlUtilities.root.Settings.LenseAutoSize = value; }
        }
        public static int Padding
        {
            get { return XmlUtilities.root.Settings.Padding; }
            set { XmlUtilities.root.Settings.Padding = value; }
        }
        public static int Sensitivity
        {
            // Preferences edits this with a track bar limited to 1 to 30; its constructor throws
            // when the stored value lies outside.
            get { return XmlUtilities.root.Settings.Sensitivity; }
            set { XmlUtilities.root.Settings.Sensitivity = value; }
        }
        public static string[] Bookmarks{
            // Whatever Extra.Urls returns for the Bookmark category; Preferences lists these
            // strings and passes a chosen one to DeleteBookmark.
            get { return XmlUtilities.root.Extra.Urls(BOOKMARK_CATEGORY);}
        }
        public static bool Bookmark(string path, out string item)
        {
            // Looks the path up in the Bookmark category; the bool comes from Extra.Bookmark,
            // which also sets item through its out parameter.
            return XmlUtilities.root.Extra.Bookmark(path, BOOKMARK_CATEGORY, out item);
        }
        public static void AddBookmark(string path, string category)
        {
            // Unlike the three-argument overload, this stores CurrentPage rather than "file?page"
            // and files it under the caller's category. The type of the third argument picks the
            // overload: an int selects the other one.
            XmlUtilities.root.Extra.Add(path, CurrentPage,category);
        }
        public static void DeleteBookmark(string path)
        {
            // Removes by path alone; no category is passed.
            XmlUtilities.root.Extra.Remove(path);
        }
        public static bool AutoHideControls
        {
            get { return XmlUtilities.root.Settings.AutoHideControls; }
            set { XmlUtilities.root.Settings.AutoHideControls = value; }
        }
        public static bool AutoUpdateBookmarks
        {
            get { return XmlUtilities.root.Settings.AutoUpdateBookmarks; }
            set { XmlUtilities.root.Settings.AutoUpdateBookmarks = value; }
        }
        public static string CurrentFile{
            get { return XmlUtilities.root.Settings.CurrentFile; }
            set { XmlUtilities.root.Settings.CurrentFile = value; }
        }
        public static int CurrentPage
        {
            // Read by the two-argument AddBookmark, so it must hold the wanted page before that
            // call.
            get { return XmlUtilities.root.Settings.CurrentPage; }
            set { XmlUtilities.root.Settings.CurrentPage = value; }
        }
        public static bool DisplayFilename
        {
            get { return XmlUtilities.root.Settings.DisplayFilename; }
            set { XmlUtilities.root.Settings.DisplayFilename = value; }
        }
        public static bool DisplayPageNumer
        {
            get { return XmlUtilities.root.Settings.DisplayPageNumer; }
            set { XmlUtilities.root.Settings.DisplayPageNumer = value; }
        }
        public static bool Fit
        {
            get { return XmlUtilities.root.Settings.Fit; }
            set { XmlUtilities.root.Settings.Fit = value; }
        }
        public static double Zoom
        {
            get { return XmlUtilities.root.Settings.Zoom; }
            set { XmlUtilities.root.Settings.Zoom = value; }
        }
        public static string LastDirectory
        {
            get { return XmlUtilities.root.Settings.LastDirectory; }
            set { XmlUtilities.root.Settings.LastDirectory = value; }
        }
        /// <summary>
        /// The name of the bookmark being read, null when none.
        /// </summary>
        public static string CurrentBookmark
        {
            get { return XmlUtilities.root.Settings.CurrentBookmark; }
            set { XmlUtilities.root.Settings.CurrentBookmark = value; }
        }
        /// <summary>
        /// "path?page" entries, newest first.
        /// </summary>
        public static List<string> RecentFiles
        {
            // Returns the stored list itself, so AddRecentFile and any caller edit it in place.
            get { return XmlUtilities.root.Settings.RecentFiles; }
        }
        /// <summary>
        /// Puts the file first with its page, drops its older entry and keeps at most ten.
        /// </summary>
        public static void AddRecentFile(string path, int page)
        {
            // Drops every entry whose text before the first '?' equals the path, so a file appears
            // once. For ["a?3", "b?7"] and AddRecentFile("b", 9), removal leaves ["a?3"] and the
            // insert gives ["b?9", "a?3"].
            RecentFiles.RemoveAll(file => file.Split('?')[0] == path);
            RecentFiles.Insert(0, path + "?" + page);
            // When the list exceeds ten, for instance eleven after an insert, RemoveRange cuts
            // everything from index 10 on, dropping the oldest entries.
            if (RecentFiles.Count > 10)
            {
                RecentFiles.RemoveRange(10, RecentFiles.Count - 10);
            }
        }
        /// <summary>
        /// Stores file and page under the name, replacing a bookmark of the same name.
        /// </summary>
        public static void AddBookmark(string name, string file, int page)
        {
            // The value joins file and page with '?', the same form as RecentFiles entries.
            XmlUtilities.root.Extra.Add(name, file + "?" + page, BOOKMARK_CATEGORY);
        }
        /// <summary>
        /// The "path?page" stored under the name, or null.
        /// </summary>
        public static string GetBookmark(string name)
        {
            string item;
            // The bool result is ignored; item holds whatever Extra.Bookmark put in its out
            // parameter.
            Bookmark(name, out item);
            return item;
        }
        public static string TempDirectory
        {
            get { return XmlUtilities.root.Settings.TempDirectory; }
            set { XmlUtilities.root.Settings.TempDirectory = value; }
        }
        /// <summary>
        /// How far in pixels a tap may move and still count as a tap.
        /// </summary>
        public static int DragRange
        {
            get { return XmlUtilities.root.Settings.DragRange; }
            set { XmlUtilities.root.Settings.DragRange = value; }
        }
        /// <summary>
        /// The layout without on-screen buttons.
        /// </summary>
        public static bool Smartphone
        {
            get { return XmlUtilities.root.Settings.Smartphone; }
            set { XmlUtilities.root.Settings.Smartphone = value; }
        }
        
    }
}
