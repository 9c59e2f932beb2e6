/*
 * An internal interface, by default access, declaring two settable colors and a style string.
 */
using System.Drawing;

namespace StyledControls {
	interface IGradientStyle {
		Color Color1 { get; set; }
		Color Color2 { get; set; }
		string Style { get; set; }
	}
}
