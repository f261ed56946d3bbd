namespace WelleVia.Editors.Trajectory.Rsg
{
  /// <summary>
  /// Double dispatch over every concrete command type; adding a command type means adding an
  /// overload here and updating every visitor.
  /// </summary>
  public interface IRsgCommandVisitor
  {
    void Visit(KeepGoingCommand cmd);

    void Visit(SpeedCommand cmd);
    void Visit(PositionCommand cmd);
    void Visit(EcefPositionCommand cmd);
    void Visit(HeadingCommand cmd);
    void Visit(RateHeadingCommand cmd);
    void Visit(VelocityCommand cmd);
    void Visit(EnuVelocityCommand cmd);
    void Visit(EcefVelocityCommand cmd);
    void Visit(VSpeedCommand cmd);
    void Visit(AccelerationCommand cmd);
    void Visit(VAccelCommand cmd);
    void Visit(EnuAccelCommand cmd);
    void Visit(EcefAccelCommand cmd);
    void Visit(PryAttitudeCommand cmd);
    void Visit(DPryAttitudeCommand cmd);
    void Visit(PryRateCommand cmd);
    void Visit(DPryRateCommand cmd);
    void Visit(TurningRadiusCommand cmd);
    void Visit(KeplerOrbitCommand cmd);
  }
}
