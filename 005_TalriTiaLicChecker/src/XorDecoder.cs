/*
 * Reverses a single-byte XOR on file contents or on a byte array and decodes the result as UTF-8.
 * ReadFile and IsSerialExist both go through DecodeToString, which calls Decode. IsSerialExist
 * then splits the text into lines and looks for one that matches the serial exactly.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;

/// <summary>
/// xor解密器：
/// 1、读取加密后的文件，默认返回utf8编码
/// 2、載入加密后的数据，默认返回utf8编码
/// 3、载入数据，判断是否包含授权序列号（授权Key）
/// 本类主要用于读取json序列号文件或者证书文件
/// </summary>
namespace TalriTiaLicChecker
{
    class XorDecoder
    {
        /// <summary>
        /// 读取加密文件，返回utf8编码
        /// </summary>
        /// <param name="path"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string ReadFile(string path, byte code)
        {
            try
            {
                var data = File.ReadAllBytes(path);
                return DecodeToString(data, code);
            }
            catch (Exception ex)
            {
                //文件不存在
                Console.WriteLine(ex.Message);
                // Any read failure, not only a missing file, is printed and returned as null.
                return null;
            }
        }
        /// <summary>
        /// 判断序列号列表中是否含有Key字符串
        /// </summary>
        /// <param name="data"></param>
        /// <param name="serial"></param>
        /// <returns></returns>
        public static bool IsSerialExist(byte[] data, byte code, string serial)
        {
            try
            {
                // Lines are split on '\n' only, so a trailing '\r' from CRLF line endings stays
                // part of the line. Equals compares ordinally and is case-sensitive.
                var strArr = DecodeToString(data, code).Split('\n');
                if (strArr.Any(s => s.Equals(serial)))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A null data array throws inside Decode, and that case ends here as false.
                Console.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Decode(byte[] data, byte code)
        {
            for (int i = 0; i < data.Length; i++)
            {
                // XOR with the same code is its own inverse. The caller's array is overwritten in
                // place, so decoding the same array twice restores the original bytes.
                data[i] = (byte)(data[i] ^ code);
            }
            return data;
        }

        public static string DecodeToString(byte[] data, byte code)
        {
            var encoding = new UTF8Encoding();
            return encoding.GetString(Decode(data, code));
        }        
    }
}
