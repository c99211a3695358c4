/*
 * Support for the UI tests: each test gets a new temp folder with its own settings file, builds
 * its comics there as image files, ZIP archives or stored RAR archives, then starts the main
 * window and waits for it to load. Fields and methods of the forms, private ones included, are
 * reached by reflection through Get and Call, which Tap and Paint use to play a tap or capture
 * what a control draws. Pages are one colour with a black square in the middle, so PageColor and
 * AssertShows tell which page is shown by sampling away from that square.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ComicReader;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ComicReader.Tests
{
    /// <summary>
    /// Comics made on the spot, a fresh settings file, and reach into the forms' private parts.
    /// </summary>
    static class Helpers
    {
        /// <summary>
        /// A new empty folder with the defaults of a first start loaded from a settings file in it.
        /// </summary>
        public static string FreshStart()
        {
            // Runs the static constructor of Settings now if it hasn't run yet, so it runs before
            // the fresh settings are loaded below rather than at some later first use.
            RuntimeHelpers.RunClassConstructor(typeof(Settings).TypeHandle);
            // The GUID in N format, 32 hex digits without hyphens, makes the folder new for each
            // call.
            string dir = Path.Combine(Path.GetTempPath(), "comics-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            XmlUtilities.LoadSettings(Path.Combine(dir, "Settings.xml"));
            return dir;
        }

        public static string Folder(string parent, string name)
        {
            string dir = Path.Combine(parent, name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A page of one colour with a black square in its middle.
        /// </summary>
        public static byte[] Page(Color color, int width, int height, ImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (MemoryStream stream = new MemoryStream())
            {
                graphics.Clear(color);
                // The 20-pixel square sits centred: on a 300x450 page it covers x 140..159 and y
                // 215..234.
                graphics.FillRectangle(Brushes.Black, width / 2 - 10, height / 2 - 10, 20, 20);
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }

        public static byte[] Png(Color color)
        {
            return Page(color, 300, 450, ImageFormat.Png);
        }

        /// <summary>
        /// A folder of three pages: red, green and blue.
        /// </summary>
        public static string ThreePages(string parent, string name)
        {
            string dir = Folder(parent, name);
            File.WriteAllBytes(Path.Combine(dir, "p1.png"), Png(Color.Red));
            File.WriteAllBytes(Path.Combine(dir, "p2.png"), Png(Color.Lime));
            File.WriteAllBytes(Path.Combine(dir, "p3.png"), Png(Color.Blue));
            return dir;
        }

        public static void Zip(string path, params object[] namesAndData)
        {
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                // Arguments come as pairs, name then bytes, each pair one entry in the given
                // order, which is also their order in the archive.
                for (int i = 0; i < namesAndData.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry((string)namesAndData[i]));
                    byte[] data = (byte[])namesAndData[i + 1];
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                }
            }
        }

        /// <summary>
        /// A RAR 4 archive with stored entries.
        /// </summary>
        public static void Rar(string path, params object[] namesAndData)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new byte[] { 0x52, 0x61, 0x72, 0x21, 0x1A, 0x07, 0x00 });
                RarBlock(writer, new byte[] { 0x73, 0, 0, 13, 0, 0, 0, 0, 0, 0, 0 });
                for (int i = 0; i < namesAndData.Length; i += 2)
                {
                    byte[] name = Encoding.ASCII.GetBytes((string)namesAndData[i]);
                    byte[] data = (byte[])namesAndData[i + 1];
                    // Each header is built in memory first, so RarBlock can checksum its finished
                    // bytes before writing them; the data follows right after its header.
                    MemoryStream header = new MemoryStream();
                    BinaryWriter h = new BinaryWriter(header);
                    h.Write((byte)0x74);
                    h.Write((ushort)0x8000);
                    h.Write((ushort)(2 + 30 + name.Length));
                    h.Write((uint)data.Length);
                    h.Write((uint)data.Length);
                    h.Write((byte)2);
                    h.Write((uint)Crc(data));
                    h.Write((uint)0x50210000);
                    h.Write((byte)20);
                    h.Write((byte)0x30);
                    h.Write((ushort)name.Length);
                    h.Write((uint)0x20);
                    h.Write(name);
                    RarBlock(writer, header.ToArray());
                    writer.Write(data);
                }
                writer.Write(new byte[] { 0xC4, 0x3D, 0x7B, 0x00, 0x40, 0x07, 0x00 });
            }
        }

        private static void RarBlock(BinaryWriter writer, byte[] fromType)
        {
            // Ahead of each block goes the low 16 bits of the CRC-32 of the block's bytes.
            writer.Write((ushort)(Crc(fromType) & 0xFFFF));
            writer.Write(fromType);
        }

        private static long Crc(byte[] data)
        {
            Crc32 crc = new Crc32();
            crc.Update(data);
            return crc.Value;
        }

        /// <summary>
        /// Starts the main window as Program.Main does and lets it load its comic.
        /// </summary>
        public static Form1 Start(params string[] args)
        {
            Form1 form = new Form1(args);
            form.Show();
            // Polls the form's loaded field up to 200 times, 10 ms apart, pumping messages
            // between, so about two seconds at most; the form is returned even if it never loaded.
            for (int i = 0; i < 200 && !Get<bool>(form, "loaded"); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return form;
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Walks from the runtime type up through its base types, so protected members such as
            // OnMouseDown are found on whichever class declares them; the first method with the
            // right name and number of parameters is invoked, whatever their types.
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                foreach (MethodInfo info in type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (info.Name == method && info.GetParameters().Length == args.Length)
                    {
                        return info.Invoke(target, args);
                    }
                }
            }
        }

        public static T Get<T>(object target, string field)
        {
            // Unlike Call, looks only on the runtime type, where private fields declared on base
            // types aren't found.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static void Tap(Control control, int x, int y)
        {
            // Down then up at the same point with the left button, as a single tap.
            Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>
        /// What the control paints, as a bitmap of its size.
        /// </summary>
        public static Bitmap Paint(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height, PixelFormat.Format32bppRgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // OnPaint is called directly on a Graphics over a bitmap of the control's size, so
                // nothing has to appear on screen.
                Call(control, "OnPaint", new PaintEventArgs(graphics, control.ClientRectangle));
            }
            return bitmap;
        }

        /// <summary>
        /// The colour of the page that is loaded, away from its black square.
        /// </summary>
        public static Color PageColor()
        {
            Bitmap bitmap = Comic.Current.CurrentImage.Bitmap;
            // A quarter of the way in: on a 300x450 page that is (75,112), well away from the
            // square at 140..159, 215..234.
            return bitmap.GetPixel(bitmap.Width / 4, bitmap.Height / 4);
        }

        /// <summary>
        /// The page shows the colour, give or take what JPEG and GIF change.
        /// </summary>
        public static void AssertShows(Color color)
        {
            Color shown = PageColor();
            // Eight either way per channel: for Lime (0,255,0) the shown red must lie within -8..8
            // and green within 247..263.
            Assert.InRange(shown.R, color.R - 8, color.R + 8);
            Assert.InRange(shown.G, color.G - 8, color.G + 8);
            Assert.InRange(shown.B, color.B - 8, color.B + 8);
        }
    }
}
