namespace TalriTiaNmea.Services.Messages
{
   /// <summary>
   /// NMEA 0183 checksum: XOR of every character between the leading '$' and the '*'.
   /// </summary>
   public static class NmeaMsgCrc
   {
      /// <summary>
      /// The text may hold the '$' (skipped) and may end at or before the '*'. For example,
      /// "$PSRF101,0,0,0,0,0,0,12,04" gives the same value as "PSRF101,0,0,0,0,0,0,12,04*".
      /// </summary>
      public static byte Calculate(string message)
      {
         int start = message.IndexOf('$') + 1;
         int end = message.IndexOf('*', start);
         if (end < 0) {
            end = message.Length;
         }

         byte crc = 0;
         for (int i = start; i < end; i++) {
            crc ^= (byte)message[i];
         }
         return crc;
      }
   }
}
