namespace LocalModels
{
	/// <summary>
	/// A row of a data table; ID is its key.
	/// </summary>
	public class LocalBean
	{
		/// <summary>
		/// The row's id.
		/// </summary>
		public int ID;
	}
}
