using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace QUAMERA
{
    public class ProcessTools
    {
        public ProcessTools()
        {
        }



        /// <summary>
        /// retourne vrai si la même instance de l'application est en cours d'utilisation
        /// </summary>
        public static bool SameProcessRunning()
        {
            // Matches on process name only and skips this process's own Id. Another program with
            // the same executable name also counts.
            Process thisProc = Process.GetCurrentProcess();

            foreach (Process p in System.Diagnostics.Process.GetProcesses())
            {
                if ((thisProc.Id != p.Id) && (thisProc.ProcessName == p.ProcessName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Execute un programme et retourne le code de retour du programme
        /// </summary>
        public static int CreateProcess(string FileName, string parameters, bool WaitForExit)
        {
            // The window is shown by default.
            return CreateProcess(FileName, parameters, WaitForExit, false);
        }



        /// <summary>
        /// Execute un processus et ne renvoie pas de valeur de retour
        /// </summary>
        public static bool CreateProcess(string FileName, string parameters)
        {
            try
            {
                // The exit code is discarded; true only means no exception was thrown while
                // starting.
                CreateProcess(FileName, parameters, false);

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Behaves the same as the two-argument CreateProcess.
        /// </summary>
        public static bool openFile(string FileName, string parameters)
        {
            try
            {
                CreateProcess(FileName, parameters, false);

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Execute un programme
        /// </summary>
        public static int CreateProcess(string FileName, string parameters, bool WaitForExit, bool noShowWindow)
        {

            // Stays -1 when the call does not wait for exit.
            int resExitCode = -1;



            Process pr1 = new Process();

            string fileToExec = FileName;

            // A relative name is first resolved against the current directory. If it is not found
            // there, the startup folder path is used without checking that it exists.
            FileInfo fi0 = new FileInfo(fileToExec);

            //si le fichier n'existe pas, on regarde dans le directory de l'exe en cours
            if (!fi0.Exists)
                fileToExec = Application.StartupPath + "\\" + FileName;

            pr1.StartInfo.FileName = fileToExec;

            if (parameters != "")
            {
                pr1.StartInfo.Arguments = parameters;
            }

            // Shell execute lets FileName be a document opened by its associated program, not only
            // an executable.
            pr1.StartInfo.UseShellExecute = true;


            if (noShowWindow)
            {
                pr1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                pr1.StartInfo.CreateNoWindow = true;
            }

            // The working directory is the folder of the resolved file.
            pr1.StartInfo.WorkingDirectory = QUAMERAFileNameFunctions.GetDirectory(fileToExec);
            pr1.Start();
            if (WaitForExit)
            {
                pr1.WaitForExit();
                resExitCode = pr1.ExitCode;
            }

            // A process that was not waited on keeps running; Dispose only releases this handle.
            pr1.Dispose();

            return resExitCode;

        }

        /// <summary>
        /// Démarre un processus et retore le process
        /// </summary>
        public static Process StartProcess(string FileName, string parameters)
        {
           

            FileInfo fi0;

            Process startedProcess = null;


            Process pr1 = new Process();

            string fileToExec = FileName;

            fi0 = new FileInfo(fileToExec);

            //si le fichier n'existe pas, on regarde dans le directory de l'exe en cours
            if (!fi0.Exists)
                fileToExec = Application.StartupPath + "\\" + FileName;

            pr1.StartInfo.FileName = fileToExec;

            if (parameters != "")
            {
                pr1.StartInfo.Arguments = parameters;
            }

            pr1.StartInfo.UseShellExecute = true;



            // Start can return false when shell execute hands off to an existing process; null is
            // then returned. The caller owns the returned Process and must dispose it.
            if (pr1.Start())
            {

                startedProcess = pr1;

            }
            else
            {
                pr1.Dispose();
            }

            return startedProcess;
        }



        /// <summary>
        /// Retourne la chaine avev l'extension exe
        /// </summary>
        public static string getProcessNameWithExe(string processName)
        {

            // Uses Contains rather than EndsWith, so "my.exe.tool" is returned unchanged.
            if (!processName.ToLower().Contains(".exe"))
            {
                return processName + ".exe";
            }
            else
            {
                return processName;
            }
        }

        /// <summary>
        /// Supprime un processus
        /// </summary>
        public static void KillProcess(string processName)
        {
            if (processName == null)
                return;


            // Process names carry no extension, so ".exe" is removed and the comparison ignores
            // case.
            string procName = QUAMERAFileNameFunctions.DeleteFileExt(processName).ToLower();


            foreach (Process p in System.Diagnostics.Process.GetProcesses())
            {
                if (p.ProcessName.ToLower() == procName)
                {
                    // Only the first matching process is killed; others with the same name keep
                    // running.
                    p.Kill();
                    return;
                }
            }


        }

        /// <summary>
        /// Retourne le process demandé
        /// </summary>
        public static Process getProcessByName(string name)
        {
            string procName = QUAMERAFileNameFunctions.DeleteFileExt(name).ToLower();

            foreach (Process p in System.Diagnostics.Process.GetProcesses())
            {
                if (p.ProcessName.ToLower() == procName.ToLower())
                {
                    // Returns the first process whose name matches, ignoring case.
                    return p;
                }
            }

            return null;
        }


        /// <summary>
        /// Retourne vrai si le process en cours
        /// </summary>
        public static bool processIsRunning(string name)
        {
            return (getProcessByName(name) != null);

        }
    }
}
