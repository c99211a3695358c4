/*
 * Builds a comic from a folder's image files, sorted in natural file-name order; each page is the
 * file's own path.
 */
using System;
using System.IO;

namespace ComicReader {
	public class DirComic : Comic {
		public string directory;

		public DirComic(string filename) {
			// Given a file rather than a folder, the comic uses the folder that contains it.
			if (!Directory.Exists(filename)) {
				directory = Path.GetDirectoryName(filename);
			} else {
				directory = filename;
			}
			string[] fileNames = Directory.GetFiles(directory);
			foreach (string file in fileNames) {
				if(Comic.isImageFile(file)) {
					Pages.Add(file);
				}
			}
			Pages.Sort(Comic.CompareFileNames);
		}
		public override string ComicName {
			get {
				return Path.GetFileName(directory);
			}
		}
		protected override string loadPage(int page) {
			return Pages[page];
		}
	}
}
