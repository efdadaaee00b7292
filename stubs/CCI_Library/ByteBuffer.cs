// Replacement for the helper library CCI_Library: the byte buffer the driver collects replies in,
// with only the members the driver calls. Text maps one char to one byte.
using System.Collections.Generic;

namespace CCI_Library
{
    public class ByteBuffer
    {
        private List<byte> myBytes = new List<byte>();

        public void Append(byte[] data, int count)
        {
            for (int i = 0; i < count; i++)
                myBytes.Add(data[i]);
        }

        /// <summary>
        /// The first index of pattern, or -1.
        /// </summary>
        public int IndexOf(byte[] pattern)
        {
            for (int i = 0; i + pattern.Length <= myBytes.Count; i++)
            {
                int j = 0;
                while (j < pattern.Length && myBytes[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        public int IndexOf(string text)
        {
            return IndexOf(StringUtil.toByteArray(text));
        }

        /// <summary>
        /// A copy of length bytes from start; a range outside the buffer throws.
        /// </summary>
        public ByteBuffer SubByteBuffer(int start, int length)
        {
            ByteBuffer sub = new ByteBuffer();
            sub.myBytes.AddRange(myBytes.GetRange(start, length));
            return sub;
        }

        public void Delete(int start, int count)
        {
            myBytes.RemoveRange(start, count);
        }

        public string Substring(int start, int length)
        {
            return ToString().Substring(start, length);
        }

        public override string ToString()
        {
            char[] chars = new char[myBytes.Count];
            for (int i = 0; i < chars.Length; i++)
                chars[i] = (char)myBytes[i];
            return new string(chars);
        }

        public int Length()
        {
            return myBytes.Count;
        }
    }
}
