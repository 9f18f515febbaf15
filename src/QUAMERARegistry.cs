/*
 * Decides where the start-with-Windows setting lives, using the per-user HKCU and machine-wide
 * HKLM helper classes. Enabling moves an existing HKLM entry to HKCU or else writes HKCU.
 * Disabling removes whichever entries exist, and the status is true if either hive has an entry.
 */
using Microsoft.Win32;

namespace QUAMERA
{
    class QUAMERARegistry
    {
        public QUAMERARegistry()
        {
        }

    }


    /// <summary>
    /// Classe HKCU
    /// </summary>
    public class QUAMERARegistryStartOnWindows
    {
        /// <summary>
        /// démarre sur windoxs HKCU          
        /// </summary>
        public static void StartOnWindowsStart(bool value)
        {
            if (value)
                StartOnWindowsStart();
            else
                DeleteStartOnWindowsStart();
        }

        /// <summary>
        /// démarre sur windoxs HKCU      
        /// </summary>
        public static void StartOnWindowsStart()
        {
            // When an HKLM entry exists it is moved to HKCU instead, HKCU is not written a second
            // time, and failures during that move are ignored.
            if (QUAMERARegistryHKLM.IsStartedOnWindowsStart())
            {
                change_HKLM_to_HKCU_startOnWindowsStart_noException();
                return;
            }



            QUAMERARegistryHKCU.StartOnWindowsStart();

        }

        /// <summary>
        ///  supprime l'execution sur windows HKCU et HKLM          
        /// </summary>
        public static void DeleteStartOnWindowsStart()
        {
            // Both hives are checked independently, so an entry in each is removed.
            if (QUAMERARegistryHKCU.IsStartedOnWindowsStart())
                QUAMERARegistryHKCU.DeleteStartOnWindowsStart();


            if (QUAMERARegistryHKLM.IsStartedOnWindowsStart())
                QUAMERARegistryHKLM.DeleteStartOnWindowsStart();
        }

        public static void change_HKLM_to_HKCU_startOnWindowsStart()
        {
            if (!QUAMERARegistryHKLM.IsStartedOnWindowsStart())
                return;

            try
            {
                QUAMERARegistryHKLM.DeleteStartOnWindowsStart();
                QUAMERARegistryHKCU.StartOnWindowsStart();

            }
            catch
            {
                // HKLM is deleted before HKCU is written; the exception reaches the caller,
                // whereas the noException variant below ignores it.
                throw;
            }
        }

        public static void change_HKLM_to_HKCU_startOnWindowsStart_noException()
        {
            if (!QUAMERARegistryHKLM.IsStartedOnWindowsStart())
                return;

            try
            {
                QUAMERARegistryHKLM.DeleteStartOnWindowsStart();
                QUAMERARegistryHKCU.StartOnWindowsStart();

            }
            catch
            {
                
            }
        }

        /// <summary>
        /// indique si le démarrage sur windows est prévu HKCU ou HKLM   
        /// </summary>
        public static bool IsStartedOnWindowsStart()
        {
            // HKLM is only queried when HKCU reports no entry.
            return (QUAMERARegistryHKCU.IsStartedOnWindowsStart() ||
                    QUAMERARegistryHKLM.IsStartedOnWindowsStart());
        }


    }
}
