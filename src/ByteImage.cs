using ICSharpCode.SharpZipLib.Zip;

using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ComicReader
{
    /// <summary>
    /// Holds a copy of a bitmap's pixels as 16-bit RGB565: two bytes per pixel, with rows Stride
    /// bytes apart.
    /// </summary>
    public class ByteImage
    {
        private byte[] _pixels;
        private int _stride;
        private Bitmap _original;
        private BitmapData _data;

        public int Mark1;

        public int Width { get; set; }

        public int Height { get; set; }

        public ByteImage(Bitmap bitmap, bool allowSave)
        {
            _original = bitmap;

            // With allowSave the bitmap stays locked until Save copies the buffer back. Otherwise
            // it is unlocked at once.
            if (allowSave)
            {
                _data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                        ImageLockMode.ReadWrite,
                                        PixelFormat.Format16bppRgb565);
            }
            else
            {
                _data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                        ImageLockMode.ReadOnly,
                                        PixelFormat.Format16bppRgb565);
            }
            
            // Rows may be padded, so the buffer is sized by Stride rather than Width*2.
            _pixels = new byte[_data.Height * _data.Stride];
            Marshal.Copy(_data.Scan0, _pixels, 0, _pixels.Length);
            _stride = _data.Stride;
            Width = _data.Width;
            Height = _data.Height;
            if (!allowSave)
            {
                _original.UnlockBits(_data);
                _original = null;
                _data = null;
            }
        }

        public void Save()
        {
            // Does nothing unless allowSave was set, or after the first call.
            if (_original != null)
            {
                Marshal.Copy(_pixels, 0, _data.Scan0, _pixels.Length);
                _original.UnlockBits(_data);
                _original = null;
                _data = null;
            }
        }

        public void Mark(int x, int y)
        {
        }

        public byte getGreyPixel(int x, int y)
        {
            // Example: stride 480, x=3, y=2 gives byte 966.
            int startByte = _stride * y + x*2;

            byte b0 = _pixels[startByte];
            byte b1 = _pixels[startByte+1];

            // The low byte comes first in the buffer.
            int pix = (b1 << 8) | b0;
            int pix1 = pix >> 11;
            int pix2 = (pix >> 5) & 0x3F;
            pix2 >>= 1;     // Since green is worth 64 steps over 32, "fix" it
            int pix3 = pix & 0x1F;

            // All three channels are now 0..31, so the result is 0..31, not 0..255. 0xFFFF gives
            // 31.
            return (byte)((pix1 + pix2 + pix3) / 3);
            
        }
    }
}
