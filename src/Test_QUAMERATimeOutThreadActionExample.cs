/*
 * Runs a QUAMERATimeOutThreadActionExample under a timeout: execute subscribes to ended, seeds
 * data and starts the action; thread_ended then prints whether the timeout was reached, any error,
 * and the final data.
 */
using System;
using System.Windows.Forms;

namespace QUAMERA
{
    public class Test_QUAMERATimeOutThreadActionExample
    {
        private QUAMERATimeOutThreadActionExample action;

        public void execute(int timeOut_ms)
        {
            action = new QUAMERATimeOutThreadActionExample();
            action.ended += new QUAMERATimeOutThreadAction.EndedEventHandler(thread_ended);
            action.data = "initialisation"; // l'action doit posséder une variable à traiter
            action.execute(timeOut_ms);
        }

        /// <summary>
        /// Requires a prior execute call, since action is only assigned there.
        /// </summary>
        public void stop()
        {
            action.stop();
        }

        private void thread_ended(object sender, QUAMERATimeOutThreadAction.EndedEventArgs e)
        {
            Console.WriteLine("Action terminé , timeOut atteind : " + e.timeOutReached.ToString());
            // An empty erreur string means no error was reported.
            if (e.erreur != "")
            {
                Console.WriteLine("Action terminé avec erreur : " + e.erreur);
            }
            Console.WriteLine(action.data);
        }
    }
}
