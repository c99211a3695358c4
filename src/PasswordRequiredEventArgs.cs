namespace ComicReader
{
	/// <summary>
	/// An event that is raised when a new RAR password is required during 
	/// archive operations.	
	/// </summary>
	public class PasswordRequiredEventArgs {
		/// <summary>
		/// A handler that sets nothing leaves an empty password and continuation true.
		/// </summary>
		public string	Password = string.Empty;
		public bool 	ContinueOperation = true;
	}
}
