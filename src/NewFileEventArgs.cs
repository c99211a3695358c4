namespace ComicReader
{
	/// <summary>
	/// An event raised when finding each new file durin enumeration of archives
	/// </summary>
	public class NewFileEventArgs {
		public NewFileEventArgs(RARFileInfo fileInfo) {
			this.fileInfo = fileInfo;
		}
                
		/// <summary>
		/// Stores the reference passed in; null is not rejected.
		/// </summary>
		public RARFileInfo fileInfo;
	}	
}
