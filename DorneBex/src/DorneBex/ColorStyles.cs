namespace DorneBex {
	/// <summary>
	/// Represents predefined color style collections for most DorneBex controls.
	/// </summary>
	public enum ColorStyles {
		/// <summary>
		/// Indicates that colors shouldn't be altered by a style collection.
		/// </summary>
		None,
		/// <summary>
		/// Aqua blue (default Outlook style)
		/// </summary>
		Default,
		/// <summary>
		/// Gold (grayish yellow) color style
		/// </summary>
		Gold,
		/// <summary>
		/// Red color style
		/// </summary>
		Red,
		/// <summary>
		/// Green color style
		/// </summary>
		Green,
		/// <summary>
		/// Blue color style
		/// </summary>
		Blue
	}
}
