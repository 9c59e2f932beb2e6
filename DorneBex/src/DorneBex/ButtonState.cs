namespace DorneBex {
	/// <summary>The possible states for the button image.</summary>
	public enum ButtonState {
		/// <summary>Normal state.</summary>
		Normal,
		/// <summary>Down state.</summary>
		Down,
		/// <summary>Mouse-over state.</summary>
		Over,
		/// <summary>Disabled state.</summary>
		Disabled
	}
}
