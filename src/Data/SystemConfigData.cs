/*
 * The Settings panel's model: the boot and power switches and the UEFI boot order, read from the
 * settings document that AllBiosSettingsData loads at startup. What was read, or last written, is
 * kept as the committed values; each Change method writes a value that differs from them, and
 * RestoreData puts the panel back to them.
 */
using System.Collections.Generic;
using System.Xml;

namespace BiosSettings.Data
{
    public class SystemConfigData : BiosCommonBase
    {
        public bool EnableUsbDeviceBoot
        {
            get { return _enableUsbDeviceBoot; }
            set { SetProperty(ref _enableUsbDeviceBoot, value, "EnableUsbDeviceBoot"); }
        }

        public bool EnablePxeBoot
        {
            get { return _enablePxeBoot; }
            set { SetProperty(ref _enablePxeBoot, value, "EnablePxeBoot"); }
        }

        public bool EnableSecureBoot
        {
            get { return _enableSecureBoot; }
            set { SetProperty(ref _enableSecureBoot, value, "EnableSecureBoot"); }
        }

        public bool EnableShutdownOnDc
        {
            get { return _enableShutdownOnDc; }
            set { SetProperty(ref _enableShutdownOnDc, value, "EnableShutdownOnDc"); }
        }

        public bool EnabledMode
        {
            get { return _enabledMode; }
            set { SetProperty(ref _enabledMode, value, "EnabledMode"); }
        }

        public System.Windows.Visibility ShowErrorUsbBoot
        {
            get { return _showErrorUsbBoot; }
            set { SetProperty(ref _showErrorUsbBoot, value, "ShowErrorUsbBoot"); }
        }

        public string ErrorMsgUsbBoot
        {
            get { return _errorMsgUsbBoot; }
            set { SetProperty(ref _errorMsgUsbBoot, value, "ErrorMsgUsbBoot"); }
        }

        public System.Windows.Visibility ShowErrorPxeBoot
        {
            get { return _showErrorPxeBoot; }
            set { SetProperty(ref _showErrorPxeBoot, value, "ShowErrorPxeBoot"); }
        }

        public string ErrorMsgPxeBoot
        {
            get { return _errorMsgPxeBoot; }
            set { SetProperty(ref _errorMsgPxeBoot, value, "ErrorMsgPxeBoot"); }
        }

        public System.Windows.Visibility ShowErrorSecureBoot
        {
            get { return _showErrorSecureBoot; }
            set { SetProperty(ref _showErrorSecureBoot, value, "ShowErrorSecureBoot"); }
        }

        public string ErrorMsgSecureBoot
        {
            get { return _errorMsgSecureBoot; }
            set { SetProperty(ref _errorMsgSecureBoot, value, "ErrorMsgSecureBoot"); }
        }

        public System.Windows.Visibility ShowErrorShutdownOnBattery
        {
            get { return _showErrorShutdownOnBattery; }
            set { SetProperty(ref _showErrorShutdownOnBattery, value, "ShowErrorShutdownOnBattery"); }
        }

        public string ErrorMsgShutdownOnBattery
        {
            get { return _errorMsgShutdownOnBattery; }
            set { SetProperty(ref _errorMsgShutdownOnBattery, value, "ErrorMsgShutdownOnBattery"); }
        }

        public System.Windows.Visibility ShowErrorBootDevicesList
        {
            get { return _showErrorBootDevicesList; }
            set { SetProperty(ref _showErrorBootDevicesList, value, "ShowErrorBootDevicesList"); }
        }

        public string ErrorMsgBootDevicesList
        {
            get { return _errorMsgBootDevicesList; }
            set { SetProperty(ref _errorMsgBootDevicesList, value, "ErrorMsgBootDevicesList"); }
        }

        public System.Windows.Visibility ShowRebootMsg
        {
            get { return _showRebootMsg; }
            set { SetProperty(ref _showRebootMsg, value, "ShowRebootMsg"); }
        }

        /// <summary>
        /// The UEFI boot order; LoadSettings, RestoreData and ChangeOrderList give the firmware's names, which
        /// MainWindow replaces with the display names.
        /// </summary>
        public List<string> BootDevicesList
        {
            get { return _bootDevicesList; }
            set { _bootDevicesList = value; }
        }

        public List<string> BootDevicesListCurrent
        {
            get { return _bootDevicesListCurrent; }
            set { _bootDevicesListCurrent = value; }
        }

        /// <summary>
        /// True once a write was accepted since MainWindow last cleared it.
        /// </summary>
        public bool SettingsUpdated
        {
            get { return _settingsUpdated; }
            set { _settingsUpdated = value; }
        }

        /// <summary>
        /// True once any write was accepted: the changes take effect after the next reboot.
        /// </summary>
        public bool RebootRequired
        {
            get { return _rebootRequired; }
            set { _rebootRequired = value; }
        }

        bool _enableUsbDeviceBoot = false;
        bool _enablePxeBoot = false;
        bool _enableSecureBoot = false;
        bool _enableShutdownOnDc = false;
        bool _enabledMode = true;
        System.Windows.Visibility _showErrorUsbBoot = System.Windows.Visibility.Hidden;
        string _errorMsgUsbBoot = string.Empty;
        System.Windows.Visibility _showErrorPxeBoot = System.Windows.Visibility.Hidden;
        string _errorMsgPxeBoot = string.Empty;
        System.Windows.Visibility _showErrorSecureBoot = System.Windows.Visibility.Hidden;
        string _errorMsgSecureBoot = string.Empty;
        System.Windows.Visibility _showErrorShutdownOnBattery = System.Windows.Visibility.Hidden;
        string _errorMsgShutdownOnBattery = string.Empty;
        System.Windows.Visibility _showErrorBootDevicesList = System.Windows.Visibility.Hidden;
        string _errorMsgBootDevicesList = string.Empty;
        System.Windows.Visibility _showRebootMsg = System.Windows.Visibility.Hidden;
        List<string> _bootDevicesList = new List<string>();
        List<string> _bootDevicesListCurrent = new List<string>();
        bool _settingsUpdated = false;
        bool _rebootRequired = false;

        // The values last read from or accepted by the firmware
        bool _committedUsbDeviceBoot;
        bool _committedPxeBoot;
        bool _committedSecureBoot;
        bool _committedShutdownOnDc;
        List<string> _committedBootDevicesList = new List<string>();
        /// <summary>
        /// The PXE setting the firmware holds: "PXE Internal NIC boot", or "Ethernet boot" where
        /// it has no PXE Internal NIC boot.
        /// </summary>
        string _pxeBootName = AllBiosSettingsData.PXEInternalNICBootStr;

        public SystemConfigData()
        {
            _dasl = BiosSettings.Dasl.DASLWrapper.Instance;
        }

        public void LoadSettings(XmlDocument doc)
        {
            BiosSettingXMLDoc = doc;
            if (_dasl.GetStringValueFromXMLFile(AllBiosSettingsData.PXEInternalNICBootStr, doc) == null)
            {
                _pxeBootName = AllBiosSettingsData.EthernetBootStr;
            }
            _committedUsbDeviceBoot = ReadFlag(AllBiosSettingsData.USBDeviceBootStr, doc);
            _committedPxeBoot = ReadFlag(_pxeBootName, doc);
            _committedSecureBoot = ReadFlag(AllBiosSettingsData.SecureBootStr, doc);
            _committedShutdownOnDc = ReadFlag(AllBiosSettingsData.ShutdownOnDCStr, doc);
            _committedBootDevicesList = _dasl.GetElementsFromXMLFile(AllBiosSettingsData.UEFIBootOrderStr, doc);
            RestoreData();
        }

        private bool ReadFlag(string name, XmlDocument doc)
        {
            return _dasl.ConvertEnableDisableToBool(_dasl.GetStringValueFromXMLFile(name, doc));
        }

        /// <summary>
        /// Puts the switches and the boot order back to the committed values and clears the
        /// error messages.
        /// </summary>
        public void RestoreData()
        {
            EnableUsbDeviceBoot = _committedUsbDeviceBoot;
            EnablePxeBoot = _committedPxeBoot;
            EnableSecureBoot = _committedSecureBoot;
            EnableShutdownOnDc = _committedShutdownOnDc;
            BootDevicesList = new List<string>(_committedBootDevicesList);
            ShowErrorUsbBoot = System.Windows.Visibility.Hidden;
            ErrorMsgUsbBoot = string.Empty;
            ShowErrorPxeBoot = System.Windows.Visibility.Hidden;
            ErrorMsgPxeBoot = string.Empty;
            ShowErrorSecureBoot = System.Windows.Visibility.Hidden;
            ErrorMsgSecureBoot = string.Empty;
            ShowErrorShutdownOnBattery = System.Windows.Visibility.Hidden;
            ErrorMsgShutdownOnBattery = string.Empty;
            ShowErrorBootDevicesList = System.Windows.Visibility.Hidden;
            ErrorMsgBootDevicesList = string.Empty;
        }

        public bool ChangeUsbDeviceBoot()
        {
            bool accepted = WriteFlag(AllBiosSettingsData.USBDeviceBootStr, EnableUsbDeviceBoot, ref _committedUsbDeviceBoot);
            ErrorMsgUsbBoot = accepted ? string.Empty : LastErrorMsg;
            ShowErrorUsbBoot = accepted ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            return accepted;
        }

        public bool ChangePxeBoot()
        {
            bool accepted = WriteFlag(_pxeBootName, EnablePxeBoot, ref _committedPxeBoot);
            ErrorMsgPxeBoot = accepted ? string.Empty : LastErrorMsg;
            ShowErrorPxeBoot = accepted ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            return accepted;
        }

        public bool ChangeSecureBoot()
        {
            bool accepted = WriteFlag(AllBiosSettingsData.SecureBootStr, EnableSecureBoot, ref _committedSecureBoot);
            ErrorMsgSecureBoot = accepted ? string.Empty : LastErrorMsg;
            ShowErrorSecureBoot = accepted ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            return accepted;
        }

        /// <summary>
        /// Written as soon as the switch is clicked; MainWindow puts the switch back on false.
        /// </summary>
        public bool ChangeShutDownOnBattery()
        {
            bool accepted = WriteFlag(AllBiosSettingsData.ShutdownOnDCStr, EnableShutdownOnDc, ref _committedShutdownOnDc);
            ErrorMsgShutdownOnBattery = accepted ? string.Empty : LastErrorMsg;
            ShowErrorShutdownOnBattery = accepted ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            return accepted;
        }

        /// <summary>
        /// Writes the boot order, given in the firmware's names; returns 0 when accepted, else the
        /// error code. An accepted order becomes the committed one and BootDevicesList.
        /// </summary>
        public int ChangeOrderList(List<string> firmwareNames)
        {
            int ret = _dasl.SetSetting(AllBiosSettingsData.UEFIBootOrderStr, string.Join(",", firmwareNames));
            if (ret == 0)
            {
                _committedBootDevicesList = new List<string>(firmwareNames);
                BootDevicesList = new List<string>(firmwareNames);
                RebootRequired = true;
                SettingsUpdated = true;
            }
            else
            {
                ErrorMsgBootDevicesList = _dasl.error.LastErrorMsg;
                ShowErrorBootDevicesList = System.Windows.Visibility.Visible;
            }
            return ret;
        }

        /// <summary>
        /// Writes flag as "Enable" or "Disable" where it differs from committed; an accepted write
        /// becomes the committed value. Returns false when the firmware refused it, with its error
        /// in LastErrorCode and LastErrorMsg.
        /// </summary>
        private bool WriteFlag(string name, bool flag, ref bool committed)
        {
            if (flag == committed)
            {
                return true;
            }
            if (_dasl.SetSetting(name, flag ? "Enable" : "Disable") != 0)
            {
                LastErrorCode = _dasl.error.LastErrorCode;
                LastErrorMsg = _dasl.error.LastErrorMsg;
                return false;
            }
            committed = flag;
            RebootRequired = true;
            SettingsUpdated = true;
            return true;
        }
    }
}
