using System.Threading;

namespace QUAMERA
{
    /// <summary>
    /// exemple d'action : traite la variable data en une seconde environ
    /// </summary>
    public class QUAMERATimeOutThreadActionExample : QUAMERATimeOutThreadAction
    {
        /// <summary>
        /// variable à traiter
        /// </summary>
        public string data = "";

        protected override void action()
        {
            // simule un traitement long
            Thread.Sleep(1000);
            data = data.ToUpper() + " traité";
        }
    }
}
