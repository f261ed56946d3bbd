using System;

namespace WelleVia.Remote.Device.Control
{
  /// <summary>
  /// Moves a timestamped value forward by the time that has passed since it was read.
  /// </summary>
  internal interface ITimeStampExtrapolator<T>
  {
    T Extrapolate(T orig, TimeSpan timePassed);
  }
}
