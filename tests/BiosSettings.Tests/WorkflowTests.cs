/*
 * Runs whole user flows through DASLWrapper against each test's own copy of settings.xml: reading
 * the information panel, setting, checking, changing and clearing the admin password, writing and
 * refusing settings, and reordering the UEFI boot list. After each write, Query re-reads the file
 * through AllBiosSettingsData, so the asserts check what was stored. The singleton keeps the admin
 * password cached between calls, and the base Dispose clears it. Return codes seen here: 0
 * success, 1 unsupported setting, 5 value refused, 6 password refused.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BiosSettings.Data;
using BiosSettings.Resources;
using Xunit;

namespace BiosSettings.Tests
{
    public class WorkflowTests : FirmwareTest
    {
        [Fact]
        public void StartReadsTheInformationPanel()
        {
            XmlDocument doc = Query();
            BiosData info = new BiosData();
            info.LoadSettings(doc);
            Assert.Equal("Example Computer Works", info.Manufacturer);
            Assert.Equal("EXA1234567", info.SerialNumber);
            Assert.Equal("0F1E2D3C-4B5A-6978-8796-A5B4C3D2E1F0", info.UUID);
            Assert.Equal("16 GB", info.MemorySize);

            // With the Total Memory Size entry removed, the size drops from "16 GB" to "8 GB", so
            // LoadSettings uses that entry when it is present.
            XmlNode total = doc.SelectSingleNode("//HPBiosSetting[Name='Total Memory Size']");
            total.ParentNode.RemoveChild(total);
            info.LoadSettings(doc);
            Assert.Equal("8 GB", info.MemorySize);
        }

        [Fact]
        public void StartupPasswordIsChecked()
        {
            // The fresh copy has no password stored, so the first one is accepted without a
            // current one.
            Assert.Equal(0, dasl.SetAdminPassword(Secure("Right1!")));

            Assert.False(dasl.ValidateAdminPassword(Secure("Wrong1!")));
            // A failed check sets code 6 and the invalid-password message; a successful check
            // resets the code to 0.
            Assert.Equal(6, dasl.error.LastErrorCode);
            Assert.Equal(Resource.Error_BIOS_InvalidAdminPassword, dasl.error.LastErrorMsg);

            Assert.True(dasl.ValidateAdminPassword(Secure("Right1!")));
            Assert.Equal(0, dasl.error.LastErrorCode);
        }

        [Fact]
        public void PasswordIsCreatedChangedAndCleared()
        {
            bool isSet = false;
            Assert.Equal(0, dasl.SetAdminPassword(Secure("First1!")));
            // Reading IsSet from a fresh Query shows the password was written to the file, and
            // GetIsSetAdminPassword agrees.
            Assert.Equal("true", dasl.GetIsSetValue(AllBiosSettingsData.SetupPasswordStr, Query()));
            Assert.Equal(0, dasl.GetIsSetAdminPassword(ref isSet));
            Assert.True(isSet);

            // The password contains &, < and a space, which checks that XML-special characters
            // survive the round trip.
            Assert.Equal(0, dasl.SetAdminPassword(Secure("Pa&s <1")));
            Assert.True(dasl.ValidateAdminPassword(Secure("Pa&s <1")));

            // An empty SecureString clears the password, so IsSet reads false afterwards.
            Assert.Equal(0, dasl.SetAdminPassword(Secure("")));
            Assert.Equal(0, dasl.GetIsSetAdminPassword(ref isSet));
            Assert.False(isSet);
        }

        [Fact]
        public void PasswordChangeNeedsTheCurrentOne()
        {
            // A password stored before the program started: nothing is cached yet
            File.WriteAllText(settingsFile, File.ReadAllText(settingsFile).Replace(
                "<Name>Setup Password</Name>\n    <Value></Value>", "<Name>Setup Password</Name>\n    <Value>Old1!</Value>"));
            // The file was edited directly, so a password exists on disk but DASLWrapper has none
            // cached.
            Assert.Equal("true", dasl.GetIsSetValue(AllBiosSettingsData.SetupPasswordStr, Query()));

            // The change is refused with 6 until the old password has been validated; after that
            // the same call succeeds.
            Assert.Equal(6, dasl.SetAdminPassword(Secure("New1!")));
            Assert.True(dasl.ValidateAdminPassword(Secure("Old1!")));
            Assert.Equal(0, dasl.SetAdminPassword(Secure("New1!")));
            Assert.True(dasl.ValidateAdminPassword(Secure("New1!")));
        }

        [Fact]
        public void SettingsAreWrittenAndRefused()
        {
            Assert.Equal(0, dasl.SetSetting(AllBiosSettingsData.SecureBootStr, "Disable"));
            // The integer overload stores the number as the text "10".
            Assert.Equal(0, dasl.SetSetting(AllBiosSettingsData.MinimumLengthStr, 10));
            XmlDocument doc = Query();
            Assert.False(dasl.ConvertEnableDisableToBool(dasl.GetStringValueFromXMLFile(AllBiosSettingsData.SecureBootStr, doc)));
            Assert.Equal("10", dasl.GetStringValueFromXMLFile(AllBiosSettingsData.MinimumLengthStr, doc));

            // A word outside the allowed values returns 5 and leaves the stored "Enable"
            // unchanged.
            Assert.Equal(5, dasl.SetSetting(AllBiosSettingsData.USBDeviceBootStr, "Sometimes"));
            Assert.Equal("Enable", dasl.GetStringValueFromXMLFile(AllBiosSettingsData.USBDeviceBootStr, Query()));

            // A name the file does not know returns 1 with the command-not-supported message.
            Assert.Equal(1, dasl.SetSetting("Wake On Moon", "Enable"));
            Assert.Equal(Resource.Error_BIOS_CommandNotSupport, dasl.error.LastErrorMsg);

            // With a password set, writes are authorised by the cached one
            Assert.Equal(0, dasl.SetAdminPassword(Secure("Right1!")));
            // No password is passed here; the write succeeds with the one cached by
            // SetAdminPassword.
            Assert.Equal(0, dasl.SetSetting(AllBiosSettingsData.ShutdownOnDCStr, "Enable"));
            Assert.Equal("Enable", dasl.GetStringValueFromXMLFile(AllBiosSettingsData.ShutdownOnDCStr, Query()));
        }

        [Fact]
        public void BootOrderIsRearranged()
        {
            // The reversed list is sent back as one comma-joined string and read back element by
            // element.
            List<string> order = dasl.GetElementsFromXMLFile(AllBiosSettingsData.UEFIBootOrderStr, Query());
            order.Reverse();
            Assert.Equal(0, dasl.SetSetting(AllBiosSettingsData.UEFIBootOrderStr, string.Join(",", order)));
            Assert.Equal(order, dasl.GetElementsFromXMLFile(AllBiosSettingsData.UEFIBootOrderStr, Query()));

            // Swapping the last entry for an unknown device makes the whole write fail with 5, and
            // the previous order stays.
            List<string> unknown = order.Take(order.Count - 1).Concat(new[] { "Floppy B" }).ToList();
            Assert.Equal(5, dasl.SetSetting(AllBiosSettingsData.UEFIBootOrderStr, string.Join(",", unknown)));
            Assert.Equal(order, dasl.GetElementsFromXMLFile(AllBiosSettingsData.UEFIBootOrderStr, Query()));
        }
    }
}
