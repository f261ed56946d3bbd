using System;
using System.IO;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.ObnevelLog;
using TalriTiaLicChecker;
using WelleVia.Exceptions;
using WelleVia.Translation;

namespace WelleVia.Utils.Security
{
    /// <summary>
    /// Registration state of the program. A key counts only when TalriTiaLicChecker finds it in
    /// the licence data beside the program; without that data every key is refused.
    /// </summary>
    public static class SecurityManager
    {
        private const string LicenceFileName = "Licence.dat";
        private const string KeyFileName = "Registration.key";
        private const byte LicenceCode = 0x5A;

        private static bool registrationRequired = true;
        private static bool registered;
        private static byte[] licenceData;

        private static string LicencePath => AppPath.GetDirAppRoot() + LicenceFileName;
        private static string KeyPath => AppPath.GetDirAppData() + KeyFileName;

        /// <summary>
        /// Reads the licence data and checks the key stored by an earlier Register. Missing or
        /// unreadable files leave the program unregistered.
        /// </summary>
        public static void Initialize()
        {
            registered = false;
            licenceData = null;
            try
            {
                if (File.Exists(LicencePath))
                    licenceData = File.ReadAllBytes(LicencePath);
                if (File.Exists(KeyPath))
                    registered = Verify(File.ReadAllText(KeyPath).Trim());
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        public static void SetRegistrationRequired(bool required)
        {
            registrationRequired = required;
        }

        public static bool IsRegistrationRequired()
        {
            return registrationRequired;
        }

        public static bool IsRegistered()
        {
            return registered;
        }

        /// <summary>
        /// Expired means registration is required and no verified key was given.
        /// </summary>
        public static bool IsExpired()
        {
            return registrationRequired && !registered;
        }

        public static void ThrowIfExpired()
        {
            if (IsExpired())
                throw new LicenceExpiredException();
        }

        /// <summary>
        /// Registers the key when the licence data holds it and stores it for the next start.
        /// </summary>
        public static bool Register(string key)
        {
            if (!Verify(key))
                return false;
            registered = true;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(KeyPath));
                File.WriteAllText(KeyPath, key);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return true;
        }

        private static bool Verify(string key)
        {
            if (licenceData == null || string.IsNullOrEmpty(key))
                return false;
            // The checker decodes the buffer in place, so it gets a copy.
            return LicChecker.XorIsSerialExist((byte[])licenceData.Clone(), LicenceCode, key);
        }

        private class LicenceExpiredException : BaseException
        {
            public LicenceExpiredException()
                : base(WelleViaTranslation.ErrLicenceExpired(), null)
            {
            }
        }
    }
}
