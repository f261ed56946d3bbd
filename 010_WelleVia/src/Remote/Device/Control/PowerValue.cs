/*
 * Holds a device power setting as off, on with an optional numeric level, or unset, and turns it
 * into display text, showing levels with one decimal place.
 */
using System;
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Remote.Device.Control
{
    public struct PowerValue
    {
        public static readonly PowerValue Off = new PowerValue(false);
        /// <summary>
        /// Left at its default, so both fields are null and ToString returns "N/A".
        /// </summary>
        public static readonly PowerValue Invalid;

        public readonly bool? OnNotOff;
        public readonly double? Value;

        private PowerValue(bool onNotOff) { OnNotOff = onNotOff; Value = null; }
        /// <summary>
        /// Giving a numeric level always marks the power as on.
        /// </summary>
        public PowerValue(double value) { OnNotOff = true; Value = value; }

        public override string ToString()
        {
            if (OnNotOff.HasValue)
            {
                // An off state prints "OFF" whatever Value holds.
                if (!OnNotOff.Value) return "OFF";
                if (Value.HasValue) return DblConverter.ToString(Value.Value, 1, false);
                return "ON";
            }
            if (Value.HasValue) return DblConverter.ToString(Value.Value, 1, false);
            return "N/A";
        }

        public static bool operator ==(PowerValue first, PowerValue second) { return first.Equals(second); }
        public static bool operator !=(PowerValue first, PowerValue second) { return !first.Equals(second); }

        /// <summary>
        /// The default struct equality compares both fields, so two values with the same level are
        /// equal.
        /// </summary>
        public override bool Equals(object obj) { return base.Equals(obj); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }
}
