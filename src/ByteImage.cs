using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ComicReader
{
    /// <summary>
    /// Holds a copy of a bitmap's pixels as 32-bit RGB: four bytes per pixel, with rows Stride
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
                                        PixelFormat.Format32bppRgb);
            }
            else
            {
                _data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                        ImageLockMode.ReadOnly,
                                        PixelFormat.Format32bppRgb);
            }
            
            // Rows may be padded, so the buffer is sized by Stride rather than Width*4.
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
            // Example: stride 1920, x=3, y=2 gives byte 3852.
            int startByte = _stride * y + x*4;

            // Blue, green and red come first in the buffer; each keeps its top 5 bits.
            int red = _pixels[startByte+2] >> 3;
            int green = _pixels[startByte+1] >> 3;
            int blue = _pixels[startByte] >> 3;

            // All three channels are now 0..31, so the result is 0..31, not 0..255. White gives
            // 31.
            return (byte)((red + green + blue) / 3);
            
        }
    }
}
