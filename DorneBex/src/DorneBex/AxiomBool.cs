
namespace DorneBex {
	/// <summary>A boolean value that may also be left undefined.</summary>
	public enum AxiomBool {
		/// <summary>Undefined value</summary>
		Undefined = -1,
		/// <summary>False</summary>
		False = 0,
		/// <summary>True</summary>
		True,
	}
}
