/*
 * Five icon choices with implicit values zero to four, None first.
 */
namespace DorneBex {
	public enum AxiomMessageBoxIcon {
		None,
		Info,
		Warning,
		Error,
		Question
	}
}
