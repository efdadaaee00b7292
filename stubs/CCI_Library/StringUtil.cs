// Replacement for the helper library CCI_Library: the string helpers the driver calls.
namespace CCI_Library
{
    public static class StringUtil
    {
        /// <summary>
        /// One byte per char.
        /// </summary>
        public static byte[] toByteArray(string text)
        {
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                bytes[i] = (byte)text[i];
            return bytes;
        }

        /// <summary>
        /// The text between the first start and the next end after it; empty when either is
        /// missing.
        /// </summary>
        public static string getBoundString(string text, string start, string end)
        {
            int from = text.IndexOf(start, System.StringComparison.Ordinal);
            if (from < 0)
                return string.Empty;
            from += start.Length;
            int to = text.IndexOf(end, from, System.StringComparison.Ordinal);
            return (to < 0) ? string.Empty : text.Substring(from, to - from);
        }
    }
}
