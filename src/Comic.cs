using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ComicReader {
	public abstract class Comic {
		public static Comic Current;

		private static IImagingFactory factory = new ImagingFactory();

		private List<string> pages = new List<string>();

		private Object mutex = new Object();

		private int preloadedPage = -1;
		private string preloadedFile = null;

		/// <summary>
		/// Natural sort: runs of digits compare by numeric value, so "page2" comes before "page10";
		/// other runs compare as text. A non-string argument makes the two compare equal.
		/// </summary>
		public static int CompareFileNames (Object x, Object y) {
			string p, q;
			p = x as string;
			if (p == null) {
				return 0;
			}
			q = y as string;
			if (q == null) {
				return 0;
			}
			int pLength = p.Length, qLength = q.Length;
			int i = 0, j = 0;
			int compare = 0;
			while (i < pLength && j < qLength) {
				char a, b;
				char[] pRun = new char[pLength];
				int pRunLength = 0;
				char[] qRun = new char[qLength];
				int qRunLength = 0;
				a = p[i];
				b = q[j];
				
				do {
					pRun[pRunLength++] = a;
					i++; if (i >= pLength) {
						break;
					}
					a = p[i];
				} while (Char.IsDigit(a) == Char.IsDigit(pRun[0]));
				
				do {
					qRun[qRunLength++] = b;
					j++; if (j >= qLength) {
						break;
					}
					b = q[j];
				} while (Char.IsDigit(b) == Char.IsDigit(qRun[0]));
				
				string pRunText = new string(pRun);
				string qRunText = new string(qRun);
				if (Char.IsDigit(pRun[0]) && Char.IsDigit(qRun[0])) {
					// By value, however long the run: without leading zeros, the longer run is the
					// larger, and runs of one length compare digit by digit.
					pRunText = pRunText.TrimEnd('\0').TrimStart('0');
					qRunText = qRunText.TrimEnd('\0').TrimStart('0');
					compare = pRunText.Length != qRunText.Length ? pRunText.Length.CompareTo(qRunText.Length) : String.CompareOrdinal(pRunText, qRunText);
				} else {
					compare = pRunText.CompareTo(qRunText);
				}
				if (compare != 0) {
					return compare;
				}
			}
			// When every run matched, the shorter name sorts first.
			return pLength-qLength; // Longer files later
		}

		public ComicImage CurrentImage { get; set; }

		public abstract string ComicName { get; }

		public static bool isImageFile(string name) {
			name = name.ToLower();
			if (name.EndsWith(".png")|| name.EndsWith(".jpg")	||
				name.EndsWith(".jpeg")	||
				name.EndsWith(".bmp")	||
				name.EndsWith(".gif")	||
				name.EndsWith(".tiff")	|| 
				name.EndsWith(".tif")) {
				return true;
			}
			return false;
		}

		public List<string> Pages {
			get {
				return pages;
			}
		}
		public int PageCount {
			get {
				return Pages.Count;
			}
		}

		public void PreviousPage() {
			GotoPage(PageNumber-1);
		}
		public bool NextPage() {
			if (PageNumber + 1 > PageCount) {
				return false;
			}
			GotoPage(PageNumber + 1);
			return true;
		}

		//preloads the next page
		public void PreloadNextPage() {
			System.Threading.ThreadPool.QueueUserWorkItem(preloadNextPage);
		}
		private void preloadNextPage(Object state) {
			lock(mutex) {
				try {
					// PageNumber is 1-based, so PageNumber % PageCount is the zero-based index of
					// the next page, wrapping to 0 after the last one.
					preloadedPage = PageNumber % PageCount;
					preloadedFile = loadPage(preloadedPage);
				}
				//eg, if the page is deleted (in the case of rar archives)
				//it will be recreated from the archive anyway, normally, this
				//shouldn't happen, but, it's here so the program doesn't crash
				catch(IOException) {
					preloadedFile = null;
					preloadedPage = -1;
				}
			}
		}
		//if a preloaded page is ready, then return it, otherwise, load it and return it
		public void GotoPage(int page) {
			// Held for the whole change, so a preload neither reads the page number halfway
			// through it nor sets the preloaded fields after they are read or cleared.
			lock (mutex) {
				// Page numbers are 1-based; adding PageCount - 1 and taking the modulo wraps both
				// ways, e.g. with 10 pages, page 0 becomes index 9 and page 11 becomes index 0.
				PageNumber = page + PageCount - 1;
				ComicImage image = null;
				PageNumber %= PageCount;
				// Only one decoded page is kept alive; the previous one is disposed before the next is
				// loaded.
				if(ComicImage.LastInstance != null) {
					ComicImage.LastInstance.Dispose();
					ComicImage.LastInstance = null;
				}
				string tempfile = preloadedFile;
				if(tempfile == null || preloadedPage != PageNumber) {
					tempfile = loadPage(PageNumber);
				}
				preloadedFile = null;
				preloadedPage = -1;
				try {
					image = loadFile(tempfile);
				}
				catch(COMException) {
				}
				catch(ArgumentException) {//requires drawing to unallocated memory. This is important to catch at this point
				}
				// Back to 1-based numbering. CurrentImage stays null if the file could not be decoded.
				PageNumber += 1;
				CurrentImage = image;
			}
		}
		public int PageNumber { get; set; }

		protected abstract string loadPage(int page);

		private ComicImage loadFile(string file) {
			ComicImage image = new ComicImage();
			int time = Environment.TickCount;
			IImage i = null;
			IBitmapImage b = null;
			// Set before decoding so GotoPage can dispose this image even if loading fails
			// partway.
			ComicImage.LastInstance = image;
			try {
				factory.CreateImageFromFile(file, out i);
				ImageInfo info;
				i.GetImageInfo(out info);
				image.Width = (int)info.Width;
				image.Height = (int)info.Height;
				double width = info.Width, height = info.Height;
				
				// Fits the image within 1500 by 1500 while keeping its aspect ratio, e.g.
				// 3000x2000 becomes 1500x1000.
				if (width > 1500.0) {
					height = 1500.0 * height / width;
					width = 1500.0;
				}
				if (height > 1500.0) {
					width = 1500.0 * width / height;
					height = 1500.0;
				}
				factory.CreateBitmapFromImage(i, (uint)width, (uint)height, PixelFormatID.PixelFormat32bppRGB, InterpolationHint.InterpolationHintBilinear, out b);

				image.Bitmap = ImageDisplay.IBitmapImageToBitmap(b);

				image.Width = (int)width; image.Height = (int)height;
			}
			finally {
				//per documentation, doing this explicitly may be helpful
				//if they are not getting released
				//e.g., if you don't delete all of the files you read into
				//from RAR archives (each image is a temp file), it will fill up
				//memory, eventually causing a crash
				ImagingFactory.Release(i);
				ImagingFactory.Release(b);
			}

			image.IImage = null;

			Console.WriteLine("Read image in {0}ms", Environment.TickCount - time);
			return image;
		}
	}
}
