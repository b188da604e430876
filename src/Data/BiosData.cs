/*
 * The system details of the Information panel, read from the settings document that
 * AllBiosSettingsData loads at startup.
 */
using System.Xml;

namespace BiosSettings.Data
{
    /// <summary>
    /// Holds the fourteen system details as strings. Each setter passes its backing field, the new
    /// value and the property's name to SetProperty of BiosCommonBase. The name goes in as a string
    /// literal, so renaming a property also means changing that literal by hand.
    /// </summary>
    public class BiosData : BiosCommonBase
    {
        public string Manufacturer
        {
            get { return _manufacturer; }
            set { SetProperty(ref _manufacturer, value, "Manufacturer"); }
        }

        public string ProductName
        {
            get { return _productName; }
            set { SetProperty(ref _productName, value, "ProductName"); }
        }

        public string ProcessorType
        {
            get { return _processorType; }
            set { SetProperty(ref _processorType, value, "ProcessorType"); }
        }

        public string ProcessorSpeed
        {
            get { return _processorSpeed; }
            set { SetProperty(ref _processorSpeed, value, "ProcessorSpeed"); }
        }

        public string MemorySize
        {
            get { return _memorySize; }
            set { SetProperty(ref _memorySize, value, "MemorySize"); }
        }

        public string BIOSVersion
        {
            get { return _bIOSVersion; }
            set { SetProperty(ref _bIOSVersion, value, "BIOSVersion"); }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { SetProperty(ref _serialNumber, value, "SerialNumber"); }
        }

        public string VideoBIOSRevision
        {
            get { return _videoBIOSRevision; }
            set { SetProperty(ref _videoBIOSRevision, value, "VideoBIOSRevision"); }
        }

        public string WarrantyStartDate
        {
            get { return _warrantyStartDate; }
            set { SetProperty(ref _warrantyStartDate, value, "WarrantyStartDate"); }
        }

        public string SKUNumber
        {
            get { return _sKUNumber; }
            set { SetProperty(ref _sKUNumber, value, "SKUNumber"); }
        }

        public string SystemID
        {
            get { return _systemID; }
            set { SetProperty(ref _systemID, value, "SystemID"); }
        }

        public string Battery1SerialNumber
        {
            get { return _battery1SerialNumber; }
            set { SetProperty(ref _battery1SerialNumber, value, "Battery1SerialNumber"); }
        }

        public string Battery2SerialNumber
        {
            get { return _battery2SerialNumber; }
            set { SetProperty(ref _battery2SerialNumber, value, "Battery2SerialNumber"); }
        }

        public string UUID
        {
            get { return _uUID; }
            set { SetProperty(ref _uUID, value, "UUID"); }
        }

        /// <summary>
        /// Every backing field starts as an empty string, so each property reads as empty, not
        /// null, until LoadSettings sets it from a lookup.
        /// </summary>
        string _manufacturer = string.Empty;
        string _productName = string.Empty;
        string _processorType = string.Empty;
        string _processorSpeed = string.Empty;
        string _memorySize = string.Empty;
        string _bIOSVersion = string.Empty;
        string _serialNumber = string.Empty;
        string _videoBIOSRevision = string.Empty;
        string _warrantyStartDate = string.Empty;
        string _sKUNumber = string.Empty;
        string _systemID = string.Empty;
        string _battery1SerialNumber = string.Empty;
        string _battery2SerialNumber = string.Empty;
        string _uUID = string.Empty;

        /// <summary>
        /// Puts the DASLWrapper singleton into _dasl. BiosData does not declare _dasl, so it comes
        /// from BiosCommonBase. LoadSettings makes every lookup through it, which is why the
        /// constructor has to set it first.
        /// </summary>
        public BiosData()
        {
            _dasl = BiosSettings.Dasl.DASLWrapper.Instance;
        }

        /// <summary>
        /// Reads the system details out of doc; System Memory shows the total memory size, or the
        /// memory size where the firmware gives no total.
        /// </summary>
        public void LoadSettings(XmlDocument doc)
        {
            // Keeps doc on the base class before any lookup. Each property below is then set from
            // one lookup in this same document, keyed by a name constant of AllBiosSettingsData.
            BiosSettingXMLDoc = doc;
            Manufacturer = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.ManufacturerStr, doc);
            ProductName = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.ProductNameStr, doc);
            ProcessorType = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.ProcessorTypeStr, doc);
            ProcessorSpeed = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.ProcessorSpeedStr, doc);
            // The ?? falls back only on null. When the total memory lookup returns null, the
            // memory size lookup is used instead. A total found as an empty string is kept, and
            // the second lookup never runs.
            MemorySize = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.TotalMemorySizeStr, doc)
                ?? _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.MemorySizeStr, doc);
            // BIOSVersion is read from the ROM BIOS version setting; the video BIOS revision two
            // lines down is a separate setting.
            BIOSVersion = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.ROMBIOSVersionStr, doc);
            SerialNumber = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.SerialNumberStr, doc);
            VideoBIOSRevision = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.VideoBIOSRevisionStr, doc);
            WarrantyStartDate = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.WarrantyStartDateStr, doc);
            SKUNumber = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.SKUNumberStr, doc);
            SystemID = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.SystemIDStr, doc);
            Battery1SerialNumber = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.Battery1SerialNumberStr, doc);
            Battery2SerialNumber = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.Battery2SerialNumberStr, doc);
            // Nothing here checks whether a name was found. A setting missing from doc leaves its
            // property with whatever the lookup returned, and the method still returns normally.
            UUID = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.UUIDStr, doc);
        }
    }
}
