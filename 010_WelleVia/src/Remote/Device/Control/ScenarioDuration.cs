/*
 * Immutable pair of a run mode and a length. GsgRealUnit sends Time in seconds for Once and
 * Looping and ignores it for Forever.
 */
using System;

namespace WelleVia.Remote.Device.Control
{
    public struct ScenarioDuration
    {
        public enum DurationType
        {
            Once = 0,
            Looping,
            Forever
        }

        public readonly TimeSpan Time;
        public readonly DurationType Type;

        public ScenarioDuration(DurationType type, TimeSpan duration)
        {
            Time = duration;
            Type = type;
        }
    }
}
