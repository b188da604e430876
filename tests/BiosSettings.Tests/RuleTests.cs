/*
 * Checks DASLWrapper's input guards, its XML readers and its word-to-bool converters, and that
 * every Resource string has text. The tests run in the "Firmware" collection, which is not
 * parallelised, because they share the DASLWrapper singleton and the BIOS_SETTINGS_FILE
 * environment variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using BiosSettings.Resources;
using Xunit;

namespace BiosSettings.Tests
{
    public class RuleTests : FirmwareTest
    {
        [Fact]
        public void EmptyRequestsAreRefusedBeforeTheFirmware()
        {
            // The variable now names a file that does not exist, so these calls have no settings
            // file to reach; both empty requests are still expected to return 4.
            Environment.SetEnvironmentVariable("BIOS_SETTINGS_FILE", settingsFile + ".missing");
            Assert.Equal(4, dasl.GetSettings(new List<string>(), new XmlDocument()));
            Assert.Equal(4, dasl.SetSetting("", "Enable"));
            // The second refusal leaves the generic operation-failed message in the shared error
            // object.
            Assert.Equal(Resource.Error_OperationFailed, dasl.error.LastErrorMsg);
        }

        [Fact]
        public void ReadersPickTheNamedSetting()
        {
            XmlDocument doc = new XmlDocument();
            // The first element is padded with spaces, and the possible values are digits so they
            // can be read back as integers.
            doc.LoadXml("<HPBiosSettings><HPBiosSetting><Name>Order</Name><IsSet>true</IsSet>"
                + "<PossibleValues><PossibleValue>4</PossibleValue><PossibleValue>12</PossibleValue></PossibleValues>"
                + "<Elements><Element> USB ODD </Element><Element>Disk</Element></Elements></HPBiosSetting></HPBiosSettings>");

            // Asking for an unknown setting name returns null from both readers instead of
            // throwing.
            Assert.Null(dasl.GetStringValueFromXMLFile("Missing", doc));
            Assert.Null(dasl.GetIsSetValue("Missing", doc));
            Assert.Equal("true", dasl.GetIsSetValue("Order", doc));
            // Leading and trailing spaces are trimmed, but the inner space in "USB ODD" is kept.
            Assert.Equal(new[] { "USB ODD", "Disk" }, dasl.GetElementsFromXMLFile("Order", doc));
            Assert.Equal(new[] { 4, 12 }, dasl.GetPossibleValuesFromXMLFile("Order", doc));
        }

        [Fact]
        public void ConvertersAcceptOnlyTheirWord()
        {
            // Matching ignores case, but the whole text must be the word: trailing text or null
            // gives false.
            Assert.True(dasl.ConvertYesNoToBool("YES"));
            Assert.False(dasl.ConvertYesNoToBool("Yes please"));
            Assert.False(dasl.ConvertYesNoToBool(null));
            Assert.True(dasl.ConvertTrueFalseToBool("True"));
            // Each converter accepts only its own word, so "yes" is not read as true here.
            Assert.False(dasl.ConvertTrueFalseToBool("yes"));
            Assert.True(dasl.ConvertEnableDisableToBool("ENABLE"));
            Assert.False(dasl.ConvertEnableDisableToBool("Enabled"));
            Assert.False(dasl.ConvertEnableDisableToBool(null));
        }

        [Fact]
        public void EveryResourceHasText()
        {
            // Reflection collects every public static string property of Resource whose value is
            // null, empty or whitespace, so a failure lists the offending names.
            IEnumerable<string> blank = typeof(Resource).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrWhiteSpace((string)p.GetValue(null)))
                .Select(p => p.Name);
            Assert.Empty(blank);
        }
    }
}
