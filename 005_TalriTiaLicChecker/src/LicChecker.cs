namespace TalriTiaLicChecker
{
    public class LicChecker
    {
        /// <summary>
        /// 读取ras加密文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="prk"></param>
        /// <returns></returns>
        public static string RsaReadFile(string path, string prk)
        {
            // Returns null when the file cannot be read or decrypted. The key is an RSA key in the
            // XML form read by FromXmlString.
            return RsaDecoder.DecodeFile(path, prk);
        }

        /// <summary>
        /// 读取Xor加密文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string XorReadFile(string path, byte code)
        {
            // Returns null when the file cannot be read.
            return XorDecoder.ReadFile(path, code);
        }


        /// <summary>
        /// 判断byte[]中是否存在key序列
        /// </summary>
        /// <param name="data"></param>
        /// <param name="code"></param>
        /// <param name="serial"></param>
        /// <returns></returns>
        public static bool XorIsSerialExist(byte[] data, byte code, string serial)
        {
            // The data array is XOR-ed in place and holds the decoded bytes afterwards. Pass a
            // copy to keep the original.
            return XorDecoder.IsSerialExist(data, code, serial);
        }
    }
}
