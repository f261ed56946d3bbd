using System;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Services.Messages;

namespace WelleVia.Remote.Receiver
{
  /// <summary>
  /// Receiver fix and connection status for one epoch. A value type: the controller keeps a copy
  /// of the last published info and compares it with the current one.
  /// </summary>
  public struct PositionFixInfo
  {
    public struct FixStatus
    {
      public FixQuality FixQuality;
      /// <summary>
      /// Best quality seen since the last reset.
      /// </summary>
      public FixQuality MaxFixQuality;
      /// <summary>
      /// Set on the epoch where the solution became available or unavailable.
      /// </summary>
      public bool SolutionAvailabilityStatusChangedEvent;
      public TimeSpan SolutionAvailabilityUnchangedDuration;
      /// <summary>
      /// Time from the reset (or signal start) to the last invalid-to-valid transition.
      /// </summary>
      public TimeSpan TimeToPositionFix;
      public bool IsFirstSolution;
      public DateTime FixStatusUpdateMonotonicTime;
      public NmeaDateTime FixStatusUpdateNmeaUtcTime;
    }

    public struct ConnectionStatus
    {
      /// <summary>
      /// True when no NMEA has arrived for the loss interval.
      /// </summary>
      public bool ConnectionLost;
      public bool ConnectionStatusChangedEvent;
      public TimeSpan ConnectionStatusUnchangedDuration;
      public DateTime ConnectivityUpdateMonotonicTime;
    }

    public FixStatus Fix;
    public ConnectionStatus Connection;

    public bool IsSolutionAvailable()
    {
      return Fix.FixQuality != FixQuality.Invalid;
    }

    /// <summary>
    /// The fix status is actual only while the receiver is still heard; after a connection loss it
    /// is the last known one.
    /// </summary>
    public bool IsSolutionAvailableAndActual()
    {
      return IsSolutionAvailable() && !Connection.ConnectionLost;
    }

    public bool IsSolutionLostAndActual()
    {
      return !IsSolutionAvailable() && !Connection.ConnectionLost;
    }

    public bool HasLostPositionFix()
    {
      return Fix.SolutionAvailabilityStatusChangedEvent && !IsSolutionAvailable();
    }

    public bool HasRestoredPositionFix()
    {
      return Fix.SolutionAvailabilityStatusChangedEvent && IsSolutionAvailable();
    }

    public bool HasLostConnectivity()
    {
      return Connection.ConnectionStatusChangedEvent && Connection.ConnectionLost;
    }

    public bool HasRestoredConnectivity()
    {
      return Connection.ConnectionStatusChangedEvent && !Connection.ConnectionLost;
    }
  }
}
