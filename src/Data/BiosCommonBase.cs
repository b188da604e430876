/*
 * Base for bindable models that share a DASLWrapper, an Error object and the settings XmlDocument,
 * together with a last error code and message.
 */
using System.Windows;
using System.Xml;
using BiosSettings;
using HP.Mobile.Shared;
using BiosSettings.Dasl;
using BiosSettings.Common;


namespace BiosSettings.Data
{
    public class BiosCommonBase : BindableBase
    {
        #region Members
        /// <summary>
        /// Neither field is assigned in this class, so derived classes must set them before use.
        /// </summary>
        protected DASLWrapper _dasl;
        protected Error _error;

        /// <summary>
        /// Xml Document that contains the bios setting categories: IsSet, Value, PossibleValue etc.
        /// </summary>
        protected XmlDocument _biosSettingXMLDoc = new XmlDocument();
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
        /// <summary>
        /// LastErrorCode and LastErrorMsg are plain properties that raise no PropertyChanged,
        /// unlike values stored through SetProperty.
        /// </summary>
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

    }
}
