namespace ComicReader
{
	/// <summary>
	/// An event raised during extraction to inform users of current file's progress
	/// </summary>
	public class ExtractionProgressEventArgs {
		public string	FileName;
		public long		FileSize;
		public long		BytesExtracted;
		/// <summary>
		/// Set apart from FileSize and BytesExtracted; nothing here keeps them consistent.
		/// </summary>
		public double	PercentComplete;
		public bool		ContinueOperation = true;
	}
}
