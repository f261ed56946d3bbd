// Application strings - Auto generated file.

using TalriTiaAppUtilities.Translation;

namespace WelleVia.Translation
{
    /// <summary>
    /// Names of the satellite systems and of their signals, by tag; Translate also takes the names
    /// GnssDescription.GetName gives.
    /// </summary>
    public class GnssTranslation: TranslationModule<GnssTranslation>
    {
        static GnssTranslation() { DoInitialize("GnssTranslation"); }

        public static string Translate(string tag) { return DoTranslate(tag); }
        public static bool HasTranslation(string tag) { return DoHasTranslation(tag); }

        public static string GPS() { return Translate("GPS"); }
        public static string GLONASS() { return Translate("GLONASS"); }
        public static string GALILEO() { return Translate("GALILEO"); }
        public static string BEIDOU() { return Translate("BEIDOU"); }
        public static string QZSS() { return Translate("QZSS"); }
        public static string IRNSS() { return Translate("IRNSS"); }
        public static string SBAS() { return Translate("SBAS"); }
        public static string WAAS() { return Translate("WAAS"); }
        public static string EGNOS() { return Translate("EGNOS"); }
        public static string MSAS() { return Translate("MSAS"); }
        public static string GPSL1CA() { return Translate("GPSL1CA"); }
        public static string GPSL1P() { return Translate("GPSL1P"); }
        public static string GPSL1C() { return Translate("GPSL1C"); }
        public static string GPSL2P() { return Translate("GPSL2P"); }
        public static string GPSL2C() { return Translate("GPSL2C"); }
        public static string GPSL5() { return Translate("GPSL5"); }
        public static string GPSPY() { return Translate("GPSPY"); }
        public static string GLONASSL1() { return Translate("GLONASSL1"); }
        public static string GLONASSL2() { return Translate("GLONASSL2"); }
        public static string GALILEOE1() { return Translate("GALILEOE1"); }
        public static string GALILEOE5a() { return Translate("GALILEOE5a"); }
        public static string GALILEOE5b() { return Translate("GALILEOE5b"); }
        public static string GALILEOE6() { return Translate("GALILEOE6"); }
        public static string BEIDOUB1() { return Translate("BEIDOUB1"); }
        public static string BEIDOUB2() { return Translate("BEIDOUB2"); }
        public static string BEIDOUB1C() { return Translate("BEIDOUB1C"); }
        public static string BEIDOUB2a() { return Translate("BEIDOUB2a"); }
        public static string BEIDOUB3() { return Translate("BEIDOUB3"); }
        public static string QZSSL1CA() { return Translate("QZSSL1CA"); }
        public static string QZSSL1SAIF() { return Translate("QZSSL1SAIF"); }
        public static string QZSSL2C() { return Translate("QZSSL2C"); }
        public static string QZSSL5() { return Translate("QZSSL5"); }
        public static string IRNSSL5() { return Translate("IRNSSL5"); }
        public static string SBASL1SBAS() { return Translate("SBASL1SBAS"); }
        public static string SBASL5SBAS() { return Translate("SBASL5SBAS"); }
    }
}
