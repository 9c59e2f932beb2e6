using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SoltaLor.SharedNet20
{
    /// <summary>
    /// A form's saved place, size and window state, kept by form name in one file per user
    /// (FormSettings.xml in the user's application data folder, SoltaLor).
    /// </summary>
    public class FormSettings
    {
        public string FormName { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public FormWindowState WindowState { get; set; }

        public FormSettings()
        {
        }

        public FormSettings(string formName)
        {
            FormName = formName;
        }

        public static string SettingsFile
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SoltaLor"), "FormSettings.xml");
            }
        }

        /// <returns>The settings saved for the form, or null when none are.</returns>
        public static FormSettings GetSetting(string formName)
        {
            return Load().Find(s => s.FormName == formName);
        }

        /// <summary>Saves the settings, replacing those saved before under the same name.</summary>
        public static void SaveSetting(FormSettings settings)
        {
            List<FormSettings> all = Load();
            all.RemoveAll(s => s.FormName == settings.FormName);
            all.Add(settings);
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            using (FileStream stream = File.Create(SettingsFile))
                new XmlSerializer(typeof(List<FormSettings>)).Serialize(stream, all);
        }

        private static List<FormSettings> Load()
        {
            if (!File.Exists(SettingsFile))
                return new List<FormSettings>();
            try
            {
                using (FileStream stream = File.OpenRead(SettingsFile))
                    return (List<FormSettings>)new XmlSerializer(typeof(List<FormSettings>)).Deserialize(stream);
            }
            catch (InvalidOperationException)
            {
                return new List<FormSettings>();
            }
        }
    }
}
