using System;
using System.Text;

namespace Com.HP.App.HPToolkit.HPProxy
{
    /// <summary>
    /// URL-encodes form values as UTF-8.
    /// </summary>
    public static class UTF8Encoder
    {
        /// <summary>
        /// Percent-encodes every UTF-8 byte of value except the unreserved characters
        /// (letters, digits, '-', '_', '.', '~').
        /// </summary>
        public static string Encode(string value)
        {
            StringBuilder encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') ||
                    c == '-' || c == '_' || c == '.' || c == '~')
                {
                    encoded.Append(c);
                }
                else
                {
                    encoded.Append('%').Append(b.ToString("X2"));
                }
            }
            return encoded.ToString();
        }
    }
}
