namespace DorneBex {
	/// <summary>
	/// Represents to which button image a color should be assigned.
	/// </summary>
	public enum ButtonType {
		/// <summary>
		/// The button is the "up" arrow button of a group or scrollbar (DorneBex.AxiomScroller).
		/// </summary>
		Up,
		/// <summary>
		/// The button is the "down" arrow button of a group or scrollbar (DorneBex.AxiomScroller).
		/// </summary>
		Down,
		/// <summary>
		/// The button is the thumb in a scrollbar (DorneBex.AxiomScroller).
		/// </summary>
		Scroller
	}
}
