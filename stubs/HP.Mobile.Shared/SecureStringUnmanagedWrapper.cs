/*
 * Stand-in for SecureStringUnmanagedWrapper of the HP.Mobile.Shared assembly: copies a SecureString
 * into a BSTR and hands out a pointer to that BSTR's pointer; Dispose zero-frees both.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace HP.Mobile.Shared
{
    public sealed class SecureStringUnmanagedWrapper : IDisposable
    {
        private IntPtr _bstr;
        private IntPtr _bstrPtrPtr;

        private SecureStringUnmanagedWrapper(SecureString value)
        {
            _bstr = Marshal.SecureStringToBSTR(value);
            _bstrPtrPtr = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(_bstrPtrPtr, _bstr);
        }

        public static SecureStringUnmanagedWrapper Wrap(SecureString value)
        {
            return new SecureStringUnmanagedWrapper(value);
        }

        /// <summary>
        /// Points to a pointer to the BSTR that holds the string.
        /// </summary>
        public IntPtr BstrPtrPtr
        {
            get { return _bstrPtrPtr; }
        }

        public void Dispose()
        {
            if (_bstr != IntPtr.Zero)
            {
                Marshal.ZeroFreeBSTR(_bstr);
                _bstr = IntPtr.Zero;
            }
            if (_bstrPtrPtr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_bstrPtrPtr);
                _bstrPtrPtr = IntPtr.Zero;
            }
        }
    }
}
