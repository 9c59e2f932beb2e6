namespace DorneBex
{
    /// <summary>
    /// One named colour style of ColorStyle.config. Every colour is a hex ARGB string read by
    /// ColorStyleManager.ToColor; a new style holds the Default colours.
    /// </summary>
    public class ColorStyle
    {
        public string Name { get; set; } = "Default";
        public string ButtonColor1 { get; set; } = "FF8BA85D";
        public string ButtonColor2 { get; set; } = "FF2C2C2C";
        public string ButtonFocusedColor { get; set; } = "FFB4D37F";
        public string ButtonTextColor { get; set; } = "FFFFFFFF";
        public string FormColor1 { get; set; } = "FF2C2C2C";
        public string FormColor2 { get; set; } = "FF8BA85D";
        public string FormTitleColor1 { get; set; } = "FF515846";
        public string FormTitleColor2 { get; set; } = "FF42463B";
        public string FormTitleTextColor { get; set; } = "FFFFFFFF";
        public string GreenLightColor { get; set; } = "FF93E112";
        public string RedLightColor { get; set; } = "FFE1121B";
        public string UndefinedColor { get; set; } = "FF808080";
    }
}
