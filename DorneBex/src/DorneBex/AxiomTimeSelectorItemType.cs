namespace DorneBex {
	/// <summary>Item type.</summary>
	public enum AxiomTimeSelectorItemType {
		/// <summary>The label of a day.</summary>
		DayLabel,
		/// <summary>A time label.</summary>
		TimeLabel,
		/// <summary>A regular item.</summary>
		Item,
	}
}
