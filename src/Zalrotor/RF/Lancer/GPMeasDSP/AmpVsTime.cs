/*
 * Wraps a native zero-span measurement and its complex input and real output vectors. Two static
 * maximum-RBW queries forward straight to native code, and the IDisposable path frees the native
 * memory.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using DSPL;

    public partial class AmpVsTime : IDisposable
    {
        private unsafe SWZeroSpan* m_meas;
        private unsafe VecCplx32* m_input;
        private unsafe VecReal32* m_output;
        private double m_maxSpan;
        private double m_maxSampleFreq;
        private double m_outFreq;
        private int m_filterPreCharge;
        private double m_reqFilBW;
        private int m_decimationFactor;

        /// <summary>
        /// Both overloads return what native SWZeroSpanGetMaxRBW returns for the given frequencies;
        /// nothing is cached here.
        /// </summary>
        public static double GetMaxRBW(double sampleFreq, double maxSampleFreq) =>
            NativeMethods.SWZeroSpanGetMaxRBW(sampleFreq, maxSampleFreq);

        public static double GetMaxRBW(double maxSampleFrequency) =>
            NativeMethods.SWZeroSpanGetMaxRBW(maxSampleFrequency);

        /// <summary>
        /// Frees the native measurement and its buffers; the null pointers left behind make a
        /// second call a no-op.
        /// </summary>
        private unsafe void Destroy()
        {
            // The size passed must match the size the measurement was allocated with,
            // sizeof(SWZeroSpan).
            NativeMethods.OperatorDelete(this.m_meas, (ulong) sizeof(SWZeroSpan));
            NativeMethods.VectorDelete((VecBase*) this.m_input);
            NativeMethods.VectorDelete((VecBase*) this.m_output);
            this.m_meas = null;
            this.m_input = null;
            this.m_output = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native memory is released only when called with true, as Dispose() does.
            if (disposing)
            {
                this.Destroy();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
