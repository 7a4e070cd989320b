/*
 * Encodes a paging cursor as Base64 of its UTF-8 bytes and decodes it back. DecodeString throws
 * FormatException on text that is not valid Base64.
 */
using System;
using System.Text;

namespace Ixdalin.Sybefen.Services
{
    public class Base64CursorTransform : ICursorTransform
    {
        public string EncodeString(string cursorObject)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cursorObject));
        }
        public string DecodeString(string cursorValue)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(cursorValue));
        }
    }
}
