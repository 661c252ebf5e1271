/*
 * Converts between text and bytes, sending characters through GB2312 and treating hex text as
 * space-separated byte pairs. HexToByte is shared by the send path and the hex-to-text display
 * conversion.
 */
using System.Collections.Generic;
using System.Text;

namespace FreeAT
{
    /// <summary>
    /// 发送数据的字符(GB2312)与十六进制转换
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The encoding is looked up once, when the class is first used, so a failed lookup
        /// surfaces as a TypeInitializationException on that first use.
        /// </summary>
        static readonly Encoding GB2312 = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// 发送文本转字节: hex为十六进制文本, enter追加回车换行
        /// </summary>
        public static byte[] HexOrASCIIStringToByte(string text, bool hex, bool enter)
        {
            List<byte> data = new List<byte>(hex ? HexToByte(text) : GB2312.GetBytes(text));
            if (enter)
            {
                // CR LF is appended in hex mode too, so hex "41 54" with enter set gives four
                // bytes.
                data.Add(0x0D);
                data.Add(0x0A);
            }
            return data.ToArray();
        }

        /// <summary>
        /// 字符文本转十六进制文本, 如 "AT" 转 "41 54 "
        /// </summary>
        public static string ASCIIToHEX_String(string text)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte t in GB2312.GetBytes(text))
            {
                hex.AppendFormat("{0:X2} ", t);
            }
            return hex.ToString();
        }

        /// <summary>
        /// 十六进制文本转字符文本
        /// </summary>
        public static string HEXToASCII_String(string text)
        {
            return GB2312.GetString(HexToByte(text));
        }

        static byte[] HexToByte(string text)
        {
            string hex = text.Replace(" ", "");
            // Only spaces are removed. An odd digit count rounds up and the last digit forms a
            // byte on its own, so "414" gives 0x41 and 0x04; any other non-hex character makes
            // Convert.ToByte throw.
            byte[] data = new byte[(hex.Length + 1) / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = System.Convert.ToByte(hex.Substring(i * 2, System.Math.Min(2, hex.Length - i * 2)), 16);
            }
            return data;
        }
    }
}
