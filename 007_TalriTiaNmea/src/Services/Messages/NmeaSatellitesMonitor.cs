/*
 * Gathers satellites from GSV messages for each receiver epoch and raises SatelliteInfoReceived
 * with them when the time tracker reports an epoch change on any fed message. The flush runs
 * before the current message is read, so a GSV that opens a new epoch goes into the next batch.
 */
using System;
using System.Collections.Generic;

using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;


namespace TalriTiaNmea.Services.Messages
{
   public class NmeaSatellitesMonitor : INmeaTracker
   {
      private List<SatelliteInfo> satellites = new List<SatelliteInfo>();

      private readonly NmeaTimeTracker timeTracker = new NmeaTimeTracker { InvalidFixMode = NmeaTimeTracker.InvalidFixHandling.AllowAlways };

      public event Action<SatellitesInViewInfo> SatelliteInfoReceived;

      public void Reset()
      {
         this.satellites.Clear();
         this.timeTracker.Reset();
      }

      public NmeaMsgIdSet RequiredMessages => new NmeaMsgIdSet(NmeaMsgId.Gsv);

      public void Feed(NmeaMsg msg)
      {
         var result = this.timeTracker.Feed(msg);
         if (result != null && result.EpochChange != null) {
            // Raised even when the list is empty.
            this.NotifySatellitesInfoReceived(this.satellites);
            this.satellites.Clear();
         }

         if (msg.MsgId == NmeaMsgId.Gsv) {
            var gsv = (NmeaMsgGsv)msg;
            this.satellites.AddRange(gsv.GetSatellitesInfo());
         }
      }

		void NotifySatellitesInfoReceived(List<SatelliteInfo> satellitesInfo)
		{
			// Subscribers receive a copy, so clearing the working list afterwards leaves their
			// list intact.
			SatelliteInfoReceived?.Invoke(new SatellitesInViewInfo(new List<SatelliteInfo>(satellitesInfo)));
		}
	}
}
