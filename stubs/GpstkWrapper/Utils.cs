// Stand-in for GpstkWrapper.Utils of the maker's GPS toolkit wrapper.
namespace GpstkWrapper
{
    public static class Utils
    {
        /// <summary>
        /// CRC-24Q of RTCM 3 / SBAS (polynomial 0x1864CFB, initial value 0), over whole bytes.
        /// </summary>
        public static int GetRtcmCrc24Q(byte[] data)
        {
            int crc = 0;
            foreach (byte b in data)
            {
                crc ^= b << 16;
                for (int i = 0; i < 8; i++)
                {
                    crc <<= 1;
                    if ((crc & 0x1000000) != 0)
                        crc ^= 0x1864CFB;
                }
            }
            return crc & 0xFFFFFF;
        }
    }
}
