/*
 * Stand-in for SecurityUtils of the HP.Mobile.Shared assembly: turns a string into a SecureString
 * and compares two SecureStrings character by character.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace HP.Mobile.Shared
{
    public static class SecurityUtils
    {
        public static SecureString StringToSecureString(string value)
        {
            SecureString secure = new SecureString();
            foreach (char c in value)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>
        /// True when both strings have the same length and the same characters.
        /// </summary>
        public static bool AreSecureStringsEqual(SecureString first, SecureString second)
        {
            if (first.Length != second.Length)
            {
                return false;
            }
            IntPtr firstPtr = Marshal.SecureStringToGlobalAllocUnicode(first);
            IntPtr secondPtr = Marshal.SecureStringToGlobalAllocUnicode(second);
            try
            {
                for (int i = 0; i < first.Length; i++)
                {
                    if (Marshal.ReadInt16(firstPtr, i * 2) != Marshal.ReadInt16(secondPtr, i * 2))
                    {
                        return false;
                    }
                }
                return true;
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(firstPtr);
                Marshal.ZeroFreeGlobalAllocUnicode(secondPtr);
            }
        }
    }
}
