using System;
using System.Threading;

namespace QUAMERA
{
    /// <summary>
    /// execute une action dans son propre thread avec un temps maximun d'execution, la fin de
    /// l'action est signalée par l'évènement ended
    /// </summary>
    public abstract class QUAMERATimeOutThreadAction
    {
        public delegate void EndedEventHandler(object sender, EndedEventArgs e);

        /// <summary>
        /// résultat de l'action : timeOut atteind, message de l'erreur levée ("" sans erreur)
        /// </summary>
        public class EndedEventArgs : EventArgs
        {
            public bool timeOutReached;
            public string erreur;
            public EndedEventArgs(bool v_timeOutReached, string v_erreur)
            {
                timeOutReached = v_timeOutReached;
                erreur = v_erreur;
            }
        }

        /// <summary>
        /// levé une seule fois, depuis le thread de surveillance
        /// </summary>
        public event EndedEventHandler ended;

        private Thread threadAction;
        private int timeOut_ms;
        private string erreur = "";

        /// <summary>
        /// traitement à executer, écrit par la classe dérivée
        /// </summary>
        protected abstract void action();

        /// <summary>
        /// démarre l'action et rend la main aussitot
        /// </summary>
        /// <param name="timeOut_ms">temps max tolérée pour executé l'action en ms</param>
        public void execute(int timeOut_ms)
        {
            this.timeOut_ms = timeOut_ms;
            erreur = "";
            threadAction = new Thread(new ThreadStart(executeAction));
            threadAction.Start();
            new Thread(new ThreadStart(waitAction)).Start();
        }

        /// <summary>
        /// arrete l'action en cours
        /// </summary>
        public void stop()
        {
            threadAction.Abort();
        }

        private void executeAction()
        {
            try
            {
                action();
            }
            catch (ThreadAbortException)
            {
                // arret demandé par stop ou par le timeOut
            }
            catch (Exception e)
            {
                // l'erreur de l'action ne doit pas arreter le processus
                erreur = e.Message;
            }
        }

        private void waitAction()
        {
            bool timeOutReached = false;
            if (!threadAction.Join(timeOut_ms))
            {
                timeOutReached = true;
                threadAction.Abort();
                threadAction.Join();
            }
            if (ended != null) ended(this, new EndedEventArgs(timeOutReached, erreur));
        }
    }
}
