/*
 * Builds a comic from a RAR archive: the constructor lists image entry names and sorts them
 * naturally, and each page load extracts its entry to a temp file.
 */
using System;
using System.IO;

namespace ComicReader {
	public class RarComic : Comic {
		private string _filename;

		public RarComic(string filename) {
			_filename = filename;
			
			int time = Environment.TickCount;

			string[] fileNames = ClsUnrarReader.GetFiles(filename);
			foreach (string file in fileNames) {
				if(Comic.isImageFile(file)) {
					Pages.Add(file);
				}
			}
			Pages.Sort(Comic.CompareFileNames);
			Console.WriteLine("Files Listed in {0}ms", Environment.TickCount - time);
		}

		public override string ComicName {
			get {
				return Path.GetFileNameWithoutExtension(_filename);
			}
		}
		/// <summary>
		/// Every call extracts again, and the path returned is reused by the next extraction.
		/// </summary>
		protected override string loadPage(int page) {
			return ClsUnrarReader.GetFile(_filename, Pages[page]);
		}
	}
}
