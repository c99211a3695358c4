/*
 * Builds a comic from a ZIP archive. The constructor scans the entries once with a forward-only
 * stream, keeps image file names as pages, and remembers each entry by name. Loading a page
 * reopens the archive, finds the remembered entry, and copies its decompressed bytes to one fixed
 * temp file whose path it returns.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace ComicReader {
	public class ZipComic : Comic {
		private static IImagingFactory factory = new ImagingFactory();
		
		private string zipfile;
		public override string ComicName {
			get {
				return Path.GetFileNameWithoutExtension(zipfile);
			}
		}

		/// <summary>
		/// Duplicate names keep the last entry seen here, yet each copy is still added to Pages.
		/// </summary>
		Dictionary<string, ZipEntry> files = new Dictionary<string, ZipEntry>();

		public ZipComic(string filename) {
			zipfile = filename;
			
			int timer = Environment.TickCount;
			// Collects entries in one forward pass. Pages are keyed by their whole name in the
			// archive, folders included, so pages of the same name in different folders stay apart.
			using (ZipInputStream zipIS = new ZipInputStream(File.OpenRead(filename))) {
				ZipEntry file;
				while ((file = zipIS.GetNextEntry()) != null) {
					if (file.IsFile && Comic.isImageFile(file.Name)) {
						Pages.Add(file.Name);
						files[file.Name] = file;
					}
				}
			}
			Pages.Sort(Comic.CompareFileNames);
			Console.WriteLine("Zip File searched in {0}ms", Environment.TickCount - timer);
		}
		protected override string loadPage(int page) {
			int time = Environment.TickCount;
			using (ZipFile zip = new ZipFile(zipfile)) {
				ZipEntry file = files[Pages[page]];

				time = Environment.TickCount;
				// Each page overwrites this same file, so only the most recent page's path stays
				// valid.
				string tempFile = Path.Combine(Settings.TempDirectory, "tempzip.bmp");
				using (Stream source = zip.GetInputStream(file))
				using (Stream dest = File.Open(tempFile, FileMode.Create)) {

					Console.WriteLine("Obtained Stream in {0}ms", Environment.TickCount - time);
					
					// Copies in 16 KB chunks until Read returns zero at the end of the entry.
					byte[] buffer = new byte[16384];
					int bytesRead;
					while (true) {
						bytesRead = source.Read(buffer, 0, buffer.Length);
						if (bytesRead <= 0) {
							break;
						}
						dest.Write(buffer, 0, bytesRead);
					}
					dest.Close();
				}
				Console.WriteLine("Decompressed in {0}ms", Environment.TickCount - time);
				return tempFile;
			}
		}
	}
}
