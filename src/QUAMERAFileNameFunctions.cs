using System.IO;
using System.Windows.Forms;

namespace QUAMERA
{
    /// <summary>
    /// Fonctions sur les noms de fichiers et sur l'executable en cours
    /// </summary>
    public static class QUAMERAFileNameFunctions
    {
        /// <summary>
        /// retourne le répertoire du fichier
        /// </summary>
        public static string GetDirectory(string v_fileName)
        {
            return Path.GetDirectoryName(v_fileName);
        }

        /// <summary>
        /// retourne le nom sans son extension : notepad.exe donne notepad
        /// </summary>
        public static string DeleteFileExt(string v_fileName)
        {
            return Path.ChangeExtension(v_fileName, null);
        }

        /// <summary>
        /// retourne le nom de l'executable en cours, avec son extension
        /// </summary>
        public static string GetApplicationName()
        {
            return Path.GetFileName(Application.ExecutablePath);
        }

        /// <summary>
        /// retourne le chemin complet de l'executable en cours
        /// </summary>
        public static string GetApplicationPathFileName()
        {
            return Application.ExecutablePath;
        }
    }
}
