/*
 * Holds the state for a BIOS administrator-password screen: visibility flags and message strings,
 * most of them assigned through the base class's SetProperty with their own names. LoadSettings
 * stores an XmlDocument, and LoadData reads password-policy values from it through the DASL
 * wrapper singleton, turning them into policy-hint visibilities. SetAdminPassword,
 * ValidateNewPasswords and ValidateAdminPassword call the wrapper or compare secure strings, then
 * fill the message properties with success or error text. ClearErrorMsg hides those messages
 * again. ValidateAdminPassword counts failures in NumTries and turns EnabledMode off after the
 * third, and RefreshIsAdminPasswordProperty asks the wrapper again whether a setup password
 * exists.
 */
using BiosSettings.Resources;
using HP.Mobile.Shared;
using System;
using System.Security;
using System.Windows;
using System.Xml;

namespace BiosSettings.Data
{
    public class PasswordData : BiosCommonBase
    {
        /// <summary>
        /// This is the general message area. It is shown for the save-success text in
        /// SetAdminPassword and for the lockout text in ValidateAdminPassword, with
        /// ErrorMsgPassword holding the text.
        /// </summary>
        public System.Windows.Visibility ShowPasswordMsg
        {
            get { return _showPasswordMsg; }
            set { SetProperty(ref _showPasswordMsg, value, "ShowPasswordMsg"); }
        }
        
        public string ErrorMsgPassword
        {
            get { return _errorMsgPassword; }
            set { SetProperty(ref _errorMsgPassword, value, "ErrorMsgPassword"); }
        }

        /// <summary>
        /// Made visible, with ErrorMsgCurrentPassword, only when ValidateAdminPassword rejects the
        /// entered password.
        /// </summary>
        public System.Windows.Visibility ShowErrorCurrentPassword
        {
            get { return _showErrorCurrentPassword; }
            set { SetProperty(ref _showErrorCurrentPassword, value, "ShowErrorCurrentPassword"); }
        }

        public string ErrorMsgCurrentPassword
        {
            get { return _errorMsgCurrentPassword; }
            set { SetProperty(ref _errorMsgCurrentPassword, value, "ErrorMsgCurrentPassword"); }
        }

        /// <summary>
        /// Shown either when the new and confirm passwords differ or when the wrapper fails to
        /// save; ErrorMsgNewPassword carries the text.
        /// </summary>
        public System.Windows.Visibility ShowErrorNewPassword
        {
            get { return _showErrorNewPassword; }
            set { SetProperty(ref _showErrorNewPassword, value, "ShowErrorNewPassword"); }
        }

        public string ErrorMsgNewPassword
        {
            get { return _errorMsgNewPassword; }
            set { SetProperty(ref _errorMsgNewPassword, value, "ErrorMsgNewPassword"); }
        }

        /// <summary>
        /// SetAdminPassword sets this to the inverse of ShowCurrentPasswordControls, so it is
        /// visible when no password remains after a save.
        /// </summary>
        public System.Windows.Visibility ShowCreatePasswordTitle
        {
            get { return _showCreatePasswordTitle; }
            set { SetProperty(ref _showCreatePasswordTitle, value, "ShowCreatePasswordTitle"); }
        }

        /// <summary>
        /// Parsed from the policy XML; it is 0 when the setting is missing, empty or "0".
        /// </summary>
        public int MinimumLength
        {
            get { return _minimumLength; }
            set { SetProperty(ref _minimumLength, value, "MinimumLength"); }
        }

        public System.Windows.Visibility SpacesAllowed
        {
            get { return _spacesAllowed; }
            set { SetProperty(ref _spacesAllowed, value, "SpacesAllowed"); }
        }

        public System.Windows.Visibility AtLeastOneLowerCase
        {
            get { return _atLeastOneLowerCase; }
            set { SetProperty(ref _atLeastOneLowerCase, value, "AtLeastOneLowerCase"); }
        }

        public System.Windows.Visibility AtLeastOneUpperCase
        {
            get { return _atLeastOneUpperCase; }
            set { SetProperty(ref _atLeastOneUpperCase, value, "AtLeastOneUpperCase"); }
        }

        /// <summary>
        /// LoadData shows this combined hint in place of AtLeastOneUpperCase and
        /// AtLeastOneLowerCase when both are required. AtLeastOneSymbolOneNumber works the same way
        /// for the symbol and number hints.
        /// </summary>
        public System.Windows.Visibility AtLeastOneUpperOneLowerCase
        {
            get { return _atLeastOneUpperOneLowerCase; }
            set { SetProperty(ref _atLeastOneUpperOneLowerCase, value, "AtLeastOneUpperOneLowerCase"); }
        }

        public System.Windows.Visibility AtLeastOneNumber
        {
            get { return _atLeastOneNumber; }
            set { SetProperty(ref _atLeastOneNumber, value, "AtLeastOneNumber"); }
        }

        public System.Windows.Visibility AtLeastOneSymbol
        {
            get { return _atLeastOneSymbol; }
            set { SetProperty(ref _atLeastOneSymbol, value, "AtLeastOneSymbol"); }
        }

        public System.Windows.Visibility AtLeastOneSymbolOneNumber
        {
            get { return _atLeastOneSymbolOneNumber; }
            set { SetProperty(ref _atLeastOneSymbolOneNumber, value, "AtLeastOneSymbolOneNumber"); }
        }

        public System.Windows.Visibility MinimumLengthVisible
        {
            get { return _minimumLengthVisible; }
            set { SetProperty(ref _minimumLengthVisible, value, "MinimumLengthVisible"); }
        }

        /// <summary>
        /// LoadData makes this visible when there is a non-zero minimum length, a combined pair
        /// hint, or spaces are allowed. A single symbol, number, upper or lower requirement on its
        /// own leaves it as it was.
        /// </summary>
        public System.Windows.Visibility PolicyTitleVisible
        {
            get { return _policyTitleVisible; }
            set { SetProperty(ref _policyTitleVisible, value, "PolicyTitleVisible"); }
        }

        /// <summary>
        /// Starts true and is set false after the third failed ValidateAdminPassword; nothing in
        /// this class sets it back to true.
        /// </summary>
        public bool EnabledMode
        {
            get { return _enabledMode; }
            set { SetProperty(ref _enabledMode, value, "EnabledMode"); }
        }

        /// <summary>
        /// The setter is a plain assignment with no SetProperty call. The value is incremented on
        /// each failed admin-password validation and is never reset here.
        /// </summary>
        public int NumTries
        {
            get { return _iNumRetries; }
            set { _iNumRetries = value; }
        }

        /// <summary>
        /// Plain field setter, written by LoadData and RefreshIsAdminPasswordProperty.
        /// </summary>
        public bool IsAdminPasswordSet
        {
            get { return _isAdminPasswordSet; }
            set { _isAdminPasswordSet = value; }
        }

        public System.Windows.Visibility ShowCurrentPasswordControls
        {
            get { return _showCurrentPasswordControls; }
            set { SetProperty(ref _showCurrentPasswordControls, value, "ShowCurrentPasswordControls"); }
        }
        
        /// <summary>
        /// Error and message indicators start Hidden, which in WPF keeps their layout space, while
        /// policy hints and titles start Collapsed and take no space until LoadData or a save shows
        /// them.
        /// </summary>
        System.Windows.Visibility _showPasswordMsg = System.Windows.Visibility.Hidden;
        string _errorMsgPassword = string.Empty;
        System.Windows.Visibility _showErrorCurrentPassword = System.Windows.Visibility.Hidden;
        string _errorMsgCurrentPassword = string.Empty;
        System.Windows.Visibility _showErrorNewPassword = System.Windows.Visibility.Hidden;
        string _errorMsgNewPassword = string.Empty;
        System.Windows.Visibility _showCreatePasswordTitle = System.Windows.Visibility.Collapsed;
        int _minimumLength = 0;
        System.Windows.Visibility _spacesAllowed = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _atLeastOneLowerCase = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _atLeastOneUpperCase = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _atLeastOneUpperOneLowerCase = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _atLeastOneNumber = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _atLeastOneSymbol = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _atLeastOneSymbolOneNumber = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _minimumLengthVisible = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _policyTitleVisible = System.Windows.Visibility.Collapsed;
        bool _enabledMode = true;
        int _iNumRetries = 0;
        bool _isAdminPasswordSet = false;
        System.Windows.Visibility _showCurrentPasswordControls = System.Windows.Visibility.Collapsed;

        public PasswordData()
        {
            // Every instance uses the same wrapper singleton for XML reads and password
            // operations.
            _dasl = BiosSettings.Dasl.DASLWrapper.Instance;
        }

        /// <summary>
        /// LoadData's bool result is discarded, so callers see a failed load only through
        /// LastErrorCode and LastErrorMsg.
        /// </summary>
        public void LoadSettings(XmlDocument doc)
        {
            BiosSettingXMLDoc = doc;
            LoadData();
        }

        /// <summary>
        /// Returns false and sets LastErrorCode 3 when no document is stored. On an exception it
        /// sets code 1 with the exception text, and the properties already assigned keep their new
        /// values.
        /// </summary>
        private bool LoadData()
        {
            bool fRet = true;
            string strValue = string.Empty;
            // Reset first so a reload starts with the title hidden and lets the policy checks
            // below turn it on.
            PolicyTitleVisible = System.Windows.Visibility.Collapsed;

            XmlDocument doc = BiosSettingXMLDoc;
            try
            {
                if (doc != null)
                {
                    MinimumLengthVisible = System.Windows.Visibility.Visible;
                    strValue = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.MinimumLengthStr, doc);
                    // An empty value becomes "0" so Convert.ToInt32 can parse it. For example, "8"
                    // gives MinimumLength 8, leaves the length hint visible and shows the policy
                    // title. A non-numeric value throws, and the settings after it are never read.
                    if (strValue == string.Empty || strValue == "0")
                    {
                        strValue = "0";
                        MinimumLengthVisible = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        PolicyTitleVisible = System.Windows.Visibility.Visible;
                    }
                    MinimumLength = Convert.ToInt32(strValue);

                    strValue = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.AtLeastOneSymbolStr, doc);
                    AtLeastOneSymbol = _dasl.ConvertYesNoToVisibility(strValue);

                    strValue = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.AtLeastOneNumberStr, doc);
                    AtLeastOneNumber = _dasl.ConvertYesNoToVisibility(strValue);

                    // When both are "yes" the two single hints are collapsed and only the combined
                    // one shows. When only one is required, that one stays visible on its own.
                    if (AtLeastOneNumber == Visibility.Visible && AtLeastOneSymbol == Visibility.Visible)
                    {
                        AtLeastOneSymbol = System.Windows.Visibility.Collapsed;
                        AtLeastOneNumber = System.Windows.Visibility.Collapsed;
                        AtLeastOneSymbolOneNumber = System.Windows.Visibility.Visible;
                        PolicyTitleVisible = System.Windows.Visibility.Visible;
                    }

                    strValue = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.AtLeastOneUpperCaseStr, doc);
                    AtLeastOneUpperCase = _dasl.ConvertYesNoToVisibility(strValue);

                    strValue = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.AtLeastOneLowerCaseStr, doc);
                    AtLeastOneLowerCase = _dasl.ConvertYesNoToVisibility(strValue);

                    if (AtLeastOneLowerCase == Visibility.Visible && AtLeastOneUpperCase == Visibility.Visible)
                    {
                        AtLeastOneUpperCase = System.Windows.Visibility.Collapsed;
                        AtLeastOneLowerCase = System.Windows.Visibility.Collapsed;
                        AtLeastOneUpperOneLowerCase = System.Windows.Visibility.Visible;
                        PolicyTitleVisible = System.Windows.Visibility.Visible;
                    }

                    strValue = _dasl.GetStringValueFromXMLFile(AllBiosSettingsData.AreSpacesAllowedStr, doc);
                    SpacesAllowed = _dasl.ConvertYesNoToVisibility(strValue);
                    if (SpacesAllowed == Visibility.Visible)
                    {
                        PolicyTitleVisible = System.Windows.Visibility.Visible;
                    }

                    // A null result leaves IsAdminPasswordSet at its previous value instead of
                    // forcing it to false.
                    strValue = _dasl.GetIsSetValueFromXMLFile(AllBiosSettingsData.SetupPasswordStr, doc);
                    if (strValue != null)
                    {
                        IsAdminPasswordSet = _dasl.ConvertTrueFalseToBool(strValue);
                    }
                }
                else
                {
                    fRet = false;
                    LastErrorCode = 3;
                }
            }
            catch (Exception ex)
            {
                LastErrorCode = 1;
                LastErrorMsg = ex.Message;
                fRet = false;
            }

            return fRet;
        }

        /// <summary>
        /// Returns the wrapper's status, with 0 meaning the password was saved. If _dasl is null it
        /// returns 0 and changes no property.
        /// </summary>
        public int SetAdminPassword(SecureString password)
        {
            int ret = 0;

            if (_dasl != null)
            {
                // Both field error texts are cleared before the call, but their Show flags are
                // left as they were.
                ErrorMsgCurrentPassword = string.Empty;
                ErrorMsgNewPassword = string.Empty;

                ret = _dasl.SetAdminPassword(password);
                if (ret == 0)
                {
                    ShowPasswordMsg = System.Windows.Visibility.Visible;
                    ErrorMsgPassword = Resource.PasswordSaveSuccess;
                    // An empty password results in no current password. In that case the
                    // current-password controls collapse and the create title shows. A non-empty
                    // password does the reverse.
                    ShowCurrentPasswordControls = password.Length == 0 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                    ShowCreatePasswordTitle = ShowCurrentPasswordControls == Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                }
                else
                {
                    ShowErrorNewPassword = System.Windows.Visibility.Visible;
                    // On failure the text comes from the wrapper's own error object, not from a
                    // resource string.
                    ErrorMsgNewPassword = _dasl.error.LastErrorMsg;
                }
            }

            return ret;
        }

        /// <summary>
        /// Compares the two secure strings with SecurityUtils. A match does not clear an error that
        /// an earlier mismatch left showing.
        /// </summary>
        public bool ValidateNewPasswords(SecureString newPassword, SecureString confirmPassword)
        {
            bool fRet = SecurityUtils.AreSecureStringsEqual(newPassword, confirmPassword);

            if (!fRet)
            {
                ShowErrorNewPassword = System.Windows.Visibility.Visible;
                ErrorMsgNewPassword = Resource.ErrorPasswordNotMatch;
            }

            return fRet;
        }

        /// <summary>
        /// Each failure shows the invalid-password error and increments NumTries. The first and
        /// second failures only show the error. On the third, NumTries is 3, which is greater than
        /// 2, so the screen is disabled and the three-tries message appears. A success leaves the
        /// counter unchanged.
        /// </summary>
        public bool ValidateAdminPassword(SecureString password)
        {
            bool fRet = _dasl.ValidateAdminPassword(password);

            if (!fRet)
            {
                ShowErrorCurrentPassword = System.Windows.Visibility.Visible;
                ErrorMsgCurrentPassword = Resource.ErrorInvalidPassword;
                ErrorMsgNewPassword = string.Empty;
                NumTries++;

                if (NumTries > 2)
                {
                    EnabledMode = false;
                    ShowPasswordMsg = System.Windows.Visibility.Visible;
                    ErrorMsgPassword = Resource.Password_3Tries;
                }
            }

            return fRet;
        }

        /// <summary>
        /// Hides all three message areas with Hidden and empties their texts, including the general
        /// message, but leaves EnabledMode and NumTries alone.
        /// </summary>
        public void ClearErrorMsg()
        {
            ErrorMsgCurrentPassword = string.Empty;
            ShowErrorCurrentPassword = System.Windows.Visibility.Hidden;
            ErrorMsgNewPassword = string.Empty;
            ShowErrorNewPassword = System.Windows.Visibility.Hidden;
            ErrorMsgPassword = ErrorMsgCurrentPassword = ErrorMsgNewPassword = string.Empty;
            ShowErrorNewPassword = ShowErrorCurrentPassword = ShowPasswordMsg = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// The current value is passed by ref so the wrapper can overwrite it. It is copied back
        /// whatever the status, and a non-zero status is also kept in LastErrorCode and
        /// LastErrorMsg.
        /// </summary>
        public int RefreshIsAdminPasswordProperty()
        {
            bool isSet = IsAdminPasswordSet;
            int status = _dasl.GetIsSetAdminPassword(ref isSet);

            if (status != 0)
            { 
                //Save error information so it can be accessed later:
                LastErrorCode = _dasl.error.LastErrorCode;
                LastErrorMsg = _dasl.error.LastErrorMsg;
            }

            IsAdminPasswordSet = isSet;
            return status;
        }

    }
}
