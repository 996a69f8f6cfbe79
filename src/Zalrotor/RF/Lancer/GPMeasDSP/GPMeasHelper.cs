/*
 * Folds one native spectrum vector into a managed spectrum point by point, as a running average,
 * maximum or minimum depending on the detector.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using DSPL;
    using Zalrotor.RF.RSA.Shared;

    public class GPMeasHelper
    {
        /// <summary>
        /// spectrumOut must hold at least as many points as pointsIn; an empty pointsIn changes
        /// nothing. The size is re-read on every loop pass.
        /// </summary>
        public static unsafe void CombineSpectrums(int num, VecReal32* pointsIn, FloatArray spectrumOut, DetectorType detector)
        {
            float count;
            int index;
            switch (detector)
            {
                case DetectorType.Average:
                    count = num;
                    index = 0;
                    if (index < NativeMethods.VectorSize((VecBase*) pointsIn))
                    {
                        float oldWeight = count - 1f;
                        do
                        {
                            decimal inMilliWatts = AmplitudeConverter.convert((decimal) NativeMethods.VectorValueAt((VecBase*) pointsIn, index), UnitsType.Watts, UnitsType.MilliWatts);
                            decimal oldMilliWatts = AmplitudeConverter.convert((decimal) spectrumOut[index], UnitsType.Watts, UnitsType.MilliWatts);
                            // The new average is ((num - 1) * old + new) / num, computed in
                            // milliwatts as decimal. For example, num 3, old 2 mW and new 5 mW
                            // give (2*2 + 5) / 3 = 3 mW. num 1 gives the new value itself, and num
                            // 0 throws DivideByZeroException.
                            decimal averageMilliWatts = (((decimal) oldWeight * oldMilliWatts) + inMilliWatts) / (decimal) count;
                            spectrumOut[index] = (float) AmplitudeConverter.convert(averageMilliWatts, UnitsType.MilliWatts, UnitsType.Watts);
                            index++;
                        }
                        while (index < NativeMethods.VectorSize((VecBase*) pointsIn));
                    }
                    break;

                case DetectorType.Max:
                    index = 0;
                    if (index < NativeMethods.VectorSize((VecBase*) pointsIn))
                    {
                        do
                        {
                            // Keeps the larger value per point, so repeated calls accumulate a
                            // per-point maximum.
                            spectrumOut[index] = Math.Max(NativeMethods.VectorValueAt((VecBase*) pointsIn, index), spectrumOut[index]);
                            index++;
                        }
                        while (index < NativeMethods.VectorSize((VecBase*) pointsIn));
                    }
                    break;

                default:
                {
                    // Detectors other than Average, Max and Min end up here and leave spectrumOut
                    // as it is.
                    if (detector != DetectorType.Min)
                    {
                        break;
                    }
                    index = 0;
                    if (index >= NativeMethods.VectorSize((VecBase*) pointsIn))
                    {
                        break;
                    }
                    do
                    {
                        // Keeps the smaller value per point.
                        spectrumOut[index] = Math.Min(NativeMethods.VectorValueAt((VecBase*) pointsIn, index), spectrumOut[index]);
                        index++;
                    }
                    while (index < NativeMethods.VectorSize((VecBase*) pointsIn));
                    break;
                }
            }
        }
    }
}
