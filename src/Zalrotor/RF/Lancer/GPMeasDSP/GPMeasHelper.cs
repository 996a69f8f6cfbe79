namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using DSPL;
    using Zalrotor.RF.RSA.Shared;

    public class GPMeasHelper
    {
        /// <summary>
        /// For Average, num is the running count including this spectrum. New = ((num−1)·old +
        /// in)/num in mW; with num=3, old=2mW and in=5mW the result is 3mW. num=1 gives old weight
        /// zero.
        /// </summary>
        public static unsafe void CombineSpectrums(int num, VecReal32* pointsIn, FloatArray spectrumOut, DetectorType detector)
        {
            float num1;
            int num2;
            switch (detector)
            {
                // Decimal conversion avoids float rounding error when spectra are averaged many
                // times.
                case DetectorType.Average:
                    num1 = (float) num;
                    num2 = 0;
                    if (num2 < NativeMethods.VectorSize((VecBase*) pointsIn))
                    {
                        float num3 = num1 - 1f;
                        do
                        {
                            decimal num4 = AmplitudeConverter.convert((decimal) NativeMethods.VectorValueAt((VecBase*) pointsIn, num2), UnitsType.Watts, UnitsType.MilliWatts);
                            decimal num5 = AmplitudeConverter.convert((decimal) spectrumOut[num2], UnitsType.Watts, UnitsType.MilliWatts);
                            decimal num6 = (decimal) num1;
                            decimal num7 = (((decimal) num3 * num5) + num4) / num6;
                            spectrumOut[num2] = (float) AmplitudeConverter.convert(num7, UnitsType.MilliWatts, UnitsType.Watts);
                            num2++;
                        }
                        while (num2 < NativeMethods.VectorSize((VecBase*) pointsIn));
                    }
                    break;

                case DetectorType.Max:
                    num2 = 0;
                    if (num2 < NativeMethods.VectorSize((VecBase*) pointsIn))
                    {
                        do
                        {
                            // Max and Min compare raw values in place, so spectrumOut must hold at
                            // least as many points as pointsIn.
                            spectrumOut[num2] = Math.Max(NativeMethods.VectorValueAt((VecBase*) pointsIn, num2), spectrumOut[num2]);
                            num2++;
                        }
                        while (num2 < NativeMethods.VectorSize((VecBase*) pointsIn));
                    }
                    break;

                default:
                {
                    // Any detector other than Average, Max or Min leaves spectrumOut unchanged.
                    if (detector != DetectorType.Min)
                    {
                        break;
                    }
                    num2 = 0;
                    if (num2 >= NativeMethods.VectorSize((VecBase*) pointsIn))
                    {
                        break;
                    }
                    do
                    {
                        spectrumOut[num2] = Math.Min(NativeMethods.VectorValueAt((VecBase*) pointsIn, num2), spectrumOut[num2]);
                        num2++;
                    }
                    while (num2 < NativeMethods.VectorSize((VecBase*) pointsIn));
                    break;
                }
            }
        }
    }
}
