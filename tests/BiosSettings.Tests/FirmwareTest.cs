using System;
using System.IO;
using System.Security;
using System.Xml;
using BiosSettings.Dasl;
using BiosSettings.Data;
using HP.Mobile.Shared;
using Xunit;

namespace BiosSettings.Tests
{
    [CollectionDefinition("Firmware", DisableParallelization = true)]
    public class FirmwareCollection
    {
    }

    /// <summary>
    /// Each test starts from a fresh copy of the firmware stand-in's settings.xml and leaves the
    /// shared DASLWrapper with no password cached.
    /// </summary>
    [Collection("Firmware")]
    public abstract class FirmwareTest : IDisposable
    {
        protected readonly DASLWrapper dasl = DASLWrapper.Instance;
        protected readonly string settingsFile = Path.GetTempFileName();

        protected FirmwareTest()
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "settings.xml"), settingsFile, true);
            Environment.SetEnvironmentVariable("BIOS_SETTINGS_FILE", settingsFile);
        }

        protected static SecureString Secure(string text)
        {
            return SecurityUtils.StringToSecureString(text);
        }

        /// <summary>
        /// The settings as the program reads them at startup.
        /// </summary>
        protected static XmlDocument Query()
        {
            AllBiosSettingsData all = new AllBiosSettingsData();
            Assert.Equal(0, all.LastErrorCode);
            return all.BiosSettingXMLDoc;
        }

        public void Dispose()
        {
            dasl.SetAdminPassword(new SecureString());
            Environment.SetEnvironmentVariable("BIOS_SETTINGS_FILE", null);
            File.Delete(settingsFile);
        }
    }
}
