/*
 * Settings for starting a scenario by name, with an optional start position given as an origin
 * plus an east-north-up offset, and flags and limits for power, arming, recording and duration.
 */
using System;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace WelleVia.Remote.Device.Control
{
	public struct ScenarioRunnerSettings
	{
		public string ScenarioName;

		public GisGeoPointConst? StartPositionOrigin;
		public OrthoPoint StartPositionEnuOffset;
		/// <summary>
		/// Null without an origin; a zero horizontal offset only raises the origin altitude by Z,
		/// e.g. Z = 5 gives origin altitude plus 5; otherwise the offset is converted through an
		/// ENU plane at the origin.
		/// </summary>
		public GisGeoPointConst? ScenarioStartPosition =>
			StartPositionOrigin == null
			? (GisGeoPointConst?)null
			: StartPositionEnuOffset.X == 0 && StartPositionEnuOffset.Y == 0
			? ((GisGeoPointConst)StartPositionOrigin).ChangedAltitude(((GisGeoPointConst)StartPositionOrigin).Altitude + StartPositionEnuOffset.Z)
			: new EnuPlane((GisGeoPointConst)StartPositionOrigin).EnuToLla(StartPositionEnuOffset);

		public double? InitialPower;
		public bool DirectStartNoArming;
		public bool AllowScenarioSelfStop;
		public bool EnableNavDataRecording;
		public TimeSpan? ScenarioStartTimeout;
		public bool? DontGenerateNoise;
		public bool EnableObservationsRecording;
		public int ObservationsDuration;
		public int ObservationsInterval;
		public TimeSpan? ScenarioDuration;
		public bool ForceNtpSync;
	}
}
