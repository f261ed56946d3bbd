/*
 * Tracks how many signal channels each GNSS constellation, SBAS, multipath and interference take
 * from a pool of 64, along with per-band enable flags. The constructor reads counts from a
 * ScenParamsManager, and any constellation marked auto gets a share of what the fixed counts leave
 * over. Every setter runs in the same order. StoreParams takes a snapshot, one field changes, and
 * UpdateGalGloGpsAutoValues redistributes the auto shares. CheckParams then either accepts the
 * result, or RestoreParams copies the snapshot back and the setter returns false. The GetReal
 * methods report counts after redistribution.
 */
namespace WelleVia.Editors.Scenario
{
    public class ScenSignalsCounts
    {
        /// <summary>
        /// Upper bound on multipath and interference signals together, enforced in CheckParams.
        /// </summary>
        public readonly int MaxMpsInsSignals = 8;

        /// <summary>
        /// _params is the live state; _paramsStored is the snapshot taken before each change and
        /// copied back when that change fails its check.
        /// </summary>
        private readonly Params _params = new Params();
        private readonly Params _paramsStored = new Params();

        /// <summary>
        /// Plain field holder; new int() and new bool() give 0 and false, so a fresh instance has
        /// no signals and every flag off.
        /// </summary>
        private class Params
        {
            public int Gps = new int();
            public bool GpsAuto = new bool();
            public int Glonass = new int();
            public bool GlonassAuto = new bool();
            public int Galileo = new int();
            public bool GalileoAuto = new bool();
            public int Beidou = new int();
            public bool BeidouAuto = new bool();
            public int Qzss = new int();
            public bool QzssAuto = new bool();
            public int Irnss = new int();
            public bool IrnssAuto = new bool();

            public int Sbas = new int();
            public int Multipath = new int();
            public int Interference = new int();
            public bool Gps_L1_CA_Range_Enabled = new bool();
            public bool Gps_L1_P_Range_Enabled = new bool();
            public bool Gps_L2_C_Range_Enabled = new bool();
            public bool Gps_L2_P_Range_Enabled = new bool();
            public bool Gps_L5_Range_Enabled = new bool();
            public bool Gps_PseudoY_Range_Enabled = new bool();
            public bool Glo_L1_Range_Enabled = new bool();
            public bool Glo_L2_Range_Enabled = new bool();
            public bool Gal_E1_Range_Enabled = new bool();
            public bool Gal_E5a_Range_Enabled = new bool();
            public bool Gal_E5b_Range_Enabled = new bool();
            public bool Gal_E6_Range_Enabled = new bool();
            public bool Beidou_B1_Range_Enabled = new bool();
            public bool Beidou_B2_Range_Enabled = new bool();
            public bool Qzss_L1CA_Range_Enabled = new bool();
            public bool Qzss_L1SAIF_Range_Enabled = new bool();
            public bool Irnss_L5_Range_Enabled = new bool();
            public bool Sbas_L1_Range_Enabled = new bool();
            public bool Sbas_L5_Range_Enabled = new bool();
        }

        /// <summary>
        /// A negative constellation value in the loaded parameters marks that constellation as
        /// auto, and its count stays 0 until UpdateGalGloGpsAutoValues fills it in. A band counts
        /// as enabled when its parameter value is above zero. CheckParams is not run here, so the
        /// loaded counts are taken as they are.
        /// </summary>
        public ScenSignalsCounts(ScenParamsManager parameters)
        {
            _params.Sbas = parameters.SignalsSbas.SatellitesCount;
            _params.Multipath = parameters.Multipath.Signals.Count;
            _params.Interference = parameters.Interference.Signals.Count;

            _params.GpsAuto = (parameters.SignalsGps.Value < 0);
            _params.GlonassAuto = (parameters.SignalsGlonass.Value < 0);
            _params.GalileoAuto = (parameters.SignalsGalileo.Value < 0);
            _params.BeidouAuto = (parameters.SignalsBeidou.Value < 0);
            _params.QzssAuto = (parameters.SignalsQzss.Value < 0);
            _params.IrnssAuto = (parameters.SignalsIrnss.Value < 0);

            if (!_params.GpsAuto)
            {
                _params.Gps = parameters.SignalsGps.Value;
            }
            if (!_params.GlonassAuto)
            {
                _params.Glonass = parameters.SignalsGlonass.Value;
            }
            if (!_params.GalileoAuto)
            {
                _params.Galileo = parameters.SignalsGalileo.Value;
            }
            if (!_params.BeidouAuto)
            {
                _params.Beidou = parameters.SignalsBeidou.Value;
            }
            if (!_params.QzssAuto)
            {
                _params.Qzss = parameters.SignalsQzss.Value;
            }
            if (!_params.IrnssAuto)
            {
                _params.Irnss = parameters.SignalsIrnss.Value;
            }

            _params.Gps_L1_CA_Range_Enabled = (parameters.GpsL1CA.Value > 0);
            _params.Gps_L1_P_Range_Enabled = (parameters.GpsL1P.Value > 0);
            _params.Gps_L2_C_Range_Enabled = (parameters.GpsL2C.Value > 0);
            _params.Gps_L2_P_Range_Enabled = (parameters.GpsL2P.Value > 0);
            _params.Gps_L5_Range_Enabled = (parameters.GpsL5.Value > 0);
            _params.Gps_PseudoY_Range_Enabled = (parameters.GpsPseudoY.Value > 0);
            _params.Glo_L1_Range_Enabled = (parameters.GlonassL1.Value > 0);
            _params.Glo_L2_Range_Enabled = (parameters.GlonassL2.Value > 0);
            _params.Gal_E1_Range_Enabled = (parameters.GalileoE1.Value > 0);
            _params.Gal_E5a_Range_Enabled = (parameters.GalileoE5a.Value > 0);
            _params.Gal_E5b_Range_Enabled = (parameters.GalileoE5b.Value > 0);
            _params.Gal_E6_Range_Enabled = (parameters.GalileoE6.Value > 0);
            _params.Beidou_B1_Range_Enabled = (parameters.BeidouB1.Value > 0);
            _params.Beidou_B2_Range_Enabled = (parameters.BeidouB2.Value > 0);
            _params.Qzss_L1CA_Range_Enabled = (parameters.QzssL1CA.Value > 0);
            _params.Qzss_L1SAIF_Range_Enabled = (parameters.QzssL1SAIF.Value > 0);
            _params.Irnss_L5_Range_Enabled = (parameters.IrnssL5.Value > 0);
            _params.Sbas_L1_Range_Enabled = (parameters.SbasL1.Value > 0);
            _params.Sbas_L5_Range_Enabled = (parameters.SbasL5.Value > 0);

            // Must run after the auto flags and fixed counts are read, because the split depends
            // on both.
            UpdateGalGloGpsAutoValues();
        }

        /// <summary>
        /// Returns the count in effect, either the fixed value or the share computed in auto mode;
        /// the other GetReal methods work the same way.
        /// </summary>
        public int GetRealGps()
        {
            return _params.Gps;
        }

        public int GetRealGlonass()
        {
            return _params.Glonass;
        }

        public int GetRealGalileo()
        {
            return _params.Galileo;
        }

        public int GetRealBeidou()
        {
            return _params.Beidou;
        }

        public int GetRealQzss()
        {
            return _params.Qzss;
        }

        public int GetRealIrnss()
        {
            return _params.Irnss;
        }

        /// <summary>
        /// Only -1 selects auto here; any other value, negative ones included, is stored as a fixed
        /// count. When auto is selected, the old GPS count stays in _params until the
        /// redistribution overwrites it. Returns false and restores the snapshot when the new
        /// totals fail CheckParams.
        /// </summary>
        public bool SetGps(int value)
        {
            StoreParams();
            _params.GpsAuto = (value == -1);
            if (!_params.GpsAuto)
            {
                _params.Gps = value;
            }
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool SetGlonass(int value)
        {
            StoreParams();
            _params.GlonassAuto = (value == -1);
            if (!_params.GlonassAuto)
            {
                _params.Glonass = value;
            }
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool SetGalileo(int value)
        {
            StoreParams();
            _params.GalileoAuto = (value == -1);
            if (!_params.GalileoAuto)
            {
                _params.Galileo = value;
            }
            return UpdateAndCheckWithRestoreOnError();
        }

        /// <summary>
        /// A larger SBAS count shrinks the pool left for the constellations, for example 64 minus 4
        /// SBAS leaves 60 before multipath and interference come off. Auto shares then shrink, and
        /// fixed counts may no longer fit.
        /// </summary>
        public bool SetSbas(int value)
        {
            StoreParams();
            _params.Sbas = value;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool SetBeidou(int value)
        {
            StoreParams();
            _params.BeidouAuto = (value == -1);
            if (!_params.BeidouAuto)
            {
                _params.Beidou = value;
            }
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool SetQzss(int value)
        {
            StoreParams();
            _params.QzssAuto = (value == -1);
            if (!_params.QzssAuto)
            {
                _params.Qzss = value;
            }
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool SetIrnss(int value)
        {
            StoreParams();
            _params.IrnssAuto = (value == -1);
            if (!_params.IrnssAuto)
            {
                _params.Irnss = value;
            }
            return UpdateAndCheckWithRestoreOnError();
        }

        /// <summary>
        /// Multipath shrinks the pool. It also may not exceed the total constellation signals, and
        /// together with interference it may not exceed MaxMpsInsSignals.
        /// </summary>
        public bool SetMultipath(int value)
        {
            StoreParams();
            _params.Multipath = value;
            return UpdateAndCheckWithRestoreOnError();
        }

        /// <summary>
        /// Interference shrinks the pool and shares the MaxMpsInsSignals limit with multipath.
        /// </summary>
        public bool SetInterference(int value)
        {
            StoreParams();
            _params.Interference = value;
            return UpdateAndCheckWithRestoreOnError();
        }

        /// <summary>
        /// Range flags feed neither the redistribution nor CheckParams, so the result depends only
        /// on whether the current counts pass the check.
        /// </summary>
        public bool EnableGpsL1CA(bool enable)
        {
            StoreParams();
            _params.Gps_L1_CA_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGpsL2C(bool enable)
        {
            StoreParams();
            _params.Gps_L2_C_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGpsL1P(bool enable)
        {
            StoreParams();
            _params.Gps_L1_P_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGpsL2P(bool enable)
        {
            StoreParams();
            _params.Gps_L2_P_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGpsL5(bool enable)
        {
            StoreParams();
            _params.Gps_L5_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGpsPseudoY(bool enable)
        {
            StoreParams();
            _params.Gps_PseudoY_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGloL1(bool enable)
        {
            StoreParams();
            _params.Glo_L1_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGloL2(bool enable)
        {
            StoreParams();
            _params.Glo_L2_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGalE1(bool enable)
        {
            StoreParams();
            _params.Gal_E1_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGalE5a(bool enable)
        {
            StoreParams();
            _params.Gal_E5a_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGalE5b(bool enable)
        {
            StoreParams();
            _params.Gal_E5b_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableGalE6(bool enable)
        {
            StoreParams();
            _params.Gal_E6_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableBeidouB1(bool enable)
        {
            StoreParams();
            _params.Beidou_B1_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableBeidouB2(bool enable)
        {
            StoreParams();
            _params.Beidou_B2_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableQzssL1CA(bool enable)
        {
            StoreParams();
            _params.Qzss_L1CA_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableQzssL1SAIF(bool enable)
        {
            StoreParams();
            _params.Qzss_L1SAIF_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableIrnssL5(bool enable)
        {
            StoreParams();
            _params.Irnss_L5_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableSbasL1(bool enable)
        {
            StoreParams();
            _params.Sbas_L1_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        public bool EnableSbasL5(bool enable)
        {
            StoreParams();
            _params.Sbas_L5_Range_Enabled = enable;
            return UpdateAndCheckWithRestoreOnError();
        }

        /// <summary>
        /// Reports the flag as loaded or as last set; the IsEnabled methods change nothing.
        /// </summary>
        public bool IsEnabledGpsL1CA()
        {
            return _params.Gps_L1_CA_Range_Enabled;
        }

        public bool IsEnabledGpsL1P()
        {
            return _params.Gps_L1_P_Range_Enabled;
        }

        public bool IsEnabledGpsL2C()
        {
            return _params.Gps_L2_C_Range_Enabled;
        }

        public bool IsEnabledGpsL2P()
        {
            return _params.Gps_L2_P_Range_Enabled;
        }

        public bool IsEnabledGpsPseudoY()
        {
            return _params.Gps_PseudoY_Range_Enabled;
        }

        public bool IsEnabledGloL1()
        {
            return _params.Glo_L1_Range_Enabled;
        }

        public bool IsEnabledGlonassL2()
        {
            return _params.Glo_L2_Range_Enabled;
        }

        public bool IsEnabledGalE1()
        {
            return _params.Gal_E1_Range_Enabled;
        }

        public bool IsEnabledGalE5a()
        {
            return _params.Gal_E5a_Range_Enabled;
        }

        public bool IsEnabledGalE5b()
        {
            return _params.Gal_E5b_Range_Enabled;
        }

        public bool IsEnabledGalE6()
        {
            return _params.Gal_E6_Range_Enabled;
        }

        public bool IsEnabledBeidouB1()
        {
            return _params.Beidou_B1_Range_Enabled;
        }

        public bool IsEnabledBeidouB2()
        {
            return _params.Beidou_B2_Range_Enabled;
        }

        public bool IsEnabledQzssL1CA()
        {
            return _params.Qzss_L1CA_Range_Enabled;
        }

        public bool IsEnabledQzssL1SAIF()
        {
            return _params.Qzss_L1SAIF_Range_Enabled;
        }

        public bool IsEnabledIrnssL5()
        {
            return _params.Irnss_L5_Range_Enabled;
        }

        public bool IsEnabledSbasL1()
        {
            return _params.Sbas_L1_Range_Enabled;
        }

        public bool IsEnabledSbasL5()
        {
            return _params.Sbas_L5_Range_Enabled;
        }

        /// <summary>
        /// Applies three limits in order. First, the fixed counts must fit in the pool; for
        /// example, a pool of 60 with fixed GPS 40 and Galileo 24 leaves -4 and fails. Second,
        /// multipath may not exceed the sum of all six constellation counts including auto shares,
        /// so this must run after UpdateGalGloGpsAutoValues. Third, multipath plus interference may
        /// not exceed MaxMpsInsSignals; for example, 5 plus 4 is 9 and fails.
        /// </summary>
        private bool CheckParams()
        {
            var currentCnt = GetGalGloGpsMaxCount();
            currentCnt -= _params.GpsAuto ? 0 : _params.Gps;
            currentCnt -= _params.GlonassAuto ? 0 : _params.Glonass;
            currentCnt -= _params.GalileoAuto ? 0 : _params.Galileo;
            currentCnt -= _params.BeidouAuto ? 0 : _params.Beidou;
            currentCnt -= _params.QzssAuto ? 0 : _params.Qzss;
            currentCnt -= _params.IrnssAuto ? 0 : _params.Irnss;
            if (currentCnt < 0)
            {
                return false;
            }

            int gnss = (_params.Gps + _params.Glonass + _params.Galileo +
                _params.Beidou + _params.Qzss + _params.Irnss);
            if (_params.Multipath > gnss)
            {
                return false;
            }

            if ((_params.Multipath + _params.Interference) > MaxMpsInsSignals)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits what the fixed counts leave among the auto constellations in the order GPS,
        /// GLONASS, Galileo, BeiDou, QZSS, IRNSS. Each step divides the remainder by the number of
        /// auto constellations still waiting, so integer leftovers move to the later ones. Example:
        /// SBAS 2 and multipath 2 leave a pool of 60; fixed GPS 12, QZSS 4 and IRNSS 3 then leave
        /// 41 for GLONASS, Galileo and BeiDou, which get 13, 14 and 14. A negative remainder gives
        /// negative shares, for example -5 over two gives -2 and -3, and the setters' check then
        /// rejects it.
        /// </summary>
        private void UpdateGalGloGpsAutoValues()
        {
            var currentCnt = GetGalGloGpsMaxCount();
            currentCnt -= _params.GpsAuto ? 0 : _params.Gps;
            currentCnt -= _params.GlonassAuto ? 0 : _params.Glonass;
            currentCnt -= _params.GalileoAuto ? 0 : _params.Galileo;
            currentCnt -= _params.BeidouAuto ? 0 : _params.Beidou;
            currentCnt -= _params.QzssAuto ? 0 : _params.Qzss;
            currentCnt -= _params.IrnssAuto ? 0 : _params.Irnss;

            var autoCnt = 0;
            if (_params.GpsAuto)
            {
                ++autoCnt;
            }
            if (_params.GlonassAuto)
            {
                ++autoCnt;
            }
            if (_params.GalileoAuto)
            {
                ++autoCnt;
            }
            if (_params.BeidouAuto)
            {
                ++autoCnt;
            }
            if (_params.QzssAuto)
            {
                ++autoCnt;
            }
            if (_params.IrnssAuto)
            {
                ++autoCnt;
            }

            // Each division sits behind its auto flag, so autoCnt is at least 1 whenever it is
            // used as a divisor, and the shares add up exactly to the remainder.
            if (_params.GpsAuto)
            {
                _params.Gps = currentCnt / autoCnt;
                currentCnt -= _params.Gps;
                --autoCnt;
            }

            if (_params.GlonassAuto)
            {
                _params.Glonass = currentCnt / autoCnt;
                currentCnt -= _params.Glonass;
                --autoCnt;
            }

            if (_params.GalileoAuto)
            {
                _params.Galileo = currentCnt / autoCnt;
                currentCnt -= _params.Galileo;
                --autoCnt;
            }

            if (_params.BeidouAuto)
            {
                _params.Beidou = currentCnt / autoCnt;
                currentCnt -= _params.Beidou;
                --autoCnt;
            }

            if (_params.QzssAuto)
            {
                _params.Qzss = currentCnt / autoCnt;
                currentCnt -= _params.Qzss;
                --autoCnt;
            }

            if (_params.IrnssAuto)
            {
                _params.Irnss = currentCnt / autoCnt;
                currentCnt -= _params.Irnss;
                --autoCnt;
            }
        }

        /// <summary>
        /// Redistribution must come before the check, because the multipath limit uses the
        /// redistributed counts.
        /// </summary>
        private bool UpdateAndCheckWithRestoreOnError()
        {
            UpdateGalGloGpsAutoValues();

            if (CheckParams())
            {
                return true;
            }
            else
            {
                RestoreParams();
                return false;
            }
        }

        /// <summary>
        /// The pool of 64 loses SBAS, multipath and interference first, for example 64 - 3 - 2 - 1
        /// = 58 left for the constellations.
        /// </summary>
        private int GetGalGloGpsMaxCount()
        {
            var currentCnt = 64;
            currentCnt -= _params.Sbas;
            currentCnt -= _params.Multipath;
            currentCnt -= _params.Interference;
            return currentCnt;
        }

        /// <summary>
        /// Must run before a setter changes _params; otherwise a failed check would restore an
        /// older snapshot.
        /// </summary>
        private void StoreParams()
        {
            CopyParams(_params, _paramsStored);
        }

        /// <summary>
        /// Copies the snapshot back into the live object; the snapshot object itself is reused, not
        /// replaced.
        /// </summary>
        private void RestoreParams()
        {
            CopyParams(_paramsStored, _params);
        }

        /// <summary>
        /// Copies values field by field into dst, so src and dst stay separate objects and later
        /// edits to one do not reach the other.
        /// </summary>
        private static void CopyParams(Params src, Params dst)
        {
            dst.Gps = src.Gps;
            dst.GpsAuto = src.GpsAuto;
            dst.Glonass = src.Glonass;
            dst.GlonassAuto = src.GlonassAuto;
            dst.Galileo = src.Galileo;
            dst.GalileoAuto = src.GalileoAuto;
            dst.Beidou = src.Beidou;
            dst.BeidouAuto = src.BeidouAuto;
            dst.Qzss = src.Qzss;
            dst.QzssAuto = src.QzssAuto;
            dst.Irnss = src.Irnss;
            dst.IrnssAuto = src.IrnssAuto;

            dst.Sbas = src.Sbas;
            dst.Multipath = src.Multipath;
            dst.Interference = src.Interference;
            dst.Gps_L1_CA_Range_Enabled = src.Gps_L1_CA_Range_Enabled;
            dst.Gps_L1_P_Range_Enabled = src.Gps_L1_P_Range_Enabled;
            dst.Gps_L2_P_Range_Enabled = src.Gps_L2_P_Range_Enabled;
            dst.Gps_PseudoY_Range_Enabled = src.Gps_PseudoY_Range_Enabled;
            dst.Glo_L1_Range_Enabled = src.Glo_L1_Range_Enabled;
            dst.Glo_L2_Range_Enabled = src.Glo_L2_Range_Enabled;
            dst.Gal_E1_Range_Enabled = src.Gal_E1_Range_Enabled;
            dst.Gal_E5a_Range_Enabled = src.Gal_E5a_Range_Enabled;
            dst.Gal_E5b_Range_Enabled = src.Gal_E5b_Range_Enabled;
            dst.Gal_E6_Range_Enabled = src.Gal_E6_Range_Enabled;
            dst.Beidou_B1_Range_Enabled = src.Beidou_B1_Range_Enabled;
            dst.Beidou_B2_Range_Enabled = src.Beidou_B2_Range_Enabled;
            dst.Qzss_L1CA_Range_Enabled = src.Qzss_L1CA_Range_Enabled;
            dst.Qzss_L1SAIF_Range_Enabled = src.Qzss_L1SAIF_Range_Enabled;
            dst.Irnss_L5_Range_Enabled = src.Irnss_L5_Range_Enabled;
            dst.Sbas_L1_Range_Enabled = src.Sbas_L1_Range_Enabled;
            dst.Sbas_L5_Range_Enabled = src.Sbas_L5_Range_Enabled;
        }
    }
}
