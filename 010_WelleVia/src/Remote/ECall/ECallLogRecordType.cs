namespace WelleVia.Remote.ECall
{
  public enum ECallLogRecordType
  {
    Info,
    Warning,
    Error,
    /// <summary>
    /// Separator marks a break between groups of records rather than a message.
    /// </summary>
    Separator
  }
}
