namespace HnoTpvUFwcjuae3J8X {
	/// <summary>Controls that take a colour style (Color1, Color2, Style of IGradientStyle).</summary>
	interface I_Color : IGradientStyle { }
	interface KLbgoKottO15aP7Avc : IGradientStyle { }
	interface IColorizedControl : IGradientStyle { }
	interface ISkinnedControl : IGradientStyle { }
	interface IUnMergeable : IGradientStyle { }
	interface IAxiom : IGradientStyle { }
	interface IChangeStyle : IGradientStyle { }
}
