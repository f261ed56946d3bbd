/*
 * Decrypts RSA-encrypted data and returns the plaintext as a UTF-8 string, using a private key
 * given as an XML string. DecodeFile reads the file and passes its bytes to DecodeBytes, which
 * calls Decode and encodes the result. A null from Decode becomes a null string, and DecodeFile
 * also returns null for any exception it catches.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace TalriTiaLicChecker
{
    class RsaDecoder
    {
        /// <summary>
        /// The input length must be a multiple of this, and each chunk of this many bytes is
        /// decrypted separately.
        /// </summary>
        private const int DecryptBlockSize = 128;

        private const int KeySize = 2048;


        /// <summary>
        /// 解析文件并获取解密后数据
        /// 
        /// 1、读取文件，得到数据流
        /// 2、对数据流进行解密操作，得到字节类型数组
        /// 3、将字节类型数据进行编码，得到utf8 string字符串
        /// </summary>
        /// <param name="filePath">加密文件绝对路径</param>
        /// <param name="privateKey">私钥</param>
        /// <returns></returns>
        public static string DecodeFile(string filePath, string privateKey)
        {
            try
            {
                return DecodeBytes(File.ReadAllBytes(filePath), privateKey);
            }
            catch(Exception e)
            {
                // Read failures, bad key XML and decryption errors are all printed here rather
                // than thrown.
                Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 解析字节流
        /// </summary>
        /// <param name="data"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public static string DecodeBytes(byte[] data, string privateKey)
        {
            var encoding = new UTF8Encoding();
            var btDer = Decode(data, privateKey);
            if (btDer != null)
            {
                return encoding.GetString(btDer);
            }
            return null;            
        }

        /// <summary>
        /// 分块解密
        /// </summary>
        /// <param name="data"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public static byte[] Decode(byte[] data, String privateKey)
        {
            // For example, 256 bytes give two blocks, while 200 bytes return null before any key
            // is loaded.
            if (data.Length % DecryptBlockSize != 0)
            {
                return null;
            }
            int loopCount = data.Length / DecryptBlockSize;
            // The array starts empty, so empty input gives an empty array, which DecodeBytes turns
            // into an empty string.
            byte[] btDer = new byte[] { };
            
            //获取私钥
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider(KeySize);
            rsaProvider.FromXmlString(privateKey);

            //解密
            for (Int32 i = 0; i < loopCount; i++)
            {   
                Byte[] data1 = new Byte[DecryptBlockSize];
                Int32 j = i * DecryptBlockSize;
                Array.Copy(data, j, data1, 0, DecryptBlockSize);
                
                // Passing false selects PKCS#1 v1.5 padding. A block's plaintext can be shorter
                // than the block, so the output grows by data2.Length.
                Byte[] data2 = rsaProvider.Decrypt(data1, false);
                Int32 len = btDer.Length;
                Array.Resize(ref btDer, len + data2.Length);
                data2.CopyTo(btDer, len);
            }
            // This releases the key held by the provider once every block is done.
            rsaProvider.Clear();

            return btDer;
        }
    }
}
