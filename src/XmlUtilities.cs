/*
 * Keeps all settings and bookmarks in one static Root that an XmlSerializer reads from and writes
 * to an XML file. LoadSettings remembers the path and replaces root, and SaveSettings writes root
 * back to the path of the last LoadSettings, so a load has to come first. Defaults come from the
 * field initializers: the serializer builds a new Root and sets only the elements present in the
 * file, so an element missing from it keeps its default.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace ComicReader
{
    /// <summary>
    /// The settings file as plain XML: LoadSettings reads it into root, and SaveSettings writes
    /// root back to the same file.
    /// </summary>
    public static class XmlUtilities
    {
        /// <summary>
        /// LoadSettings replaces this object rather than filling it, so a reference kept to an
        /// earlier Root or one of its nodes goes on seeing the old values.
        /// </summary>
        public static Root root = new Root();
        private static string _path;
        private static XmlSerializer serializer = new XmlSerializer(typeof(Root));

        /// <summary>
        /// A missing file, as on the first start, gives the defaults.
        /// </summary>
        public static void LoadSettings(string path)
        {
            // Kept even when no file exists yet, so the first SaveSettings creates the file here.
            _path = path;
            // Reset before reading, so a missing file gives defaults and not the previous
            // settings; if Deserialize throws, the exception reaches the caller and root stays at
            // these defaults.
            root = new Root();
            if (File.Exists(path))
            {
                using (Stream stream = File.OpenRead(path))
                {
                    root = (Root)serializer.Deserialize(stream);
                }
            }
        }

        public static void SaveSettings()
        {
            // File.Create truncates an existing file, so the whole file is rewritten from root.
            using (Stream stream = File.Create(_path))
            {
                serializer.Serialize(stream, root);
            }
        }

        /// <summary>
        /// The XML's root element; by the serializer's defaults its children are named after these
        /// fields, Settings and Extra.
        /// </summary>
        public class Root
        {
            public SettingsNode Settings = new SettingsNode();
            public ExtraNode Extra = new ExtraNode();
        }

        /// <summary>
        /// One field for each value Settings reads or writes, holding its default until the file
        /// sets it.
        /// </summary>
        public class SettingsNode
        {
            public bool Manga;
            public bool AutoRotate;
            public bool AutoScroll;
            public bool Landscape;
            public bool Dragging = true;
            public bool LoadNext;
            public bool LoadPrompt;
            public bool AssociateCBZ;
            public bool AssociateZip;
            public int PixelsPerRotation = 100;
            public bool Fullscreen;
            public bool HighQuality;
            public bool Lense;
            public bool LenseOriginal;
            public int LenseHeight = -1;
            public int LenseWidth = -1;
            public Point LenseOffset;
            public bool OffsetLense;
            public bool ExitFullscreen = true;
            public bool DraggableLense = true;
            /// <summary>
            /// Enum fields are written by member name, so renaming an InputActions member leaves
            /// files that hold the old name unreadable.
            /// </summary>
            public InputActions ButtonAction = InputActions.ToggleFit;
            public InputActions ButtonUp = InputActions.ScrollUp;
            public InputActions ButtonDown = InputActions.ScrollDown;
            public InputActions ButtonDoubleClick = InputActions.Fullscreen;
            public InputActions ButtonLeft = InputActions.PreviousPage;
            public InputActions ButtonRight = InputActions.NextPage;
            public InputActions HTCLeft = InputActions.PreviousPage;
            public InputActions HTCRight = InputActions.NextPage;
            public InputActions HTCAction = InputActions.Fullscreen;
            public int DoubleTapTime = 500;
            public bool ScrollChangesPage = true;
            public bool DisplayControls = true;
            public bool ControlsOnTopRight;
            public bool TouchPro;
            public bool TouchProWheel;
            public bool LenseAutoSize;
            public int Padding = 5;
            public int Sensitivity = 5;
            public bool AutoHideControls;
            public bool AutoUpdateBookmarks;
            public string CurrentFile;
            public int CurrentPage = 1;
            public bool DisplayFilename;
            public bool DisplayPageNumer;
            public bool Fit = true;
            public double Zoom = 1;
            public string LastDirectory;
            public string CurrentBookmark;
            public List<string> RecentFiles = new List<string>();
            /// <summary>
            /// Worked out when a Root is built, so a file without this element gets the temp folder
            /// of the machine that reads it.
            /// </summary>
            public string TempDirectory = Path.GetTempPath();
            public int DragRange = 20;
            public bool Smartphone;
        }

        /// <summary>
        /// Bookmarks: each has a name (its url), a category and an item, the "path?page" it
        /// opens.
        /// </summary>
        public class ExtraNode
        {
            public List<Entry> Entries = new List<Entry>();

            /// <summary>
            /// Names in the category in stored order, which is the order Add appended them; an
            /// unknown category gives an empty array.
            /// </summary>
            public string[] Urls(string category)
            {
                List<string> urls = new List<string>();
                foreach (Entry entry in Entries)
                {
                    if (entry.Category == category)
                    {
                        urls.Add(entry.Url);
                    }
                }
                return urls.ToArray();
            }

            /// <summary>
            /// Returns false with item null when no entry has this name in this category.
            /// </summary>
            public bool Bookmark(string path, string category, out string item)
            {
                Entry entry = Find(path, category);
                item = entry == null ? null : entry.Item;
                return entry != null;
            }

            /// <summary>
            /// The item is the path, '?' and the page: path comic.cbz and page 12 give
            /// comic.cbz?12.
            /// </summary>
            public void Add(string path, int page, string category)
            {
                Add(path, path + "?" + page, category);
            }

            /// <summary>
            /// A name already stored in the category gets the new item.
            /// </summary>
            public void Add(string path, string item, string category)
            {
                // New entries go to the end of Entries; an existing one keeps its place and only
                // its item changes, so a name stays unique within a category as long as entries
                // come through Add.
                Entry entry = Find(path, category);
                if (entry == null)
                {
                    entry = new Entry();
                    entry.Url = path;
                    entry.Category = category;
                    Entries.Add(entry);
                }
                entry.Item = item;
            }

            /// <summary>
            /// Exact, case-sensitive match of name and category; the first such entry wins.
            /// </summary>
            private Entry Find(string path, string category)
            {
                return Entries.Find(e => e.Url == path && e.Category == category);
            }

            /// <summary>
            /// Removes the name from every category at once.
            /// </summary>
            public void Remove(string path)
            {
                Entries.RemoveAll(e => e.Url == path);
            }
        }

        public class Entry
        {
            public string Url;
            public string Category;
            public string Item;
        }
    }
}
