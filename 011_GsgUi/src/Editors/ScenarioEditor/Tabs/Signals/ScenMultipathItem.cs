/*
 * Shows one multipath signal's parameters as ten editable child rows in a property grid and keeps
 * those rows in step with the signal object. The constructor builds one row per parameter,
 * bounding each row by that parameter's own MinValue and MaxValue. It attaches the rows to the
 * base item's child list and then loads the signal's current values into them. Edits flow back
 * through OnPropGridValueChanged, which copies every row into the signal, while OnParamsChanged
 * copies in the opposite direction. Both copy methods must pair the same row with the same
 * parameter, or values would land on the wrong field.
 */
using TalriTiaAppControls.PropGridEx.Items;
using WelleVia.Editors.Scenario.Parameters.ComplexSignals;
using WelleVia.Utils;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
    internal class ScenMultipathItem : ScenSignalsItem
    {
        #region Fields

        /// <summary>
        /// All ten rows are given this same empty category.
        /// </summary>
        private readonly string _category = string.Empty;
        /// <summary>
        /// Fixed at construction, this signal supplies the rows' starting values and also receives
        /// every edit made in the grid.
        /// </summary>
        public readonly ScenParamMultipathSignal Signal;

        private readonly PropGridItemSInt64 _itemMpChannel;
        /// <summary>
        /// The range, Doppler and power groups each use three rows. Offset and interval are
        /// SI-prefixed values with a unit text, and change is a plain double.
        /// </summary>
        private readonly PropGridItemPrefixSi _itemRangeOffset;
        private readonly PropGridItemDouble _itemRangeChange;
        private readonly PropGridItemPrefixSi _itemRangeInterv;
        private readonly PropGridItemPrefixSi _itemDopplerOffset;
        private readonly PropGridItemDouble _itemDopplerChange;
        private readonly PropGridItemPrefixSi _itemDopplerInterv;
        private readonly PropGridItemPrefixSi _itemPowerOffset;
        private readonly PropGridItemDouble _itemPowerChange;
        private readonly PropGridItemPrefixSi _itemPowerInterv;

        #endregion

        #region Constructors and destructor

        public ScenMultipathItem(ScenParamMultipathSignal signal) : base(GsgUiTranslation.ScenSignMultSignalDescr())
        {
            Signal = signal;

            // The grid limits are taken from the parameter itself, so a row cannot offer values
            // outside the range that the parameter declares.
            _itemMpChannel = new PropGridItemSInt64(_category, GsgUiTranslation.ScenSignMultChannel(),
                GsgUiTranslation.ScenSignMultChannelDescr(), signal.Channel.MinValue, signal.Channel.MaxValue);
            // The last argument is the unit text shown with the value: metres for range offset,
            // seconds for each interval, metres per second for Doppler offset and decibels for
            // power offset.
            _itemRangeOffset = new PropGridItemPrefixSi(_category, GsgUiTranslation.ScenSignMultRangeOffset(),
                GsgUiTranslation.ScenSignMultRangeOffsetDescr(), signal.RangeOffset.MinValue,
                signal.RangeOffset.MaxValue, "m");
            _itemRangeChange = new PropGridItemDouble(_category, GsgUiTranslation.ScenSignMultRangeChange(),
                GsgUiTranslation.ScenSignMultRangeChangeDescr(), signal.RangeChange.MinValue,
                signal.RangeChange.MaxValue);
            _itemRangeInterv = new PropGridItemPrefixSi(_category, GsgUiTranslation.ScenSignMultRangeInterval(),
                GsgUiTranslation.ScenSignMultRangeIntervalDescr(), signal.RangeInterv.MinValue,
                signal.RangeInterv.MaxValue, "s");

            _itemDopplerOffset = new PropGridItemPrefixSi(_category, GsgUiTranslation.ScenSignMultDopplerOffset(),
                GsgUiTranslation.ScenSignMultDopplerOffsetDescr(), signal.DopplerOffset.MinValue,
                signal.DopplerOffset.MaxValue, "m/s");
            _itemDopplerChange = new PropGridItemDouble(_category, GsgUiTranslation.ScenSignMultDopplerChange(),
                GsgUiTranslation.ScenSignMultDopplerChangeDescr(), signal.DopplerChange.MinValue,
                signal.DopplerChange.MaxValue);
            _itemDopplerInterv = new PropGridItemPrefixSi(_category, GsgUiTranslation.ScenSignMultDopplerInterval(),
                GsgUiTranslation.ScenSignMultDopplerIntervalDescr(), signal.DopplerInterv.MinValue,
                signal.DopplerInterv.MaxValue, "s");

            _itemPowerOffset = new PropGridItemPrefixSi(_category, GsgUiTranslation.ScenSignMultPowerOffset(),
                GsgUiTranslation.ScenSignMultPowerOffsetDescr(), signal.PowerOffset.MinValue,
                signal.PowerOffset.MaxValue, "dB");
            _itemPowerChange = new PropGridItemDouble(_category, GsgUiTranslation.ScenSignMultPowerChange(),
                GsgUiTranslation.ScenSignMultPowerChangeDescr(), signal.PowerChange.MinValue,
                signal.PowerChange.MaxValue);
            _itemPowerInterv = new PropGridItemPrefixSi(_category, GsgUiTranslation.ScenSignMultPowerInterval(),
                GsgUiTranslation.ScenSignMultPowerIntervalDescr(), signal.PowerInterv.MinValue,
                signal.PowerInterv.MaxValue, "s");

            // The order of these Add calls fixes the order in which the rows appear under the
            // signal's item.
            Item.CustomChildItems.Add(_itemMpChannel);
            Item.CustomChildItems.Add(_itemRangeOffset);
            Item.CustomChildItems.Add(_itemRangeChange);
            Item.CustomChildItems.Add(_itemRangeInterv);
            Item.CustomChildItems.Add(_itemDopplerOffset);
            Item.CustomChildItems.Add(_itemDopplerChange);
            Item.CustomChildItems.Add(_itemDopplerInterv);
            Item.CustomChildItems.Add(_itemPowerOffset);
            Item.CustomChildItems.Add(_itemPowerChange);
            Item.CustomChildItems.Add(_itemPowerInterv);

            // This call must stay after every row is created, because it writes to all ten row
            // fields and any row still unset would be null.
            OnParamsChanged();
        }

        #endregion

        #region Event handling Methods

        /// <summary>
        /// Every row is copied back, not only the one that changed, so one grid edit rewrites all
        /// ten signal parameters from the grid's current state.
        /// </summary>
        public override void OnPropGridValueChanged()
        {
            Signal.Channel.Value = _itemMpChannel.GetInt32();
            Signal.RangeOffset.Value = _itemRangeOffset.GetDouble();
            Signal.RangeChange.Value = _itemRangeChange.GetDouble();
            Signal.RangeInterv.Value = _itemRangeInterv.GetDouble();

            Signal.DopplerOffset.Value = _itemDopplerOffset.GetDouble();
            Signal.DopplerChange.Value = _itemDopplerChange.GetDouble();
            Signal.DopplerInterv.Value = _itemDopplerInterv.GetDouble();

            Signal.PowerOffset.Value = _itemPowerOffset.GetDouble();
            Signal.PowerChange.Value = _itemPowerChange.GetDouble();
            Signal.PowerInterv.Value = _itemPowerInterv.GetDouble();
        }

        #endregion

        /// <summary>
        /// Pushes the signal's current values into the rows. In the shown code it is called only at
        /// the end of the constructor.
        /// </summary>
        private void OnParamsChanged()
        {
            _itemMpChannel.Value = Signal.Channel.Value;
            _itemRangeOffset.Value = Signal.RangeOffset.Value;
            _itemRangeChange.Value = Signal.RangeChange.Value;
            _itemRangeInterv.Value = Signal.RangeInterv.Value;

            _itemDopplerOffset.Value = Signal.DopplerOffset.Value;
            _itemDopplerChange.Value = Signal.DopplerChange.Value;
            _itemDopplerInterv.Value = Signal.DopplerInterv.Value;

            _itemPowerOffset.Value = Signal.PowerOffset.Value;
            _itemPowerChange.Value = Signal.PowerChange.Value;
            _itemPowerInterv.Value = Signal.PowerInterv.Value;
        }
    }
}
