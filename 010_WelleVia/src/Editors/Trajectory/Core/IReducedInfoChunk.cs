/*
 * Describes a chunk by start index and size, plus an optional pre-reminder duration.
 */
using System;

namespace WelleVia.Editors.Trajectory.Core
{
    public interface IReducedInfoChunk
    {
        int StartIndex { get; }
        int Size { get; }
        TimeSpan? PreReminder { get; }
    }
}
