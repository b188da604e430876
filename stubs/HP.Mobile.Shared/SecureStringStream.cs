/*
 * Stand-in for SecureStringStream of the HP.Mobile.Shared assembly: a write-only stream that
 * appends the UTF-16LE text written to it, and XML-escaped SecureString values, to a SecureString.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace HP.Mobile.Shared
{
    /// <summary>
    /// Each Write appends straight into the target SecureString, so Flush has nothing to do. The
    /// decoder is kept across calls, so a character whose two bytes arrive in separate writes is
    /// completed by the next one. Length and Position both report two bytes per held character.
    /// </summary>
    public class SecureStringStream : Stream
    {
        private readonly SecureString _target;
        private readonly Decoder _decoder = new UnicodeEncoding(false, false).GetDecoder();

        public SecureStringStream(SecureString target)
        {
            _target = target;
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { return _target.Length * 2; } }
        public override long Position
        {
            get { return Length; }
            set { throw new NotSupportedException(); }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            char[] chars = new char[_decoder.GetCharCount(buffer, offset, count)];
            _decoder.GetChars(buffer, offset, count, chars, 0);
            foreach (char c in chars)
            {
                _target.AppendChar(c);
            }
            Array.Clear(chars, 0, chars.Length);
        }

        /// <summary>
        /// Appends the characters of value, with &amp;, &lt; and &gt; escaped as XML text.
        /// </summary>
        public void Write(SecureString value)
        {
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                for (int i = 0; i < value.Length; i++)
                {
                    char c = (char)Marshal.ReadInt16(ptr, i * 2);
                    switch (c)
                    {
                        case '&': Append("&amp;"); break;
                        case '<': Append("&lt;"); break;
                        case '>': Append("&gt;"); break;
                        default: _target.AppendChar(c); break;
                    }
                }
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        private void Append(string text)
        {
            foreach (char c in text)
            {
                _target.AppendChar(c);
            }
        }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
