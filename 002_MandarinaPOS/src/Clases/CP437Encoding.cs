/*
 * Translates between text and code page 437 bytes by lookup in a 256-entry character table built
 * once from .NET's code page provider. Encoding searches the table for each character, writes the
 * character's index as the byte, and skips any character not in the table. Decoding maps each byte
 * straight to its table entry, one character per byte.
 */
using System;
using System.Linq;
using System.Text;

namespace Mandarina_POS.Clases
{
    public class CP437Encoding : Encoding
    {
        /// <summary>
        /// Code page 437: the character at each byte value, 0x00 to 0xFF, from .NET's code page provider.
        /// </summary>
        private static readonly char[] CharTable = CodePagesEncodingProvider.Instance.GetEncoding(437).GetChars(Enumerable.Range(0, 256).Select(b => (byte)b).ToArray());
        public override int GetByteCount(char[] chars, int index, int count)
        {
            int byteCount = 0;
            for (int i = index; i < index + count; i++)
            {
                // Characters missing from the table add nothing, so the result can be smaller than
                // count and equals what GetBytes writes for the same input.
                if (Array.IndexOf(CharTable, chars[i]) >= 0)
                {
                    byteCount++;
                }
            }
            return byteCount;
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            int byteCount = 0;
            for (int i = charIndex; i < charIndex + charCount; i++)
            {
                // Array.IndexOf scans the table linearly and returns the first match, so a
                // character present at two byte values encodes as the lower one.
                int charTableIndex = Array.IndexOf(CharTable, chars[i]);
                if (charTableIndex >= 0)
                {
                    bytes[byteIndex + byteCount] = (byte)charTableIndex;
                    byteCount++;
                }
            }
            return byteCount;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            for (int i = 0; i < byteCount; i++)
            {
                chars[charIndex + i] = CharTable[bytes[byteIndex + i]];
            }
            return byteCount;
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }
    }
}
