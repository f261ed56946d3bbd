namespace WelleVia.Remote.Receiver
{
  public struct ReceiverControllerSettings
  {
    /// <summary>
    /// Controls automatic cold restarts and whether NMEA received before a cold start is dropped.
    /// </summary>
    public bool NoAutoColdRestart;
    public bool IgnoreNmeaBeforeColdStart;
  }
}
