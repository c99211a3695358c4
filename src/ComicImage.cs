/*
 * Holds one decoded page: its size, the imaging interfaces it came from, and the bitmaps made from
 * them.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace ComicReader 
{
    public class ComicImage 
    {
        /// <summary>
        /// Set by each page load, so the next page change can release the previous image first.
        /// </summary>
        public static ComicImage LastInstance = null;

        public int Width { get; set; }
        public int Height { get; set; }
        public IImage IImage { get; set; }
        public IBitmapImage IBitmapImage { get; set; }
        public Bitmap Bitmap { get; set; }
        public Bitmap Sized { get; set; }

        /// <summary>
        /// Releases each held resource once and nulls its field, so a second call does nothing.
        /// </summary>
        public void Dispose() 
        {
            if (IImage != null) 
            {
                ImagingFactory.Release(IImage);
                IImage = null;
            }
            if (IBitmapImage != null) 
            {
                ImagingFactory.Release(IBitmapImage);
                IBitmapImage = null;
            }
            if (Bitmap != null) 
            {
                Bitmap.Dispose();
                Bitmap = null;
            }
            if (Sized != null) 
            {
                Sized.Dispose();
                Sized = null;
            }
        }
    }
}
