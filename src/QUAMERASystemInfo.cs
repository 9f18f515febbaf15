/*
 * Static helpers about the running machine and application. They tell whether a host name denotes
 * this computer, read the executable's four-part file version, and return the first address DNS
 * gives for the local host name.
 */
using System;
using System.Net.NetworkInformation;
using System.Net;

namespace QUAMERA
{
    public static class QUAMERASystemInfo
    {


        #region machines name

        /// <summary>
        /// Retourne vrai si le nom d'hote est en local
        /// </summary>
        public static bool IsLocalMachine(ref string vMachineName)
        {

            string vReturn = "";

            // Removes every backslash, so \\PC01 becomes PC01, and the cleaned name is written
            // back through the ref parameter.
            for (int i = 0; i < vMachineName.Length; ++i)
            {
                if (vMachineName[i] != '\\')
                {
                    vReturn += vMachineName[i].ToString();

                }
            }

            vMachineName = vReturn;

            // The comparison ignores case, and an empty or all-backslash name also counts as
            // local.
            return ((System.Environment.MachineName.ToUpper() == vReturn.ToUpper()) || (vReturn == ""));
        }
        #endregion



        /// <summary>
        /// Retourne la version de l'application
        /// </summary>
        public static string getApplicationVersion()
        {
            try
            {
                System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Environment.GetCommandLineArgs()[0]);
                return versionInfo.FileMajorPart + "." + versionInfo.FileMinorPart + "." + versionInfo.FileBuildPart + "." + versionInfo.FilePrivatePart;
            }
            catch
            {
                return "version inconnue";
            }
        }

        /// <summary>
        /// Retourne l'adresse ip de la machine en cours
        /// </summary>
        public static IPAddress getLocalIPAdress()
        {

            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            // AddressList order comes from the resolver, so the first entry may be IPv6 or
            // loopback.
            return host.AddressList[0];
        }

    }



}
