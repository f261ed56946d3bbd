/*
 * Carries the satellites reported for one epoch; the constructor keeps the given list itself
 * without copying it.
 */
using System.Collections.Generic;

using TalriTiaNmea.Messages;

namespace TalriTiaNmea.Services.Messages
{
   public class SatellitesInViewInfo
   {
      public readonly List<SatelliteInfo> Satellites;

      public enum SourceType
      {
         Receiver,
         Scenario,
      }

      public SatellitesInViewInfo(List<SatelliteInfo> sats)
      {
         this.Satellites = sats;
      }
   }
}
