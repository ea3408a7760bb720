namespace Tida
{
	/// <summary>
	/// Sorteringsordning för listview
	/// </summary>
	public enum SortOrder
	{
		/// <summary>
		/// Numeric values are fixed, so stored or compared ints keep their meaning.
		/// </summary>
		eAscending = 0,
		/// <summary>
		/// Any value other than zero is not ascending.
		/// </summary>
		eDescending = 1
	}
}
