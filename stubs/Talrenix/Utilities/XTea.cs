// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Text encrypted with the XTEA block cipher (64-bit blocks, 32 cycles) in CBC mode. The
    /// 128-bit key is the MD5 hash of the key text in UTF-8. The plain text goes in as UTF-8
    /// after its byte count (4 bytes, little-endian) and is padded with zeros to whole blocks;
    /// the cipher text is a random 8-byte IV followed by the blocks, in base64.
    /// Empty or null text is "" both ways.
    /// </summary>
    public static class XTea
    {
        private const uint Delta = 0x9E3779B9;
        private const int Cycles = 32;
        private const int BlockSize = 8;

        public static string Encrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            uint[] k = Key(key);
            byte[] plain = Encoding.UTF8.GetBytes(text);
            int length = 4 + plain.Length;
            byte[] data = new byte[BlockSize + (length + BlockSize - 1) / BlockSize * BlockSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] iv = new byte[BlockSize];
                rng.GetBytes(iv);
                Buffer.BlockCopy(iv, 0, data, 0, BlockSize);
            }
            WriteUInt(data, BlockSize, (uint)plain.Length);
            Buffer.BlockCopy(plain, 0, data, BlockSize + 4, plain.Length);

            uint c0 = ReadUInt(data, 0), c1 = ReadUInt(data, 4);
            for (int i = BlockSize; i < data.Length; i += BlockSize)
            {
                uint v0 = ReadUInt(data, i) ^ c0, v1 = ReadUInt(data, i + 4) ^ c1;
                EncipherBlock(ref v0, ref v1, k);
                WriteUInt(data, i, v0);
                WriteUInt(data, i + 4, v1);
                c0 = v0;
                c1 = v1;
            }
            return Convert.ToBase64String(data);
        }

        /// <summary>The text that Encrypt gave cipher for; FormatException when cipher is not such text or the key is wrong.</summary>
        public static string Decrypt(string cipher, string key)
        {
            if (string.IsNullOrEmpty(cipher))
                return "";
            uint[] k = Key(key);
            byte[] data = Convert.FromBase64String(cipher.Trim());
            if (data.Length < 2 * BlockSize || data.Length % BlockSize != 0)
                throw new FormatException("Not XTEA cipher text.");

            uint c0 = ReadUInt(data, 0), c1 = ReadUInt(data, 4);
            byte[] plain = new byte[data.Length - BlockSize];
            for (int i = BlockSize; i < data.Length; i += BlockSize)
            {
                uint v0 = ReadUInt(data, i), v1 = ReadUInt(data, i + 4);
                uint n0 = v0, n1 = v1;
                DecipherBlock(ref v0, ref v1, k);
                WriteUInt(plain, i - BlockSize, v0 ^ c0);
                WriteUInt(plain, i - BlockSize + 4, v1 ^ c1);
                c0 = n0;
                c1 = n1;
            }

            uint length = ReadUInt(plain, 0);
            if (length > plain.Length - 4)
                throw new FormatException("XTEA cipher text does not match the key.");
            for (int i = 4 + (int)length; i < plain.Length; i++)
                if (plain[i] != 0)
                    throw new FormatException("XTEA cipher text does not match the key.");
            return Encoding.UTF8.GetString(plain, 4, (int)length);
        }

        private static uint[] Key(string key)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
            return new uint[] { ReadUInt(hash, 0), ReadUInt(hash, 4), ReadUInt(hash, 8), ReadUInt(hash, 12) };
        }

        private static void EncipherBlock(ref uint v0, ref uint v1, uint[] k)
        {
            uint sum = 0;
            for (int i = 0; i < Cycles; i++)
            {
                v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + k[sum & 3]);
                sum += Delta;
                v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + k[(sum >> 11) & 3]);
            }
        }

        private static void DecipherBlock(ref uint v0, ref uint v1, uint[] k)
        {
            uint sum = unchecked(Delta * Cycles);
            for (int i = 0; i < Cycles; i++)
            {
                v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + k[(sum >> 11) & 3]);
                sum -= Delta;
                v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + k[sum & 3]);
            }
        }

        private static uint ReadUInt(byte[] b, int offset)
        {
            return (uint)(b[offset] | b[offset + 1] << 8 | b[offset + 2] << 16 | b[offset + 3] << 24);
        }

        private static void WriteUInt(byte[] b, int offset, uint value)
        {
            b[offset] = (byte)value;
            b[offset + 1] = (byte)(value >> 8);
            b[offset + 2] = (byte)(value >> 16);
            b[offset + 3] = (byte)(value >> 24);
        }
    }
}
