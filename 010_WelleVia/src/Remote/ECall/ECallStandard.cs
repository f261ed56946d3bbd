namespace WelleVia.Remote.ECall
{
  public enum ECallStandard
  {
    ECall,
    UNR114
  }
}
