using System;
using System.Collections.Generic;
using System.IO;
using FBLimiterShared.Helpers;
using Xunit;

namespace FBLimiter.Tests
{
    /// <summary>
    /// The files the tests write where an installed client and service keep theirs: what was there
    /// is put back after the run, and a file that was not there is removed.
    /// </summary>
    public sealed class InstalledFiles : IDisposable
    {
        public static readonly string RegistrationFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SoltaLor", "FBLimiter", "Version 1", "System.opt");

        private readonly Dictionary<string, byte[]> found = new Dictionary<string, byte[]>();

        public InstalledFiles()
        {
            foreach (string file in new[] { RegistrationFile, FileHelper.OptionsFileLocation, FileHelper.SitePermissionsFileLocation })
                found[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, byte[]> file in found)
            {
                if (file.Value == null)
                    File.Delete(file.Key);
                else
                    File.WriteAllBytes(file.Key, file.Value);
            }
        }
    }

    [CollectionDefinition(Name)]
    public class InstalledClient : ICollectionFixture<InstalledFiles>
    {
        public const string Name = "Installed client";
    }
}
