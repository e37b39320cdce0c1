namespace MRUSample
{
    /// <summary>
    /// Provides MRU interface.
    /// </summary>
	public interface IMRUClient
	{
		/// <summary>
		/// Client implements this method to open a MRU file. 
		/// </summary>
		/// <param name="fileName">The full filename of the file to open</param>
		void OpenMRUFile(string fileName);
	}
}
