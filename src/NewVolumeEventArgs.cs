namespace ComicReader
{
	/// <summary>
	/// An event that is raised when an archive is continued in a new volume
	/// and we need the name of the new volume
	/// </summary>
	public class NewVolumeEventArgs
	{
		public string VolumeName;
		public bool ContinueOperation=true;

		public NewVolumeEventArgs(string volumeName)
		{
			VolumeName=volumeName;
		}
	}

	public class MissingVolumeEventArgs
	{
		public string VolumeName;
		/// <summary>
		/// Unlike NewVolumeEventArgs, this defaults to false until a handler sets it.
		/// </summary>
		public bool ContinueOperation;

		public MissingVolumeEventArgs(string volumeName)
		{
			VolumeName = volumeName;
		}
	}
}
