/*
 * Stores one archive entry's details as public fields and derives its extraction progress as a
 * percentage of the unpacked size.
 */
using System;

namespace ComicReader
{
	/// <summary>
	/// Class encapsulating RAR file information from native 
	/// RAR DLL structure
	/// </summary>
	public class RARFileInfo {
		public string   FileName;
		public bool			ContinuedFromPrevious;
		public bool			ContinuedOnNext;
		public bool			IsDirectory;
		public long			PackedSize;
		public long			UnpackedSize;
		public int			HostOS;
		public long			FileCRC;
		public DateTime		FileTime;
		public int			VersionToUnpack;
		public int			Method;
		public int			FileAttributes;
		public long			BytesExtracted;

		public double	PercentComplete {
			get {
				// An UnpackedSize of zero returns 0 rather than dividing by zero; otherwise, for
				// example, 512 of 2048 bytes gives 25.
				if (this.UnpackedSize != 0) {
					return ((double)this.BytesExtracted / this.UnpackedSize) * 100;
				} else {
					return 0;
				}
			}
		}
	}
}
