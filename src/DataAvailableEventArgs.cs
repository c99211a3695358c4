namespace ComicReader
{
	/// <summary>
	/// An event that is raised when decompressed data is available
	/// </summary>
	public class DataAvailableEventArgs
	{
		/// <summary>
		/// Readonly fixes only the reference; a handler can still change the bytes.
		/// </summary>
		public readonly byte[] Data;
		public bool ContinueOperation=true;

		public DataAvailableEventArgs(byte[] data)
		{
			Data=data;
		}
	}
}
