/*
 * Enumerable chunk exposing its index, item count and optional pre and post reminder durations.
 */
using System;
using System.Collections;

namespace WelleVia.Editors.Trajectory.Core
{
    public interface IExtendedInfoChunk : IEnumerable
    {
        int Index { get; }
        int Count { get; }
        TimeSpan? PreReminder { get; }
        TimeSpan? PostReminder { get; }
    }
}
