using System.Threading;

namespace QUAMERA
{
    /// <summary>
    /// permet d'executer une méthode dans un thread avec un temps maximun d'execution
    /// </summary>
    public static class QUAMERATimeOut
    {
        /// <summary>
        /// delegé sur la méthode à executer
        /// </summary>
        public delegate void methodDelegate();

        /// <summary>
        /// execute la méthode, lève une QUAMERATimeOutException si le timeOut est atteind
        /// </summary>
        /// <param name="timeout_ms">temps max tolérée pour executé la méthode en ms</param>
        /// <param name="functionToExec">méthode à executer</param>
        public static void tryExecute(int timeout_ms, methodDelegate functionToExec)
        {
            // Any exception thrown inside functionToExec is raised on this new thread and never
            // reaches the caller.
            Thread threadAction = new Thread(new ThreadStart(functionToExec.Invoke));
            threadAction.Start();

            // Join returns false if the thread is still running after timeout_ms; -1 waits
            // forever, and other negative values throw.
            if (!threadAction.Join(timeout_ms))
            {
                // Abort is not waited for, so the method may still be running when the timeout
                // exception is thrown.
                threadAction.Abort();
                throw new QUAMERATimeOutException("Délai d'attente dépassé");
            }
        }

        /// <summary>
        /// execute la méthode
        /// </summary>
        /// <param name="timeout_ms">temps max tolérée pour executé la méthode en ms</param>
        /// <param name="functionToExec">méthode à executer</param>
        /// <returns>false si le timeOut est atteind</returns>
        public static bool execute(int timeout_ms, methodDelegate functionToExec)
        {
            Thread threadAction = new Thread(new ThreadStart(functionToExec.Invoke));
            threadAction.Start();

            if (!threadAction.Join(timeout_ms))
            {
                // Same unawaited abort as in tryExecute, reported as false instead of an
                // exception.
                threadAction.Abort();
                return false;
            }
            return true;
        }
    }
}
