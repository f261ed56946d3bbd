/*
 * Holds a jammer's latitude as a property-grid entry: text assigned to Value is parsed into a
 * latitude coordinate, kept in a field, and written back to the grid as degrees-and-minutes text.
 * Initialize must set the display format before values are shown, so both constructors run it.
 * GetString and GetDouble read the last parsed coordinate, not the grid text.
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
    public class PropGridItemJammerLatitude : PropGridItem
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
                // A null value skips parsing, so the grid shows "0" while the stored latitude
                // keeps its previous value.
                base.Value = (value != null) ? (Formatting(value.ToString())) : ("0");
            }
        }

        private GeoCoord latitude = new GeoCoord(0, GeoCoord.Type.Latitude);
        private GeoCoord.Format format = new GeoCoord.Format();

        public PropGridItemJammerLatitude(
            uint pid,
            string category, string displayName, string description

        ) : base(pid, category, displayName, description, 0)
        {
            Initialize();
        }

        public PropGridItemJammerLatitude(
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

        public string GetString()
        {
            // Invariant culture keeps a dot as the decimal mark, so a value of 35.5 yields "35.5
            // degN" on any locale.
            return this.latitude.GetValue().ToString(CultureInfo.InvariantCulture) + " degN";
        }

        public double GetDouble() { return this.latitude.Value; }

        private string Formatting(string str)
        {
            // The ref argument lets the helper replace the field itself, so the text formatted
            // below comes from the new parse.
            this.onCoordChanged(str, ref this.latitude);
            return this.latitude.ToString(format);
        }

        private void onCoordChanged(string text, ref GeoCoord coord)
        {
            try
            {
                GeoCoord pos = GeoCoord.Parse(text, coord.GetCoordType());
                double prevVal = coord.GetValue();
                double newVal = pos.GetValue();
                coord = pos;                
            }
            catch (Exception)
            {
                coord = coord.ChangedValue(0);
            }
        }
    }
}
