using System.Text;

namespace JOSAM.WPFUtilities
{
    public static class ConvertLabviewStrings
    {
        /// <summary>
        /// LabVIEW hands over its Unicode text as UTF-16 byte pairs, one byte a char.
        /// Such text is decoded; any other text comes back unchanged.
        /// </summary>
        public static string ToString(string text, bool bigEndian)
        {
            // Byte pairs need an even length, so null, empty and odd-length text is returned as it
            // came.
            if (string.IsNullOrEmpty(text) || text.Length % 2 != 0)
            {
                return text;
            }
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                // With bigEndian the even positions hold the high byte; otherwise the odd
                // positions do.
                bool highByte = (i % 2 == 0) == bigEndian;
                // Only text whose every high byte is zero and every char fits a byte is decoded.
                if (text[i] > 0xFF || (highByte && text[i] != '\0'))
                {
                    return text;
                }
                bytes[i] = (byte)text[i];
            }
            return (bigEndian ? Encoding.BigEndianUnicode : Encoding.Unicode).GetString(bytes);
        }
    }
}
