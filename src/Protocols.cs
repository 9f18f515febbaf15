/*
 * Declares shared contracts with no logic of their own: a three-state boolean, interfaces for SQL
 * access, ticket printing, skinning and stream serialization, event delegate signatures, and enums
 * for skin kind and platform.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace QUAMERA
{
    #region QUAMERABool
    public enum QUAMERABool
    {
        /// <summary>
        /// Minus one marks an unknown state beside the usual 1 and 0.
        /// </summary>
        notDefined = -1,
        booltrue = 1,
        boolfalse = 0,
    }
    #endregion

    #region DMISQLInterface
    public interface DMISQLInterface
    {
            DataTable Select(string sql);
            object SelectValue(string sql);
            int SelectInt(string sql);
            string SelectString(string sql);
            int Exec(string sql);
            long getID(string tableName);
    }
    #endregion

    #region IDMIPrint
    public delegate void paperStatutEventHandler(Object sender, QUAMERAPaperStatutEventArgs statut);
    public interface IDMIPrint
    {
        void printTicket(string[] lines);
        string[] getMask();
        string[] getMaskRecu();
        /// <summary>
        /// Returns the three-state type, so a printer may report notDefined when the paper state is
        /// unknown.
        /// </summary>
        QUAMERABool paperOK();
        string getpaperMessage();
        void stop();

        /// <summary>
        /// Returns void, so any status it finds must come back by a route other than its return
        /// value.
        /// </summary>
        void checkPaperStatutAsync();
        QUAMERAPaperStatut checkPaperStatutSync();
    }
    #endregion

    #region ISkinable
    public interface ISkinable
    {
        void applySkin(Control control, string objectSkinName);
    }
    #endregion

    #region SerializableQUAMERA
    public interface SerializableQUAMERA
    {
        void Serialize(System.IO.Stream stream);
        void Deserialize(System.IO.Stream stream);
        /// <summary>
        /// The version is set and read apart from Serialize and Deserialize, which take only a
        /// stream.
        /// </summary>
        void setVersionSerialisation(int value);
        int getVersionSerialisation();
    }
    #endregion

    #region Delegate
    public delegate void EventBool(bool val);
    public delegate void EventMessage(string val);
    /// <summary>
    /// Unlike the other delegates it returns bool, giving the handler a value to send back at each
    /// step.
    /// </summary>
    public delegate bool ProgressDelegate(int max, int pos, string newMsg);
    public delegate void IsTimeEventHandler(object sender, EventArgs e);
    public delegate void ProgressPourcentDelegate(object sender, ProgressPourcentEventArgs e);
    public delegate void MsgEventHandler(object sender, MsgEventArgs e);
    public delegate void IntEventHandler(object sender, IntEventArgs e);
    #endregion

    public enum SkinType
    {
        none,
        axSkin,
        UISkin
    }

    public enum WinCEVersion
    {
        other,
        WinCE5,
        WinCE6,
        Win32
    }


}
