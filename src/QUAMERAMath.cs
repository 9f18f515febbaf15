using System;

namespace QUAMERA
{
    public static class QUAMERAMath
    {
        public static double divide(int diviser, int par)
        {
            // A zero divisor returns 0 rather than infinity or NaN.
            if (par != 0)
            {
                return ((double)diviser / par);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Retourne l'entier supérieur
        /// </summary>
        public static int arrondiSup(double val)
        {
            return (int)Math.Ceiling(val);
        }
        /// <summary>
        /// retourne l'entier inférieur
        /// </summary>
        public static int arrondiInf(double val)
        {
            return (int)Math.Floor(val);
        }


        /// <summary>
        /// retourne l'entier le plus proche
        /// </summary>
        public static int arrondiProche(double val)
        {
            // Math.Round defaults to rounding half to even, so 2.5 gives 2 and 3.5 gives 4.
            return (int)Math.Round(val);
        }

    }
}
