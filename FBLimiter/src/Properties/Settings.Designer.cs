
namespace FBLimiter.Properties
{
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class Settings : System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance;

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		static Settings()
		{
			defaultInstance = (System.Configuration.ApplicationSettingsBase.Synchronized(new Settings()) as Settings);
		}

		public Settings()
		{
		}
	}
}
