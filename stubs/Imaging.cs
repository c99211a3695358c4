// Stand-in for the Windows CE Imaging API (IImagingFactory, IImage, IBitmapImage,
// IBasicBitmapOps), which is part of Windows CE and can't be had here. Only the members that the
// program calls, doing the work with System.Drawing. Its objects are released through
// ImagingFactory.Release instead of Marshal.ReleaseComObject.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace ComicReader
{
    public enum PixelFormatID
    {
        PixelFormat32bppRGB = (int)PixelFormat.Format32bppRgb
    }

    public enum InterpolationHint
    {
        InterpolationHintBilinear,
        InterpolationHintAveraging
    }

    public struct ImageInfo
    {
        public uint Width;
        public uint Height;
    }

    public interface IImage
    {
        void GetImageInfo(out ImageInfo info);
    }

    public interface IBitmapImage
    {
        void GetSize(out Size size);
        void LockBits(ref Rectangle rect, uint flags, PixelFormatID pixelFormat, out IBitmapData lockedBitmapData);
        void UnlockBits(ref IBitmapData lockedBitmapData);
    }

    public interface IBasicBitmapOps
    {
        void Resize(uint width, uint height, PixelFormatID pixelFormat, InterpolationHint hints, out IBitmapImage bitmap);
    }

    public interface IImagingFactory
    {
        void CreateImageFromFile(string filename, out IImage image);
        void CreateBitmapFromImage(IImage image, uint width, uint height, PixelFormatID pixelFormat, InterpolationHint hints, out IBitmapImage bitmap);
        void CreateBitmapFromBuffer(ref IBitmapData bitmapData, out IBitmapImage bitmap);
    }

    public class ImagingFactory : IImagingFactory
    {
        /// <summary>
        /// Reads the file whole at once, since the same temp file is overwritten with the next
        /// page. A file that can't be decoded fails with a COMException.
        /// </summary>
        public void CreateImageFromFile(string filename, out IImage image)
        {
            MemoryStream data = new MemoryStream(File.ReadAllBytes(filename));
            try
            {
                image = new DecodedImage(Image.FromStream(data));
            }
            catch (ArgumentException e)
            {
                throw new COMException("Unable to decode " + filename, e);
            }
        }

        public void CreateBitmapFromImage(IImage image, uint width, uint height, PixelFormatID pixelFormat, InterpolationHint hints, out IBitmapImage bitmap)
        {
            bitmap = new BitmapImage(Draw(((DecodedImage)image).Image, width, height, pixelFormat, hints));
        }

        /// <summary>
        /// The bitmap is made over the buffer, not over a copy of it, so the buffer must stay
        /// valid for as long as the bitmap is used.
        /// </summary>
        public void CreateBitmapFromBuffer(ref IBitmapData bitmapData, out IBitmapImage bitmap)
        {
            bitmap = new BitmapImage(new Bitmap((int)bitmapData.Width, (int)bitmapData.Height, bitmapData.Stride, (PixelFormat)bitmapData.PixelFormat, bitmapData.Scan0));
        }

        /// <summary>
        /// Frees the bitmap behind an object of this API; null is passed over.
        /// </summary>
        public static void Release(object imagingObject)
        {
            IDisposable disposable = imagingObject as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Bilinear, or averaging over the source pixels for InterpolationHintAveraging.
        /// </summary>
        internal static Bitmap Draw(Image source, uint width, uint height, PixelFormatID pixelFormat, InterpolationHint hints)
        {
            Bitmap bitmap = new Bitmap((int)width, (int)height, (PixelFormat)pixelFormat);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                graphics.InterpolationMode = hints == InterpolationHint.InterpolationHintAveraging ?
                    InterpolationMode.HighQualityBilinear : InterpolationMode.Bilinear;
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                graphics.DrawImage(source, new Rectangle(0, 0, (int)width, (int)height),
                    0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
            }
            return bitmap;
        }
    }

    class DecodedImage : IImage, IDisposable
    {
        public Image Image;

        public DecodedImage(Image image)
        {
            Image = image;
        }

        public void GetImageInfo(out ImageInfo info)
        {
            info.Width = (uint)Image.Width;
            info.Height = (uint)Image.Height;
        }

        public void Dispose()
        {
            Image.Dispose();
        }
    }

    class BitmapImage : IBitmapImage, IBasicBitmapOps, IDisposable
    {
        private Bitmap _bitmap;
        private BitmapData _locked;

        public BitmapImage(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        public void GetSize(out Size size)
        {
            size = _bitmap.Size;
        }

        public void LockBits(ref Rectangle rect, uint flags, PixelFormatID pixelFormat, out IBitmapData lockedBitmapData)
        {
            _locked = _bitmap.LockBits(rect, (ImageLockMode)flags, (PixelFormat)pixelFormat);
            lockedBitmapData = new IBitmapData();
            lockedBitmapData.Width = (uint)_locked.Width;
            lockedBitmapData.Height = (uint)_locked.Height;
            lockedBitmapData.Stride = _locked.Stride;
            lockedBitmapData.PixelFormat = pixelFormat;
            lockedBitmapData.Scan0 = _locked.Scan0;
        }

        public void UnlockBits(ref IBitmapData lockedBitmapData)
        {
            _bitmap.UnlockBits(_locked);
            _locked = null;
        }

        public void Resize(uint width, uint height, PixelFormatID pixelFormat, InterpolationHint hints, out IBitmapImage bitmap)
        {
            bitmap = new BitmapImage(ImagingFactory.Draw(_bitmap, width, height, pixelFormat, hints));
        }

        public void Dispose()
        {
            _bitmap.Dispose();
        }
    }
}
