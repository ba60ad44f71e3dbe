/*
 * Reports whether a uniform random integer drawn from an inclusive range equals a chosen number.
 */
using System;

namespace XboxGamePassAndroidApp.Clases
{
    public  class AddonManager
    {
        const int ShowNumber = 2;
        const int MinValue = 1;
        const int MaxValue = 12;

        public static bool ShowAddon(int minValue= MinValue, int maxValue= MaxValue, int successNumber= ShowNumber)
        {
            Random rnd = new Random();
            // Next excludes its upper bound, so maxValue+1 includes it; the defaults 1..12 with 2
            // give one chance in twelve.
            int numeroRandom = rnd.Next(minValue,maxValue+1);
            return (numeroRandom == successNumber);
        }

    }

}
