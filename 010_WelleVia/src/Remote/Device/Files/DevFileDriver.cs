/*
 * Declares the operations that a device file driver must provide, together with a static catalogue
 * of file masks, folders and type codes used to route files. The abstract driver adds a type check
 * against the catalogue's type list and a byte-count event that derived drivers raise.
 * SupportedFileTypes links three kinds of key: glob masks map to type codes, type codes map to
 * target folders, and single-type folders map back to type codes. DirToType tries the folder
 * prefix first and falls back to matching the file name against the masks.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.ObnevelLog;
using TalriTiaAppUtilities.Common;
using WelleVia.Remote.FileManagement;

namespace WelleVia.Remote.Device.Files
{
    /// <summary>
    /// GSG Dev File driver.
    /// </summary>
    internal abstract class DevFileDriver : CancelableTask
    {
        #region Event: WriteBytesEventHandler

        /// <summary>
        /// Carries a byte count to subscribers; derived drivers raise it through
        /// FireWriteBytesEvent.
        /// </summary>
        public delegate void WriteBytesEventHandler(UInt32 bytes);
        public event WriteBytesEventHandler OnWriteBytes;

        #endregion

        #region File driver

        /// <summary>
        /// Sets active directory for the current context.
        /// </summary>
        public abstract void SetCurrDir(string dirName);

        /// <summary>
        /// Gets active directory for the current context.
        /// </summary>
        public abstract String GetCurrDir(bool returnLastSet = false);

        /// <summary>
        /// Reads file and returns data in text format.
        /// </summary>
        public abstract String ReadString(string dirName, string fileName);

        /// <summary>
        /// Reads file and returns data in byte array format.
        /// </summary>
        public abstract byte[] ReadBytes(string dirName, string fileName);

        /// <summary>
        /// Wtites byte array to file according to specified path and name.
        /// </summary>
        public abstract void WriteBytes(string type, string fileName, byte[] data);

        /// <summary>
        /// Copies specified file to dst file.
        /// </summary>
        public abstract void Copy(string dirName, string srcFileName, string dstFileName);

        /// <summary>
        /// Moves/renames specified file to/to dst path.
        /// </summary>
        public abstract void Move(string dirName, string srcFileName, string dstFileName);

        /// <summary>
        /// Removes specified file.
        /// </summary>
        public abstract void Delete(string dirName, string fileName);

        /// <summary>
        /// Prints specified catalog.
        /// </summary>
        public abstract string ListCatalog(string dirName);

        /// <summary>
        /// Is file system in healthy state.
        /// </summary>
        public abstract bool IsHealthy();

        /// <summary>
        /// Clears all errors and resets driver.
        /// </summary>
        public abstract void ClearErrors();

        #endregion

        /// <summary>
        /// Refers to the same list object as SupportedFileTypes.FileTypes, not a copy, filled when
        /// this class's statics initialize.
        /// </summary>
        private static readonly List<string> FileTypes = SupportedFileTypes.FileTypes;

        /// <summary>
        /// The given type is lower-cased before searching, so SCEN passes as scen; a null argument
        /// fails on ToLower before any check. Only codes that appear as values in maskToType are
        /// accepted.
        /// </summary>
        public void CheckFileType(String fileType)
        {
            if(FileTypes.IndexOf(fileType.ToLower()) < 0)
            {
                throw FileOperationException.CreateUnsupportedFileTypeError(fileType, null);
            }
        }

        /// <summary>
        /// Does nothing without subscribers; otherwise the handlers run synchronously on the
        /// calling thread before this returns.
        /// </summary>
        protected void FireWriteBytesEvent(UInt32 bytes)
        {
            if (OnWriteBytes != null)
            {
                OnWriteBytes(bytes);
            }
        }
    }

    /// <summary>
    /// Contains information about supported files.
    /// </summary>
    public static class SupportedFileTypes
    {
        #region Masks
        /// <summary>
        /// MaskKmzTrajectory and MaskKmzModel hold the same text, and only MaskKmzModel is a key of
        /// maskToType, so a .kmz path resolves to the environment type even though .kmz is also
        /// listed among point trajectories.
        /// </summary>
        public const string MaskCsvTrajectory = "*.csv";
        public const string MaskGpxTrajectory = "*.gpx";
        public const string MaskKmlTrajectory = "*.kml";
        public const string MaskKmzTrajectory = "*.kmz";
        public const string MaskFirmware = "*.tgz";
        public const string MaskEvents = "*.even";
        public const string MaskScenario = "*.scen";
        public const string MaskNmeaTrajectory = "*.nmea";
        public const string MaskRsgTrajectory = "*.traj";
        public const string MaskTleTrajectory = "*.tle";
        public const string MaskObservations = "*.obs";
        public const string MaskAntenna = "*.ant";
        public const string MaskKmzModel = "*.kmz";
        public const string MaskCalibration = "*.cal";
        public const string MaskAlmanac1 = "*.alm";
        public const string MaskAlmanac2 = "*.al3";
        public const string MaskAlmanac3 = "*.agp";
        public const string MaskAlmanacAgl = "*.agl";
        public const string MaskEgnosEphemeris = "*.ems";
        public const string MaskWaasEphemeris1 = "*.was";
        public const string MaskWaasEphemeris2 = "Geo*";
        public const string MaskMsasEphemeris = "msg*.log";
        public const string MaskPreciseOrbit = "*.sp3";
        public const string MaskAntex = "*.atx";
        /// <summary>
        /// Each of these masks has two bracketed digit positions before a distinguishing final
        /// letter: n, g, f, l, q, e or p.
        /// </summary>
        public const string MaskGpsEphemeris = "*.[0-9][0-9]n";
        public const string MaskGlonassEphemeris = "*.[0-9][0-9]g";
        public const string MaskBeidouEphemeris = "*.[0-9][0-9]f";
        public const string MaskGalileoEphemeris = "*.[0-9][0-9]l";
        public const string MaskQzssEphemeris = "*.[0-9][0-9]q";
        public const string MaskIrnssEphemeris = "*.[0-9][0-9]e";
        public const string MaskMixedEphemeris = "*.[0-9][0-9]p";
        public const string MaskIonexFiles1 = "???g[0-9][0-9][0-9][0-9].[0-9][0-9]i";
        public const string MaskIonexFiles2 = "*.inx";
        public const string MaskCnavTrainFiles = "*.cnt";
        #endregion

        #region Paths

        /// <summary>
        /// Every folder is written relative, with a leading ./ and a trailing slash; DirToType
        /// compares by prefix, so incoming paths must use the same form.
        /// </summary>
        public const string DirRoot = "./"; 
        public const string DirEvents = "./events/";
        public const string DirNavdata = "./navigationData/";
        public const string DirFirmware = "./firmware/";
        public const string DirScenarios = "./scenarios/";
        public const string DirTrajectories = "./trajectories/";
        public const string DirObservations = "./observations/";
        public const string DirAntennaModels = "./antennaModels/";
        public const string DirEnvironmentModels = "./environmentModels/";
        public const string DirCalibration = "./calibration/";
        public const string DirAtmosphericData = "./atmosphericData/";

        #endregion

        #region Types

        /// <summary>
        /// Codes are all lower case, which CheckFileType depends on. Names and values differ in
        /// places: FileTypeNmea holds traj and FileTypeTraj holds rsgtraj.
        /// </summary>
        public const string FileTypeFirmware = "firm";
        public const string FileTypeEvents = "eve";
        public const string FileTypeScenario = "scen";
        public const string FileTypeNmea = "traj";
        public const string FileTypeTraj = "rsgtraj";
        public const string FileTypeTle = "tle";
        public const string FileTypeObservations = "obs";
        public const string FileTypeAntenna = "ant";
        public const string FileTypeEnvironment = "env";
        public const string FileTypeCalibration = "cal";
        public const string FileTypeAlmanac = "alm";
        public const string FileTypeEphemeris = "eph";
        public const string FileTypeIonex = "inx";

        #endregion

        /// <summary>
        /// Contains every almanac and ephemeris mask, which are the types TypeToDir sends to
        /// navigationData; the ionosphere masks are excluded because they map to the atmospheric
        /// folder.
        /// </summary>
        public static readonly List<string> NavDataMasks = new List<string>()  
        {
            MaskAlmanac1,
            MaskAlmanac2,
            MaskAlmanac3,
            MaskAlmanacAgl,
            MaskEgnosEphemeris,
            MaskWaasEphemeris1,
            MaskWaasEphemeris2,
            MaskMsasEphemeris,
            MaskGpsEphemeris,
            MaskGlonassEphemeris,
            MaskBeidouEphemeris,
            MaskGalileoEphemeris,
            MaskPreciseOrbit,
            MaskAntex,
            MaskQzssEphemeris,
            MaskIrnssEphemeris,
            MaskMixedEphemeris,
            MaskCnavTrainFiles
        };

        /// <summary>
        /// Only the NMEA mask here is a key of maskToType; csv, gpx and kml are not, and the .kmz
        /// text resolves to the environment type.
        /// </summary>
        public static readonly List<string> PointTrajectoriesDataMasks = new List<string>()  
        {
            MaskCsvTrajectory,
            MaskGpxTrajectory,
            MaskKmlTrajectory,
            MaskKmzTrajectory,
            MaskNmeaTrajectory
        };

        /// <summary>
        /// Its mask maps to the rsgtraj type, which TypeToDir places under trajectories.
        /// </summary>
        public static readonly List<string> RsgTrajectoriesDataMasks = new List<string>()
        {
            MaskRsgTrajectory
        };

        /// <summary>
        /// A subset of NavDataMasks: the seven masks with two bracketed digit positions.
        /// </summary>
        public static readonly List<string> EphemerisDataMasks = new List<string>()
        {
            MaskGpsEphemeris,
            MaskGlonassEphemeris,
            MaskBeidouEphemeris,
            MaskGalileoEphemeris,
            MaskQzssEphemeris,
            MaskIrnssEphemeris,
            MaskMixedEphemeris
        };

        /// <summary>
        /// Both masks map to the inx type, whose folder is atmosphericData.
        /// </summary>
        public static readonly List<string> IonoDataMasks = new List<string>()
        {
            MaskIonexFiles1,
            MaskIonexFiles2
        };

        /// <summary>
        /// Nine folders, leaving out firmware and the root. KnownDirs differs: it is built from
        /// dirToType, so it includes firmware but lacks navigationData and trajectories.
        /// </summary>
        public static readonly List<string> RootDirs = new List<string>()
        {
            DirEvents,
            DirNavdata,
            DirScenarios,
            DirTrajectories,
            DirObservations,
            DirAntennaModels, 
            DirEnvironmentModels,
            DirCalibration,
            DirAtmosphericData
        };

        /// <summary>
        /// Maps only folders that hold a single type; navigationData and trajectories hold several,
        /// so paths under them fall through to mask matching.
        /// </summary>
        private static readonly Dictionary<string, string> dirToType =
            new Dictionary<string, string>()
        {                
            {DirFirmware, FileTypeFirmware},
            {DirEvents, FileTypeEvents},
            {DirScenarios, FileTypeScenario},
            {DirObservations, FileTypeObservations},
            {DirAntennaModels, FileTypeAntenna},
            {DirEnvironmentModels, FileTypeEnvironment},
            {DirCalibration, FileTypeCalibration},
            {DirAtmosphericData, FileTypeIonex}
        };

        /// <summary>
        /// Keys must be distinct; adding MaskKmzTrajectory alongside MaskKmzModel would make the
        /// initializer throw on the duplicate key and fail type initialization.
        /// </summary>
        private static readonly Dictionary<string, string> maskToType =
            new Dictionary<string, string>()
        {
            {MaskFirmware, FileTypeFirmware},
            {MaskEvents, FileTypeEvents},
            {MaskScenario, FileTypeScenario},
            {MaskNmeaTrajectory, FileTypeNmea},
            {MaskRsgTrajectory, FileTypeTraj},
            {MaskTleTrajectory, FileTypeTle},
            {MaskObservations, FileTypeObservations},
            {MaskAntenna, FileTypeAntenna},
            {MaskKmzModel, FileTypeEnvironment},
            {MaskCalibration, FileTypeCalibration},
            {MaskAlmanac1, FileTypeAlmanac},
            {MaskAlmanac2, FileTypeAlmanac},
            {MaskAlmanac3, FileTypeAlmanac},
            {MaskAlmanacAgl, FileTypeAlmanac},
            {MaskEgnosEphemeris, FileTypeEphemeris},
            {MaskWaasEphemeris1, FileTypeEphemeris},
            {MaskWaasEphemeris2, FileTypeEphemeris},
            {MaskMsasEphemeris, FileTypeEphemeris},
            {MaskGpsEphemeris, FileTypeEphemeris},
            {MaskGlonassEphemeris, FileTypeEphemeris},
            {MaskBeidouEphemeris, FileTypeEphemeris},
            {MaskGalileoEphemeris, FileTypeEphemeris},
            {MaskPreciseOrbit, FileTypeEphemeris},
            {MaskAntex, FileTypeEphemeris},
            {MaskIonexFiles1, FileTypeIonex},
            {MaskIonexFiles2, FileTypeIonex},
            {MaskQzssEphemeris, FileTypeEphemeris},
            {MaskIrnssEphemeris, FileTypeEphemeris},
            {MaskMixedEphemeris, FileTypeEphemeris},
            {MaskCnavTrainFiles, FileTypeEphemeris}
        };

        /// <summary>
        /// Each type value of maskToType has an entry here, so any type PathToType returns has a
        /// folder; almanac and ephemeris share navigationData, while traj, rsgtraj and tle share
        /// trajectories.
        /// </summary>
        public static readonly Dictionary<string, string> TypeToDir =
            new Dictionary<string, string>()
        {   
            {FileTypeFirmware, DirFirmware},
            {FileTypeEvents, DirEvents},
            {FileTypeScenario, DirScenarios},
            {FileTypeObservations, DirObservations},
            {FileTypeAntenna, DirAntennaModels},
            {FileTypeEnvironment, DirEnvironmentModels},
            {FileTypeCalibration, DirCalibration},
            {FileTypeAlmanac, DirNavdata},
            {FileTypeEphemeris, DirNavdata},
            {FileTypeTraj, DirTrajectories},
            {FileTypeNmea, DirTrajectories},
            {FileTypeTle, DirTrajectories},         
            {FileTypeIonex, DirAtmosphericData}
        };

        /// <summary>
        /// Returns the type of the first key that matches in the dictionary's enumeration order,
        /// building a new FileMask for each key on every call, and throws when no mask matches.
        /// </summary>
        public static string PathToType(string path)
        {
            foreach (string fileMask in maskToType.Keys)
            {
                FileMask regex = new FileMask(fileMask);
                if (regex.IsMatch(path))
                {
                    return maskToType[fileMask];
                }
            }

            throw FileOperationException.CreateCantDetermineFileTypeError(path, null);
        }

        /// <summary>
        /// Example: ./scenarios/day1.scen starts with ./scenarios/ and gives scen without looking
        /// at the name; ./navigationData/x.alm matches no known folder, so PathToType decides from
        /// the name.
        /// </summary>
        public static string DirToType(string path)
        {
            foreach (string dirMask in KnownDirs)
            {
                if (path.StartsWith(dirMask) && dirToType.ContainsKey(dirMask))
                {
                    return dirToType[dirMask];
                }
            }

            return PathToType(path);
        }

        /// <summary>
        /// Static initializers run in textual order, so these two lists must stay below the
        /// dictionaries they copy; moved above them, they would read null and throw during type
        /// initialization. FileTypes holds one entry per mask, so a code such as eph appears many
        /// times, which IndexOf handles.
        /// </summary>
        public static readonly List<string> FileTypes = new List<string>(maskToType.Values);

        public static readonly List<string> KnownDirs = new List<string>(dirToType.Keys);
    }
}
