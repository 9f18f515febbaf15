/*
 * Tests both time-limit helpers. The first runs a delegate under a limit and, when time runs out,
 * either throws QUAMERATimeOutException or returns false. The second is the threaded action class,
 * whose ended event reports a timeout flag and an error message. The library example is observed
 * through a captured console, and direct runs through the ended event.
 */
using System;
using System.IO;
using System.Threading;
using QUAMERA;
using Xunit;

namespace QUAMERA.Tests
{
    /// <summary>
    /// A method run with a time limit, and an action in its own thread.
    /// </summary>
    public class TimeOutTests
    {
        [Fact]
        public void TimeOut_ThrowsOrReturnsFalseWhenTimeRunsOut()
        {
            bool fini = false;
            QUAMERATimeOut.tryExecute(2000, delegate { fini = true; });
            Assert.True(fini);
            Assert.True(QUAMERATimeOut.execute(2000, delegate { }));

            // A 5-second sleep under a 100 ms limit makes tryExecute throw and makes execute
            // return false.
            Assert.Throws<QUAMERATimeOutException>(() => QUAMERATimeOut.tryExecute(100, delegate { Thread.Sleep(5000); }));
            Assert.False(QUAMERATimeOut.execute(100, delegate { Thread.Sleep(5000); }));
        }

        /// <summary>
        /// runs the example of the library and returns what it printed once the action has ended
        /// </summary>
        private static string[] runExample(int timeOut_ms)
        {
            TextWriter console = Console.Out;
            StringWriter sortie = new StringWriter();
            // The writer is synchronized because the output comes from other threads while this
            // thread reads the buffer.
            Console.SetOut(TextWriter.Synchronized(sortie));
            try
            {
                new Test_QUAMERATimeOutThreadActionExample().execute(timeOut_ms);
                // execute returns at once, so the loop polls until two full lines are out, which
                // gives three pieces after the split, or until ten seconds pass.
                DateTime limite = DateTime.Now.AddSeconds(10);
                while (sortie.ToString().Split('\n').Length < 3 && DateTime.Now < limite) Thread.Sleep(20);
            }
            finally
            {
                Console.SetOut(console);
            }
            // Carriage returns are dropped so the split works with either line ending.
            return sortie.ToString().Replace("\r", "").Split('\n');
        }

        [Fact]
        public void ThreadAction_ExampleEndsInTimeOrIsAborted()
        {
            string[] lignes = runExample(5000);
            // With enough time, the action finishes and data comes out upper-cased with its
            // suffix.
            Assert.Equal("Action terminé , timeOut atteind : False", lignes[0]);
            Assert.Equal("INITIALISATION traité", lignes[1]);

            lignes = runExample(200);
            Assert.Equal("Action terminé , timeOut atteind : True", lignes[0]);
            // Aborted at 200 ms, the action never reaches its assignment, so data keeps its
            // starting text.
            Assert.Equal("initialisation", lignes[1]);
        }

        private static QUAMERATimeOutThreadAction.EndedEventArgs waitEnded(QUAMERATimeOutThreadActionExample v_action, int v_timeOut_ms, bool v_stop)
        {
            QUAMERATimeOutThreadAction.EndedEventArgs resultat = null;
            int nbEnded = 0;
            // The handler sets this event, so the test waits for ended instead of sleeping a
            // guessed time.
            ManualResetEvent fin = new ManualResetEvent(false);
            v_action.ended += delegate(object sender, QUAMERATimeOutThreadAction.EndedEventArgs e)
            {
                resultat = e;
                nbEnded++;
                fin.Set();
            };
            v_action.execute(v_timeOut_ms);
            // Calling stop right after execute aborts the action during its one-second sleep.
            if (v_stop) v_action.stop();
            Assert.True(fin.WaitOne(5000));
            // The short pause gives a second raise time to happen, which nbEnded would then count.
            Thread.Sleep(100);
            Assert.Equal(1, nbEnded);
            return resultat;
        }

        [Fact]
        public void ThreadAction_ErrorAndStop()
        {
            // data null : the action throws, the message comes back in erreur
            QUAMERATimeOutThreadActionExample action = new QUAMERATimeOutThreadActionExample();
            action.data = null;
            // With data null, ToUpper throws; its message arrives in erreur and timeOutReached
            // stays false.
            QUAMERATimeOutThreadAction.EndedEventArgs e = waitEnded(action, 5000, false);
            Assert.False(e.timeOutReached);
            Assert.StartsWith("Object reference not set to an instance of an object", e.erreur);

            action = new QUAMERATimeOutThreadActionExample();
            action.data = "x";
            e = waitEnded(action, 10000, true);
            // A stopped action reports neither a timeout nor an error, because the abort is caught
            // silently, and data keeps its value.
            Assert.False(e.timeOutReached);
            Assert.Equal("", e.erreur);
            Assert.Equal("x", action.data);
        }
    }
}
