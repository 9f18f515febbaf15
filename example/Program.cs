/*
 * Runs a short demonstration in three parts: it drives the shared wait dialog through four
 * progress steps, prints Firebird, MySQL and string-helper output for one fixed moment, and then
 * runs the timed example action twice, once with enough time and once with too little.
 */
using System;
using System.Threading;
using QUAMERA;

namespace QUAMERA.Example
{
    /// <summary>
    /// Exemple d'un programme appelant : boite d'attente avec jauge, formats SQL, action avec timeOut.
    /// </summary>
    class Program
    {
        static void Main()
        {
            WaitFormThread.formTitle = "Exemple QUAMERA";
            // OpenProgress opens the dialog and returns a delegate; each call to that delegate
            // moves the gauge and replaces the message.
            ProgressPourcentDelegate progression = WaitFormThread.OpenProgress("Préparation ...");
            for (int etape = 1; etape <= 4; etape++)
            {
                Thread.Sleep(300); // traitement
                // etape * 25 gives 25, 50, 75 and 100 for the four steps, and the sender is passed
                // as null.
                progression(null, new ProgressPourcentEventArgs(etape * 25, "Etape " + etape + " sur 4"));
                Console.WriteLine("Etape " + etape + " sur 4");
            }
            WaitFormThread.Close();

            DateTime jour = new DateTime(2024, 12, 31, 14, 5, 9);
            Console.WriteLine("Firebird : " + QUAMERAFirebird.ToSQLJourHeure(jour) + " " + QUAMERAFirebird.quotedStr("l'atelier") + " " + QUAMERAFirebird.ToSqlFloat(3.5));
            Console.WriteLine("MySQL    : " + QUAMERAMySQL.ToSQLJourheure(jour) + " " + QUAMERAMySQL.toSQL("c:\\robot's", 0) + " " + QUAMERAMySQL.toSQL(0));
            Console.WriteLine("Chaine   : " + QUAMERAString.RemoveAccent("Télémètre") + " " + QUAMERAString.padLeftOrTrunc("42", 6, '0'));

            // l'action dure une seconde environ : 3 s suffisent, 200 ms non
            Test_QUAMERATimeOutThreadActionExample exemple = new Test_QUAMERATimeOutThreadActionExample();
            exemple.execute(3000);
            // execute returns at once; the 1.5 s pause lets the roughly one-second action finish
            // before the second run starts, and the final 0.5 s outlasts the 200 ms limit.
            Thread.Sleep(1500);
            exemple.execute(200);
            Thread.Sleep(500);
        }
    }
}
