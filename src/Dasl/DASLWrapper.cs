/*
 * Builds XML requests and exchanges them with the firmware through the ChpBiosPublicWmi COM
 * object, then reads answers back out of the returned XML. Reads go through GetSettings, which
 * sends a semicolon-joined list of setting names and loads the reply into a caller-supplied
 * XmlDocument; the XPath helpers then pick IsSet, Value, PossibleValue or Element text from it.
 * Writes go through SetSettingCommon, which formats a SetHPBiosSetting document into a
 * SecureString, always adding the cached admin password, and passes it on through an unmanaged
 * wrapper. One shared instance holds that password, the cached "password is set" answer and the
 * error object, and each public call resets or overwrites the error code it returns.
 */
using System;
using System.Security;
using System.Xml;
using HP.Mobile.Shared;
using hputilsLib;
using BiosSettings;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace BiosSettings.Dasl
{
    /// <summary>
    /// Only one instance exists, created by the static field below through the private constructor,
    /// so the error fields and the cached password are shared by every caller.
    /// </summary>
    public sealed class DASLWrapper : IDisposable
    {
        /// <summary>
        /// Backing value for IsAdminPasswordSet; written by the setter, by CheckIfAdminPasswordSet
        /// and after a successful set or validation.
        /// </summary>
        private bool _isAdminPasswordSet;
        /// <summary>
        /// Last error shared by all operations; each public operation sets LastErrorCode to 0 first
        /// and overwrites it on failure, so read it right after the call it belongs to.
        /// </summary>
        public Error error = new Error();
        /// <summary>
        /// Sent as BiosAdminPassword with every write; it starts as an empty SecureString and is
        /// replaced only after SetAdminPassword or ValidateAdminPassword succeeds.
        /// </summary>
        private SecureString m_password = new SecureString();
        /// <summary>
        /// Null until IsAdminPasswordSet is first read; after that first read it is true whether or
        /// not the query worked, so the firmware is asked only once.
        /// </summary>
        private bool? _hasCheckedAdminPasswordSet = null;
        public static readonly DASLWrapper Instance = new DASLWrapper();
        private DASLWrapper() { }

      
        /// <summary>
        /// Writes an element whose text is streamed from a SecureString straight into ssStream
        /// instead of passing through the XmlWriter.
        /// </summary>
        private void WriteXmlElement(XmlWriter writer, SecureStringStream ssStream, string sName, SecureString ssValue)
        {
            Global.log.TraceIn();

            writer.WriteStartElement(sName);
            //XmlWriter cannot handle empty element followed only by text
            //per http://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=366771&wa=wsignin1.0
            writer.WriteValue("");
            // Flush must come before the direct stream write, so that the closing '>' of the start
            // tag is already in the stream ahead of the value; without it the value would land
            // before the tag was finished.
            writer.Flush();

            //Don't do text length check here because the text will be xml formatted after it is passed

            //microsoft Fix to the issue where W3c XML Parsers are unable to keep null elements in tact
            //previously written xmlWriter.WriteString("") and data was lost
            ssStream.Write(ssValue);

            // A full end tag is written even when the value is empty, so the element keeps a
            // separate start and end tag.
            writer.WriteFullEndElement();
            Global.log.TraceOut();
        }
        /// <summary>
        /// Creates the writer over ssStream and writes the shared head: the xml processing
        /// instruction, the SetHPBiosSetting start element, Version 1.0 and Name. The root element
        /// is left open for the caller to add Value and BiosAdminPassword. A null or empty name
        /// sets bErr and omits Name, but the writer is still returned so the caller can end and
        /// dispose it.
        /// </summary>
        private XmlWriter
             FormatSetIoctlInputCommon(SecureStringStream ssStream, string sSettingName, ref bool bErr) 
        {
            Global.log.TraceIn();
            XmlWriterSettings oSettings = new XmlWriterSettings();
            oSettings.Async = false;
            // CloseOutput true means disposing the writer also closes ssStream; the callers rely
            // on this to hand the stream over to the writer.
            oSettings.CloseOutput = true;
            // UTF-16 little-endian with no byte order mark, so the bytes written into the
            // SecureString carry no leading mark.
            oSettings.Encoding = new UnicodeEncoding(false, false);
            oSettings.Indent = false;
            XmlWriter writer = XmlWriter.Create(ssStream, oSettings);

            writer.WriteProcessingInstruction("xml", "version=\"1.0\"");
            writer.WriteStartElement("SetHPBiosSetting");
            writer.WriteElementString("Version", "1.0");

            if (!String.IsNullOrEmpty(sSettingName))
            {
                writer.WriteElementString("Name", sSettingName);
            }
            else
            {
                Global.log.Verbose("Invalid setting name");
                bErr = true;
            }
            Global.log.TraceOut("bErr = {0}", bErr);
            return writer;
        }

        /// <summary>
        /// SecureString overload: both value and password are streamed directly. For the name
        /// "Secure Boot" the result is &lt;?xml
        /// version="1.0"?&gt;&lt;SetHPBiosSetting&gt;&lt;Version&gt;1.0&lt;/Version&gt;&lt;Name&gt;Secure
        /// Boot&lt;/Name&gt;&lt;Value&gt;…&lt;/Value&gt;&lt;BiosAdminPassword&gt;…&lt;/BiosAdminPassword&gt;&lt;/SetHPBiosSetting&gt;,
        /// built straight into ssRet. Returns null when the name was empty.
        /// </summary>
        private SecureString FormatSetIoctlInput(string sSettingName, SecureString ssSettingValue, SecureString ssPassword)
        {
            Global.log.TraceIn();
            SecureString ssRet = new SecureString();
            SecureStringStream ssStream = null;
            bool bErr = false;
            try
            {
                ssStream = new SecureStringStream(ssRet);

                using (XmlWriter writer = FormatSetIoctlInputCommon(ssStream, sSettingName, ref bErr))
                {
                    if (!bErr)
                    {
                        WriteXmlElement(writer, ssStream, "Value", ssSettingValue);
                        WriteXmlElement(writer, ssStream, "BiosAdminPassword", ssPassword);
                    }
                    // Once the writer exists it owns ssStream, so the local is cleared; the
                    // finally block then disposes the stream only if creating the writer threw.
                    ssStream = null;

                    // WriteEndDocument closes the still-open root element; it runs on the error
                    // path too, whose output is then dropped by returning null.
                    writer.WriteEndDocument();
                }
            }
            finally
            {
                //the SecureStringStream instance has not been transferred to XmlWriter instance
                //dispose the instance here
                if (ssStream != null)
                {
                    ssStream.Dispose();
                }
            }

            if (bErr)
            {
                return null;
            }

            return ssRet;
        }

        /// <summary>
        /// Same as the SecureString overload except that the plain value goes through
        /// XmlWriter.WriteElementString; only the password is streamed directly.
        /// </summary>
        private SecureString FormatSetIoctlInput(string sSettingName, string sSettingValue, SecureString ssPassword )
        {
            Global.log.TraceIn();
            SecureString ssRet = new SecureString();
            SecureStringStream ssStream = null;
            bool bErr = false;
            try
            {
                ssStream = new SecureStringStream(ssRet);

                using (XmlWriter writer = FormatSetIoctlInputCommon(ssStream, sSettingName, ref bErr))
                {
                    if (!bErr)
                    {
                        writer.WriteElementString("Value", sSettingValue);
                        WriteXmlElement(writer, ssStream, "BiosAdminPassword", ssPassword);
                    }
                    // Ownership of ssStream passes to the writer here, as in the other overload.
                    ssStream = null;
                    writer.WriteEndDocument();
                }
            }
            finally
            {
                //the SecureStringStream instance has not been transferred to XmlWriter instance
                //dispose the instance here
                if (ssStream != null)
                {
                    ssStream.Dispose();
                }
            }
            if (bErr)
            {
                return null;
            }
            return ssRet;
        }
        /// <summary>
        /// Queries the named settings in one call and loads the XML reply into xmlDoc, returning 0
        /// on success or the code also stored in error. Names are joined with ';', so
        /// ["Manufacturer", "Serial Number"] becomes "Manufacturer;Serial Number". An empty list
        /// gives code 4 without calling the firmware, and a null list throws because Count is read
        /// outside the try.
        /// </summary>
        public int
            GetSettings(List<string> inputList, XmlDocument xmlDoc)
        {
            Global.log.TraceIn();

            error.LastErrorCode = 0;   
            string outputString;

            if (inputList.Count != 0)
            {
                string inputString = string.Join(";", inputList);
                Global.log.Verbose("inputString: " + inputString);

                try
                {

                    ChpBiosPublicWmi wmi = new ChpBiosPublicWmi();
                    outputString = String.Empty;

                    wmi.GetSettingsListPropertiesXML(inputString, out outputString);
                    // Clearing XmlResolver stops LoadXml from fetching any external DTD or entity
                    // that the reply refers to.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(outputString);

                    Global.log.Verbose("GetSettingsListPropertiesXML passed. Raw data: " + outputString);

                }
                catch (COMException e)
                {
                    // Each catch stores the exception's HResult as the return code; the three
                    // branches differ only in the log text.
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("COMException occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
                catch (SEHException e)
                {
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("SEHException occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
                catch (Exception e)
                {
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("Exception occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
            }
            else
            {
                error.LastErrorCode = 4;
                error.LastErrorMsg = error.GetLastErrorMsg();
                Global.log.Error("invalid input");
            }

            Global.log.TraceOut();
            return error.LastErrorCode;
           
        }

        // set only one at a time 
        private int SetSettingCommon(string command, SecureString value)
        {
            Global.log.TraceIn("command = " + command);
            error.LastErrorCode = 0;

            //verify input
            if (string.IsNullOrEmpty(command) || value == null)
            {
                Global.log.Error("invalid input, command = {0}", command);
                error.LastErrorCode = 4;
                error.LastErrorMsg = error.GetLastErrorMsg();
            }
            else
            {
                try
                {
                    using (SecureString input = FormatSetIoctlInput(command, value, m_password))
                    {
                        if (input != null && input.Length != 0)
                        {

                            ChpBiosPublicWmi wmi = new ChpBiosPublicWmi();
                            using (SecureStringUnmanagedWrapper wrapper
                                = SecureStringUnmanagedWrapper.Wrap(input))
                            {
                                // The request reaches the COM call through the wrapper's
                                // BstrPtrPtr, and the wrapper is disposed as soon as the call
                                // returns.
                                wmi.SetSetting_S(wrapper.BstrPtrPtr);

                                Global.log.Verbose("wmi.SetSetting passed");
                            }
                        }
                        else
                        {
                            Global.log.Verbose("Empty or null xmlString. Setting failed");
                            error.LastErrorCode = 3;
                            error.LastErrorMsg = error.GetLastErrorMsg();
                        }
                    }
                }
                catch (COMException e)
                {
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("COMException occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
                catch (SEHException e)
                {
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("SEHException occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
                catch (Exception e)
                {
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("Exception occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
            }
            Global.log.TraceOut("Error code = {0}", error.LastErrorCode.ToString("X"));
            return error.LastErrorCode;
        }

        /// <summary>
        /// Converts the plain value to a SecureString and hands it to SetSettingCommon; the outer
        /// catch covers failures in that conversion.
        /// </summary>
        public int SetSetting(string command, string value)
        {
            Global.log.TraceIn("command = " + command);
            try
            {
                error.LastErrorCode = SetSettingCommon(command, SecurityUtils.StringToSecureString(value));
            }
            catch (Exception e)
            {
                error.LastErrorCode = e.HResult;
                error.LastErrorMsg = error.GetLastErrorMsg();
                Global.log.Error("Exception occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
            }
            Global.log.TraceOut("Error code = {0}", error.LastErrorCode.ToString("X"));
            return error.LastErrorCode;
        }

        public int SetSetting(string command, int value)
        {
            Global.log.TraceIn("command = " + command + " - value = " + value);
            try
            {
                // The int is sent as its decimal text, so 8 becomes "8".
                string str = value.ToString();
                error.LastErrorCode = SetSettingCommon(command, SecurityUtils.StringToSecureString(str));
            }
            catch (Exception e)
            {
                error.LastErrorCode = e.HResult;
                error.LastErrorMsg = error.GetLastErrorMsg();
                Global.log.Error("Exception occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
            }
            Global.log.TraceOut("Error code = {0}", error.LastErrorCode.ToString("X"));
            return error.LastErrorCode;
        }

        /// <summary>
        /// Sets the admin password
        /// Verifies that the password is not null.
        /// </summary>
        /// <param name="password">password string</param>
        /// <returns>
        /// 0 - success
        /// >0 - failed
        /// </returns>
        public int SetAdminPassword(SecureString password )
        {
            Global.log.TraceIn();
            int iRet = 0;

            if (password != null)
            {
                // The new password is sent as the Value while the current m_password authorizes
                // the change, so the old password must already be cached for a change to succeed.
                iRet = SetSettingCommon("Setup Password", password);

                if (iRet == 0)
                {
                    Global.log.Verbose("Set password successfully");
                    // Caching the new password makes later writes authorize with it; a zero-length
                    // password means none is set, so IsAdminPasswordSet becomes false.
                    m_password = password;
                    if (password.Length != 0)
                    {
                        IsAdminPasswordSet = true;
                    }
                    else
                    {
                        IsAdminPasswordSet = false;
                    }
                }
                else
                {
                    Global.log.Error("SetSettings failed, iRet = " + iRet);
                }
            }
            else
            {
                // A null password returns 4 without updating the error fields, unlike the failures
                // reported by SetSettingCommon.
                iRet = 0x4;
                Global.log.Verbose("Password string is null");
            }
            Global.log.TraceOut("iRet = " + iRet);
            return iRet;
        }

        /// <summary>
        /// Tests whether pasword is is valid
        /// </summary>
        /// <param name="password">a string argument</param>
        /// <returns>
        /// true = valid
        /// false = invalid
        /// </returns>
        public bool ValidateAdminPassword(SecureString password)
        {
            Global.log.TraceIn();
            bool bValid = false;
            error.LastErrorCode = 0;

            if (password != null)
            {
                try
                {
                    // Validation writes "Setup Password" with the candidate as both new value and
                    // authorizing password; if the firmware accepts the write, the candidate is
                    // taken as correct.
                    using (SecureString input = FormatSetIoctlInput("Setup Password", password, password ))
                    {
                        if (input != null && input.Length > 0)
                        {
                            ChpBiosPublicWmi wmi = new ChpBiosPublicWmi();
                            using (SecureStringUnmanagedWrapper wrapper
                                = SecureStringUnmanagedWrapper.Wrap(input))
                            {
                                wmi.SetSetting_S(wrapper.BstrPtrPtr);
                            }
                            Global.log.Verbose("wmi.SetSetting passed.  Password is valid.");
                        }
                        else
                        {
                            Global.log.Verbose("xmlString is null or empty.");
                            error.LastErrorCode = 3;
                            error.LastErrorMsg = error.GetLastErrorMsg();
                        }
                    }
                }
                catch (COMException e)
                {
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("COMException occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
                catch (SEHException e)
                {
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("SEHException occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
                catch (Exception e)
                {
                    error.LastErrorCode = e.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    Global.log.Error("Exception occurred: Error Code: {0}, Message: {1}", e.HResult.ToString("X"), e.Message);
                }
            }
            else
            {
                Global.log.Verbose("Password string is null");
                error.LastErrorCode = 4;
                error.LastErrorMsg = error.GetLastErrorMsg();
            }

            // On success the candidate replaces m_password, so later writes use it; a zero-length
            // candidate that passes marks no password as set.
            if (error.LastErrorCode == 0)
            {
                bValid = true;
                m_password = password;
                if (password.Length != 0)
                {
                    IsAdminPasswordSet = true;
                }
                else
                {
                    IsAdminPasswordSet = false;
                }
            }
            else
            {
                Global.log.Error("Password is bad");
            }
            Global.log.TraceOut("bValid = " + bValid);
            return bValid;
        }

        public bool IsAdminPasswordSet
        {
            get
            {
                // The first read asks the firmware through CheckIfAdminPasswordSet and later reads
                // return the cached field. The setter does not mark the value as checked, so a
                // value set before the first read can be replaced by that query.
                if (_hasCheckedAdminPasswordSet == null)
                {
                    CheckIfAdminPasswordSet();
                    _hasCheckedAdminPasswordSet = true;
                }
                return _isAdminPasswordSet;
            }
            set
            {
                _isAdminPasswordSet = value;
            }
        }
        /// <summary>
        /// Checks if the admin password has been set before
        /// </summary>
        /// <returns></returns>
        public int CheckIfAdminPasswordSet()
        {
            Global.log.TraceIn();
            int retCode = 0;
            string strSetPassword = "Setup Password";
            List<string> inputList = new List<string>();
            inputList.Add(strSetPassword);

            XmlDocument passwordDoc = new XmlDocument();
            retCode = GetSettings(inputList, passwordDoc);
            if (retCode == 0)
            {
                string xmlBiosPW = null;
                XmlNode passwordNode = null;

                try
                {
                    // Selects the IsSet child of the setting whose Name child equals the password
                    // setting's name.
                    string strQuery = string.Format("//HPBiosSettings/HPBiosSetting/IsSet[../Name='{0}']", strSetPassword);
                    passwordNode = passwordDoc.SelectSingleNode(strQuery);
                    if (passwordNode != null)
                    {
                        xmlBiosPW = passwordNode.InnerText;
                        Global.log.Verbose("IsSet raw data: " + xmlBiosPW);
                    }
                    _isAdminPasswordSet = ConvertTrueFalseToBool(xmlBiosPW);

                }
                catch (Exception E)
                {
                    error.LastErrorCode = E.HResult;
                    error.LastErrorMsg = error.GetLastErrorMsg();
                    retCode = E.HResult;
                    Global.log.Error("Exception during get XPath expression: " + E.Message);
                }
            }

            Global.log.TraceOut("RetCode = " + retCode.ToString("X"));
            return retCode;
        }

        /// <summary>
        /// Gets whether a setting has been made for the admin password
        /// </summary>
        /// <param name="isSet">output boolean for whether the setting has been made</param>
        /// <returns>
        /// 0 = success
        /// >0 for failure
        /// </returns>
        public int GetIsSetAdminPassword(ref bool isSet)
        {
            Global.log.TraceIn();
            int iRet = 0;
            string strSetPassword = "Setup Password";
            List<String> inputList = new List<String>();
            inputList.Add(strSetPassword);

            XmlDocument passwordDoc = new XmlDocument();
            iRet = GetSettings(inputList, passwordDoc);
            if (iRet == 0)
            {
                string xmlBiosPW = GetIsSetValueFromXMLFile(strSetPassword, passwordDoc);
                // isSet is written only when the query worked and the node exists; a missing node
                // still returns 0 with isSet holding the caller's value.
                if (xmlBiosPW != null)
                {
                    isSet = ConvertTrueFalseToBool(xmlBiosPW);
                }
            }
            Global.log.TraceOut("isSet = " + isSet);
            return iRet;
        }


        /// <summary>
        /// Returns the IsSet value associated with a bios setting
        /// from the XML document, which is defined by sName.
        /// </summary>
        /// <returns>the IsSet value associated with the bios setting defined by sName</returns>
        public string GetIsSetValueFromXMLFile(  string sName, XmlDocument doc)
        {
            Global.log.TraceIn("sName = " + sName);
            string retValue = null;
            XmlNode objectNode = null;
            try
            {
                // sName is placed between single quotes, so it must not contain one; an invalid
                // expression is caught here, stored in error and gives null, as does a name with
                // no matching node.
                string strQuery = string.Format("//HPBiosSettings/HPBiosSetting/IsSet[../Name='{0}']", sName);
                objectNode = doc.SelectSingleNode(strQuery);
                if (objectNode != null)
                {
                    retValue = objectNode.InnerText;
                    Global.log.Verbose("IsSet raw data: " + retValue);
                }
                else
                {
                    Global.log.Verbose("XPath to IsSet is not found");
                }
            }
            catch (Exception E)
            {
                error.LastErrorCode = E.HResult;
                error.LastErrorMsg = error.GetLastErrorMsg();
                Global.log.Error("Exception during get XPath expression: " + E.Message);
            }
            Global.log.TraceOut("return value = " + retValue);
            return retValue;
        }

        /// <summary>
        /// Returns the Value text of the named setting, or null when nothing matches; unlike
        /// GetIsSetValueFromXMLFile it neither logs nor catches XPath errors.
        /// </summary>
        public string GetStringValueFromXMLFile(string sName,  XmlDocument doc)
        {
            string retValue = null;
            XmlNode objectNode = null;

            string strQuery = String.Format("//HPBiosSettings/HPBiosSetting/Value[../Name='{0}']", sName);
            objectNode = doc.SelectSingleNode(strQuery);
            if (objectNode != null)
            {
                retValue = objectNode.InnerText;
            }

            return retValue;
        }

        /// <summary>
        /// Collects every PossibleValue of the named setting as an int, in document order, so "1"
        /// and "2" give [1, 2]. Text that is not an integer makes Convert.ToInt32 throw
        /// FormatException to the caller, and no match gives an empty list.
        /// </summary>
        public List<int> GetPossibleValuesFromXMLFile(string sName, XmlDocument doc)
        {
            List<int> retValues = new List<int>();
            string outputStr = string.Empty;
            XmlNodeList outputNodeList = null;

            string strQuery = String.Format("//HPBiosSettings/HPBiosSetting/PossibleValues/PossibleValue[../../Name='{0}']", sName);
            outputNodeList = doc.SelectNodes(strQuery);
            if (outputNodeList != null)
            {
                foreach (XmlNode node in outputNodeList)
                {
                    if (node != null)
                    {
                        outputStr = node.InnerText;
                        retValues.Add(Convert.ToInt32(outputStr));
                    }
                }
            }
            return retValues;
        }

        /// <summary>
        /// Same query pattern over Elements/Element, returning each text with leading and trailing
        /// white space removed, so " USB ODD " gives "USB ODD".
        /// </summary>
        public List<string> GetElementsFromXMLFile(string sName, XmlDocument doc)
        {
            List<string> retValues = new List<string>();
            string outputStr = string.Empty;
            XmlNodeList outputNodeList = null;

            string strQuery = String.Format("//HPBiosSettings/HPBiosSetting/Elements/Element[../../Name='{0}']", sName);
            outputNodeList = doc.SelectNodes(strQuery);
            if (outputNodeList != null)
            {
                foreach (XmlNode node in outputNodeList)
                {
                    if (node != null)
                    {
                        outputStr = node.InnerText;
                        retValues.Add(outputStr.Trim()); //remove white spaces both in the front and back
                    }
                }
            }
            return retValues;
        }

        /// <summary>
        /// Same lookup as GetIsSetValueFromXMLFile, without logging or exception handling.
        /// </summary>
        public string GetIsSetValue(string sName, XmlDocument doc)
        {
            string retValue = null;
            XmlNode objectNode = null;

            string strQuery = String.Format("//HPBiosSettings/HPBiosSetting/IsSet[../Name='{0}']", sName);
            objectNode = doc.SelectSingleNode(strQuery);
            if (objectNode != null)
            {
                retValue = objectNode.InnerText;
            }

            return retValue;
        }

        /// <summary>
        /// Only "yes" in any letter case gives true; null, empty or any other text, such as "Yes
        /// please", gives false.
        /// </summary>
        public bool ConvertYesNoToBool(string value)
        {
            Global.log.TraceIn("Value = " + value);
            bool bRet = false;
            //Don't use Enum.Parse because some strings are not in proper Enum format
            //for example, on DC, AC is "Go On AC, Shutdown on AC Removal"
            if (!string.IsNullOrEmpty(value) && value.ToLower() == "yes")
            {
                bRet = true;
            }
            Global.log.TraceOut();
            return bRet;
        }
        /// <summary>
        /// Same test as ConvertYesNoToBool, mapped to Visible or Collapsed.
        /// </summary>
        public Visibility ConvertYesNoToVisibility(string value)
        {
            Global.log.TraceIn("Value = " + value);
            Visibility visibility = Visibility.Collapsed; // default to hide the item
            if (!string.IsNullOrEmpty(value) && value.ToLower() == "yes")
            {
                visibility = Visibility.Visible;
            }
            Global.log.TraceOut();
            return visibility;
        }
        /// <summary>
        /// Only "true" in any letter case gives true; this is how IsSet text is read.
        /// </summary>
        public bool ConvertTrueFalseToBool(string value)
        {
            Global.log.TraceIn("Value = " + value);
            bool bRet = false;
            //Don't use Enum.Parse because some strings are not in proper Enum format
            //for example, on DC, AC is "Go On AC, Shutdown on AC Removal"
            if (!string.IsNullOrEmpty(value) && value.ToLower() == "true")
            {
                bRet = true;
            }
            Global.log.TraceOut();
            return bRet;
        }

        /// <summary>
        /// Only "enable" in any letter case gives true, so "Enabled" or "Disable" give false.
        /// </summary>
        public bool ConvertEnableDisableToBool(string value)
        {
            Global.log.TraceIn("Value = " + value);
            bool bRet = false;
            if (!string.IsNullOrEmpty(value) && value.ToLower() == "enable")
            {
                bRet = true;
            }
            Global.log.TraceOut();
            return bRet;
        }

        /// <summary>
        /// Only the disposing path releases anything: it disposes the cached password held in
        /// m_password.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_password != null)
                {
                    m_password.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
