/*
 * Advances a timestamp by an elapsed interval through explicit implementations for DateTime,
 * TimeSpan and their nullable forms. A null nullable input stays null rather than being shifted.
 * Because the implementations are explicit, callers must reach them through an
 * ITimeStampExtrapolator<T> reference, with T picking the overload.
 */
using System;

namespace WelleVia.Remote.Device.Control
{
    class TimeStampExtrapolator : ITimeStampExtrapolator<DateTime>,
        ITimeStampExtrapolator<TimeSpan>,
        ITimeStampExtrapolator<DateTime?>,
        ITimeStampExtrapolator<TimeSpan?>
    {
        #region ITimeStampExtrapolator<DateTime> Members
        DateTime ITimeStampExtrapolator<DateTime>.Extrapolate(DateTime orig, TimeSpan timePassed)
        {
            return orig + timePassed;
        }

        TimeSpan ITimeStampExtrapolator<TimeSpan>.Extrapolate(TimeSpan orig, TimeSpan timePassed)
        {
            return orig + timePassed;
        }

        DateTime? ITimeStampExtrapolator<DateTime?>.Extrapolate(DateTime? orig, TimeSpan timePassed)
        {
            return orig == null ? (DateTime?)null : orig + timePassed;
        }

        TimeSpan? ITimeStampExtrapolator<TimeSpan?>.Extrapolate(TimeSpan? orig, TimeSpan timePassed)
        {
            //проверка нужна, чтобы компилятор не ругался на неопределенность типа
            return orig == null ? (TimeSpan?)null : orig + timePassed;
        }
        #endregion
    }
}
