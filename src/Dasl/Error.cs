/*
 * The last error of a DASLWrapper call: the firmware's return code and the message shown for it.
 */
using BiosSettings.Resources;

namespace BiosSettings.Dasl
{
    public class Error
    {
        #region Members
        public int LastErrorCode { get; set; }

        public string LastErrorMsg { get; set; } = string.Empty;
        #endregion

        /// <summary>
        /// Returns the message for LastErrorCode: 0 success, 1 command not supported, 6 invalid
        /// setup password, any other code a failed operation.
        /// </summary>
        public string GetLastErrorMsg()
        {
            switch (LastErrorCode)
            {
                case 0:
                    return Resource.Error_Success;
                case 1:
                    return Resource.Error_BIOS_CommandNotSupport;
                case 6:
                    return Resource.Error_BIOS_InvalidAdminPassword;
                default:
                    return Resource.Error_OperationFailed;
            }
        }
    }
}
