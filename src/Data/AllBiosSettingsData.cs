/*
 * Loads a fixed set of system details and firmware settings in one query when the object is
 * constructed. The constructor takes the shared DASLWrapper and passes EntriesList and
 * BiosSettingXMLDoc to GetSettings, so afterwards the document holds every answer and
 * LastErrorCode holds the query's result, 0 on success. Callers then read single values out of
 * BiosSettingXMLDoc using the name constants below.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Xml;
using BiosSettings;
using HP.Mobile.Shared;
using BiosSettings.Dasl;

namespace BiosSettings.Data
{
    public class AllBiosSettingsData
    {
        #region const
        /// <summary>
        /// Matches the number of names EntriesList adds: 15 system details, 6 boot and power
        /// settings and 7 password settings.
        /// </summary>
        public const int NUM_ENTRIES = 28;

        public const string MinimumLengthStr = "Password Minimum Length";
        public const string AtLeastOneSymbolStr = "At least one symbol required";
        public const string AtLeastOneNumberStr = "At least one number required";
        public const string AtLeastOneUpperCaseStr = "At least one upper case character required";
        public const string AtLeastOneLowerCaseStr = "At least one lower case character required";
        public const string AreSpacesAllowedStr = "Are spaces allowed in password";
        public const string SetupPasswordStr = "Setup Password";
        public const string USBDeviceBootStr = "USB device boot";
        public const string PXEInternalNICBootStr = "PXE Internal NIC boot";
        public const string EthernetBootStr = "Ethernet boot";
        public const string UEFIBootOrderStr = "UEFI Boot Order";
        public const string ShutdownOnDCStr = "Initiate orderly Shutdown when AC is removed";
        public const string SecureBootStr = "Secure Boot";

        public const string ManufacturerStr = "Manufacturer";
        public const string ProductNameStr = "Product Name";
        public const string ProcessorTypeStr = "Processor Type";
        public const string ProcessorSpeedStr = "Processor Speed";
        public const string MemorySizeStr = "Memory Size";
        public const string TotalMemorySizeStr = "Total Memory Size";
        public const string ROMBIOSVersionStr = "System BIOS Version";
        public const string SerialNumberStr = "Serial Number";
        public const string VideoBIOSRevisionStr = "Video BIOS Revision";
        public const string WarrantyStartDateStr = "Warranty Start Date";
        public const string SKUNumberStr = "SKU Number";
        public const string SystemIDStr = "System Board ID";
        public const string Battery1SerialNumberStr = "Primary Battery Serial Number";
        public const string Battery2SerialNumberStr = "Secondary Battery Serial Number";
        public const string UUIDStr = "Universally Unique Identifier (UUID)";
        /// <summary>
        /// These boot order names are not added to EntriesList, so the constructor's query does not
        /// request them by these names.
        /// </summary>
        public const string BootOrder_OSBootManagerStr = "OS Boot Manager";
        public const string BootOrder_USBHardDriveStr = "USB Hard Drive";
        public const string BootOrder_USBODDStr = "USB ODD";
        public const string BootOrder_NBEthernetIPV4Str = "Ethernet IPV4";
        public const string BootOrder_NBEthernetIPV6Str = "Ethernet IPV6";
        public const string BootOrder_SDCardStr = "Micro SD Card";
        public const string BootOrder_HPSystemDiagnosticsStr = "HP System Diagnostics";
        #endregion

        #region Members
        protected DASLWrapper _dasl;

        /// <summary>
        /// List of all the bios data that is being monitored
        /// </summary>
        private List<string> _entriesList;
        /// <summary>
        /// Built on first read and kept, so the same list instance is returned every time and
        /// anything added to it changes what later readers see. Its order is the order of names in
        /// the semicolon-joined query.
        /// </summary>
        public List<string> EntriesList
        {
            get
            {
                if (_entriesList == null)
                {
                    _entriesList = new List<string>();                    

                    _entriesList.Add(ManufacturerStr);
                    _entriesList.Add(ProductNameStr);
                    _entriesList.Add(ProcessorTypeStr);
                    _entriesList.Add(ProcessorSpeedStr);
                    _entriesList.Add(MemorySizeStr);
                    _entriesList.Add(TotalMemorySizeStr);
                    _entriesList.Add(ROMBIOSVersionStr);
                    _entriesList.Add(SerialNumberStr);
                    _entriesList.Add(VideoBIOSRevisionStr);
                    _entriesList.Add(WarrantyStartDateStr);
                    _entriesList.Add(SKUNumberStr);
                    _entriesList.Add(SystemIDStr);
                    _entriesList.Add(Battery1SerialNumberStr); 
                    _entriesList.Add(Battery2SerialNumberStr); 
                    _entriesList.Add(UUIDStr);
                    

                    _entriesList.Add(USBDeviceBootStr);
                    _entriesList.Add(PXEInternalNICBootStr);
                    _entriesList.Add(EthernetBootStr);
                    _entriesList.Add(UEFIBootOrderStr);
                    _entriesList.Add(ShutdownOnDCStr);
                    _entriesList.Add(SecureBootStr);

                    _entriesList.Add(MinimumLengthStr);
                    _entriesList.Add(AtLeastOneSymbolStr);
                    _entriesList.Add(AtLeastOneNumberStr);
                    _entriesList.Add(AtLeastOneUpperCaseStr);
                    _entriesList.Add(AtLeastOneLowerCaseStr);
                    _entriesList.Add(AreSpacesAllowedStr);
                    _entriesList.Add(SetupPasswordStr);
                }
                return _entriesList;
            }
        }
        
        /// <summary>
        /// Xml Document that contains all the bios info
        /// </summary>
        private XmlDocument _biosSettingXMLDoc = new XmlDocument();
        /// <summary>
        /// Setting a new document does not query again; it only changes what readers see.
        /// </summary>
        public XmlDocument BiosSettingXMLDoc
        {
            get
            {
                return _biosSettingXMLDoc;
            }
            set
            {
                _biosSettingXMLDoc = value;
            }
        }
        private int _lastErrorCode;
        public int LastErrorCode
        {
            get
            {
                return _lastErrorCode;
            }
            set
            {
                _lastErrorCode = value;
            }
        }
        /// <summary>
        /// Not filled by the constructor; when the query fails, the message is in the wrapper's
        /// error object.
        /// </summary>
        private string _lastErrorMsg = string.Empty;
        public string LastErrorMsg
        {
            get
            {
                return _lastErrorMsg;
            }
            set
            {
                _lastErrorMsg = value;
            }
        }
        #endregion

        public AllBiosSettingsData()
        {
            _dasl = DASLWrapper.Instance;
            // The query runs synchronously here, so construction waits for the firmware's answer;
            // failures do not throw but leave a nonzero LastErrorCode.
            LastErrorCode=_dasl.GetSettings(EntriesList, BiosSettingXMLDoc);
        }
    }
}
