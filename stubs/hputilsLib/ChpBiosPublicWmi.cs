/*
 * Stand-in for the firmware's COM object ChpBiosPublicWmi of hputilsLib. The firmware is a device
 * that can't be had here, so the settings live in an XML file in the reply's own format: the
 * settings.xml beside the program, or the file that BIOS_SETTINGS_FILE names. The file is read at
 * each call and written after each accepted write. Refusals are COMExceptions carrying the
 * firmware's return code: 1 not supported, 5 invalid value, 6 wrong setup password.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace hputilsLib
{
    public class ChpBiosPublicWmi
    {
        private const string SetupPasswordName = "Setup Password";
        private const string BootOrderName = "UEFI Boot Order";

        private static string SettingsFile
        {
            get
            {
                return Environment.GetEnvironmentVariable("BIOS_SETTINGS_FILE")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.xml");
            }
        }

        /// <summary>
        /// Returns an HPBiosSettings document with the ';'-separated settings asked for, in that
        /// order; names not held are left out. The stored setup password never leaves: its Value
        /// is empty and IsSet tells whether one is stored.
        /// </summary>
        public void GetSettingsListPropertiesXML(string names, out string xml)
        {
            XmlDocument store = Load();
            XmlDocument reply = new XmlDocument();
            XmlElement root = reply.CreateElement("HPBiosSettings");
            reply.AppendChild(root);
            foreach (string name in names.Split(';'))
            {
                XmlElement setting = Find(store, name);
                if (setting != null)
                {
                    XmlElement copy = (XmlElement)reply.ImportNode(setting, true);
                    if (name == SetupPasswordName)
                    {
                        copy["IsSet"].InnerText = copy["Value"].InnerText.Length != 0 ? "true" : "false";
                        copy["Value"].InnerText = string.Empty;
                    }
                    root.AppendChild(copy);
                }
            }
            xml = reply.OuterXml;
        }

        /// <summary>
        /// Reads a SetHPBiosSetting request from the BSTR that bstrPtrPtr points to, checks the
        /// password and the value, and stores the value.
        /// </summary>
        public void SetSetting_S(IntPtr bstrPtrPtr)
        {
            XmlDocument request = new XmlDocument();
            request.LoadXml(Marshal.PtrToStringBSTR(Marshal.ReadIntPtr(bstrPtrPtr)));
            string name = request.DocumentElement["Name"].InnerText;
            string value = request.DocumentElement["Value"].InnerText;
            string password = request.DocumentElement["BiosAdminPassword"].InnerText;

            XmlDocument store = Load();
            if (password != Find(store, SetupPasswordName)["Value"].InnerText)
            {
                throw new COMException("Invalid setup password", 6);
            }
            XmlElement setting = Find(store, name);
            if (setting == null)
            {
                throw new COMException("Setting not supported: " + name, 1);
            }

            if (name == BootOrderName)
            {
                XmlElement elements = setting["Elements"];
                string[] devices = value.Split(',');
                string[] known = elements.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText.Trim()).ToArray();
                if (!devices.OrderBy(d => d).SequenceEqual(known.OrderBy(d => d)))
                {
                    throw new COMException("Invalid boot order: " + value, 5);
                }
                elements.RemoveAll();
                foreach (string device in devices)
                {
                    elements.AppendChild(store.CreateElement("Element")).InnerText = device;
                }
            }
            else
            {
                XmlElement possible = setting["PossibleValues"];
                if (possible != null && !possible.ChildNodes.Cast<XmlNode>().Any(n => n.InnerText == value))
                {
                    throw new COMException("Invalid value for " + name + ": " + value, 5);
                }
            }
            setting["Value"].InnerText = value;
            store.Save(SettingsFile);
        }

        private static XmlDocument Load()
        {
            XmlDocument store = new XmlDocument();
            store.Load(SettingsFile);
            return store;
        }

        private static XmlElement Find(XmlDocument store, string name)
        {
            return store.DocumentElement.ChildNodes.OfType<XmlElement>()
                .FirstOrDefault(s => s["Name"] != null && s["Name"].InnerText == name);
        }
    }
}
