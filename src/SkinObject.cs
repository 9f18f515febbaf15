using System.Windows.Forms;

namespace QUAMERA
{
    /// <summary>
    /// Applique le skin du programme appelant, qui implémente ISkinable, aux controles de la
    /// librairie.
    /// </summary>
    public class SkinObject
    {
        /// <summary>
        /// skin fourni par le programme ; null laisse aux controles leur aspect propre.
        /// </summary>
        public static ISkinable skinable = null;

        public static void applySkin(Control v_control, string v_objectSkinName)
        {
            if (skinable != null) skinable.applySkin(v_control, v_objectSkinName);
        }
    }
}
