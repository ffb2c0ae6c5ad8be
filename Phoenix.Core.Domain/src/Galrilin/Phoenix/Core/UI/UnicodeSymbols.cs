/*
 * Supplies single-character strings for the lowercase Greek letters alpha through lambda, plus
 * tau, and the infinity sign, each through a static read-only property.
 */
using System;

namespace Galrilin.Phoenix.Core.UI
{
    public static class UnicodeSymbols
    {

        #region Constants

        /// <summary>
        /// Convert.ToString on a char produces a one-character string. These values are built once,
        /// when the class is first initialized, and every read of a property returns that same
        /// instance.
        /// </summary>
        private static readonly string smallAlpha = Convert.ToString('α');
        private static readonly string smallBeta = Convert.ToString('β');
        private static readonly string smallGamma = Convert.ToString('γ');
        private static readonly string smallDelta = Convert.ToString('δ');
        private static readonly string smallEpsilon = Convert.ToString('ε');
        private static readonly string smallZeta = Convert.ToString('ζ');
        private static readonly string smallEta = Convert.ToString('η');
        private static readonly string smallTheta = Convert.ToString('θ');
        private static readonly string smallIota = Convert.ToString('ι');
        private static readonly string smallKappa = Convert.ToString('κ');
        private static readonly string smallLambda = Convert.ToString('λ');
        /// <summary>
        /// The set jumps from lambda to tau; the letters in between have no property.
        /// </summary>
        private static readonly string smallTau = Convert.ToString('τ');

        private static readonly string infinity = Convert.ToString('∞');
        #endregion

        #region Properties
        /// <summary>
        /// Each property only returns its stored field and does no other work.
        /// </summary>
        public static string SmallAlpha
        {
            get
            {
                return smallAlpha;
            }
        }

        public static string SmallBeta
        {
            get
            {
                return smallBeta;
            }
        }

        public static string SmallGamma
        {
            get
            {
                return smallGamma;
            }
        }

        public static string SmallDelta
        {
            get
            {
                return smallDelta;
            }
        }

        public static string SmallEpsilon
        {
            get
            {
                return smallEpsilon;
            }
        }

        public static string SmallZeta
        {
            get
            {
                return smallZeta;
            }
        }

        public static string SmallEta
        {
            get
            {
                return smallEta;
            }
        }

        public static string SmallTheta
        {
            get
            {
                return smallTheta;
            }
        }

        public static string SmallIota
        {
            get
            {
                return smallIota;
            }
        }

        public static string SmallKappa
        {
            get
            {
                return smallKappa;
            }
        }

        public static string SmallLambda
        {
            get
            {
                return smallLambda;
            }
        }

        public static string SmallTau
        {
            get
            {
                return smallTau;
            }
        }

        public static string Infinity
        {
            get { return infinity; }
        }
        #endregion
    }
}
