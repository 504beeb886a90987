using SalesManagement.Util;
using System;
using System.IO;

namespace SalesManagement.App
{
    public static class CommonApp
    {
        /// <summary>
        /// The licence key is kept in this file beside the program.
        /// </summary>
        public static string LicenceFilePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Licence.key");

        /// <summary>
        /// The code a user sends to the vendor to get a licence key for this machine.
        /// </summary>
        public static string RequestCode => Environment.MachineName;

        /// <summary>
        /// True only when the saved licence key is the one issued for this machine.
        /// </summary>
        public static bool CheckLicence()
        {
            try
            {
                return IsValidKey(FormSalesInvoice.AppKey, File.ReadAllText(LicenceFilePath).Trim());
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A key is valid when it decrypts with the app key to this machine's request code; any
        /// failure to decrypt makes it invalid.
        /// </summary>
        public static bool IsValidKey(string appKey, string licenceKey)
        {
            try
            {
                return KeyGenerator.DecryptString(appKey, licenceKey) == RequestCode;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
