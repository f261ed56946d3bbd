/*
 * Mirrors the latitude item for the jammer's longitude: each Value assignment parses the text as a
 * longitude, stores it, and replaces the grid value with degrees-and-minutes text using two digits
 * of tail precision. Text that fails to parse sets the stored longitude to zero, and that zero is
 * what the grid then displays.
 */
using System;
using TalriTiaAppControls.PropGridEx;
using System.ComponentModel;
using System.Windows.Forms;
using TalriTiaAppControls.PropGridEx.Base;
using TortaNia.BaseTypes;
using System.Globalization;

namespace GsgUi.Editors.ScenarioEditor.PropGrid
{
    public class PropGridItemJammerLongitude : PropGridItem
    {
        public override string Description
        {
            get
            {
                return base.Description;
            }
        }

        public override object Value
        {
            set
            {
                base.Value = (value != null) ? (Formatting(value.ToString())) : ("0");
            }
        }

        private GeoCoord longitude = new GeoCoord(0, GeoCoord.Type.Longitude);
        private GeoCoord.Format format = new GeoCoord.Format();

        public PropGridItemJammerLongitude(
            uint pid,
            string category, string displayName, string description

        ) : base(pid, category, displayName, description, 0)
        {
            Initialize();
        }

        public PropGridItemJammerLongitude(
            string category, string displayName, string description

        ) : this(0, category, displayName, description)
        {
            Initialize();
        }

        private void Initialize()
        {
            format.SetOutputFormat(GeoCoord.DMS.Format.DegreesMinutes);
            format.SetSeparator(GeoCoord.Format.Separator.Degree);
            format.SetTailPrecision(2);
        }

        /// <summary>
        /// Uses invariant culture and a degE suffix, so 12.25 becomes "12.25 degE" regardless of
        /// the user's locale.
        /// </summary>
        public string GetString() { return this.longitude.GetValue().ToString(CultureInfo.InvariantCulture) + " degE"; }
        public double GetDouble() { return this.longitude.Value; }

        private string Formatting(string str)
        {
            this.onCoordChanged(str, ref this.longitude);
            return this.longitude.ToString(format);
        }

        private void onCoordChanged(string text, ref GeoCoord coord)
        {
            try
            {
                // Parsing with the current coordinate's type makes the text be read as a
                // longitude.
                GeoCoord pos = GeoCoord.Parse(text, coord.GetCoordType());
                double prevVal = coord.GetValue();
                double newVal = pos.GetValue();
                coord = pos;                
            }
            catch (Exception)
            {
                // Any exception from parsing falls back to a zero derived from the current
                // coordinate, so the Value setter still gets text to format.
                coord = coord.ChangedValue(0);
            }
        }
    }
}
