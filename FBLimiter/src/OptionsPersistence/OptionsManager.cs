/*
 * Keeps a single Options object in memory and stores it as XML at FileHelper.OptionsFileLocation.
 * The lazily created instance loads in its constructor, so the first read of Instance reads the
 * file. Callers change Options in place and call Save to write it back. Load and Save both swallow
 * every exception, so a missing or unreadable file gives default options and a failed write goes
 * unreported.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using FBLimiter.Models;
using FBLimiterShared.Helpers;

namespace OptionsPersistence
{
    internal class OptionsManager
    {
        static OptionsManager mInstance;
        Options mOptions;

        public static OptionsManager Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new OptionsManager();
                return mInstance;
            }
        }

        public OptionsManager()
        {
            Load();
        }

        public Options Options
        {
            get { return mOptions; }
        }

        private void CreateDefaultOptions()
        {
            mOptions = new Options();
        }

        public void Save()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Options));
            FileStream stream = null;
            try
            {
                // FileMode.Create replaces any existing file's contents before serialising.
                stream = new FileStream(FileHelper.OptionsFileLocation, FileMode.Create, FileAccess.Write);
                serializer.Serialize(stream, mOptions);
            }
            catch
            {
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        public void Load()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Options));
            FileStream stream = null;
            try
            {
                stream = new FileStream(FileHelper.OptionsFileLocation, FileMode.Open, FileAccess.Read);
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are prohibited and no resolver is set, so a file that contains a DTD throws
                // here and falls through to default options.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    mOptions = (Options)serializer.Deserialize(reader);
                }
            }
            catch
            {
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            // Covers a missing file, a parse error and a failed open, none of which assign
            // mOptions.
            if (mOptions == null)
                CreateDefaultOptions();
        }
    }
}
