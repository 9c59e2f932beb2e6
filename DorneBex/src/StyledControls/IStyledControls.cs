namespace StyledControls {
	/// <summary>Controls that take a colour style (Color1, Color2, Style of IGradientStyle).</summary>
	interface I_Color : IGradientStyle { }
	interface IMessageBoxStyled : IGradientStyle { }
	interface IColorizedControl : IGradientStyle { }
	interface ISkinnedControl : IGradientStyle { }
	interface IUnMergeable : IGradientStyle { }
	interface IAxiom : IGradientStyle { }
	interface IChangeStyle : IGradientStyle { }
}
