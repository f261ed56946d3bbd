/*
 * Turns hex text records into raw bytes and hands them to an NTRIP caster for broadcasting. The
 * bytes are carried as a Latin-1 string, one char per byte, matching the writer encoding in
 * ClientProcessor. Disposing the sink stops the caster.
 */
using TalriTiaAppUtilities.Converters;
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Text;

namespace WelleVia.Remote.Recorder
{
    /// <summary>
    /// Handles NTRIP data sending
    /// </summary>
    public class NtripSink : IRecordSink, IDisposable
   {
     private readonly NtripCaster ntripCaster;

     public NtripSink(NtripCaster ntripCaster)
     {
       if (ntripCaster == null)
         throw new ArgumentNullException("ntripCaster");

       this.ntripCaster = ntripCaster;
     }

     public void Send(string textData)
     {
       var hexStringToByteArray = HexConverter.HexStringToByteArray(textData);
       string hex = Encoding.GetEncoding(28591).GetString(hexStringToByteArray );
       ntripCaster.SendData(hex);
     }

     /// <summary>
     /// Does nothing; data is pushed out by Send and by the caster's client loops.
     /// </summary>
     public void Process()
     {
     }

     public void Dispose()
     {
            // Stopping the caster ends its accept loop, which in turn stops all connected clients.
            ntripCaster.Stop();
     }
   }
}
