/*
 * Wraps a native instantaneous vector measurement and a phase resampler; Destroy frees both
 * together. PreCharge reports the resampler's pre-charge only when trigger offset is enabled. The
 * two copy helpers turn a native phase vector into a managed array relative to a reference point
 * chosen by x position.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using DSPL;
    using System;
    using Zalrotor.RF.RSA.Shared;

    public partial class InstantaneousVectorMeasurements : IDisposable
    {
        private bool m_enableTriggerOffset;
        private unsafe InstantVectorMeas* m_meas;
        private unsafe VecCplx32* m_input;
        private unsafe VecReal32* m_output;
        private unsafe VecCplx32* m_resamplerOutput;
        private unsafe PhaseResampler* m_resampler;
        private bool write;

        /// <summary>
        /// Creates the native phase resampler that PreCharge consults when trigger offset is on.
        /// </summary>
        public unsafe InstantaneousVectorMeasurements()
        {
            PhaseResampler* resampler = (PhaseResampler*) NativeMethods.OperatorNew((ulong) sizeof(PhaseResampler));
            // Stores the pointer returned by the native constructor, not the raw block.
            this.m_resampler = NativeMethods.PhaseResamplerConstruct(resampler);
        }

        public bool EnableTriggerOffset
        {
            get => 
                this.m_enableTriggerOffset;
            set => 
                this.m_enableTriggerOffset = value;
        }

        public unsafe int PreCharge
        {
            get
            {
                // With trigger offset off, pre-charge is 0 whatever the resampler holds.
                if (this.m_enableTriggerOffset)
                {
                    return NativeMethods.PhaseResamplerGetPreCharge(this.m_resampler);
                }
                return 0;
            }
        }

        /// <summary>
        /// A fixed value; no native query is made.
        /// </summary>
        public int GetMaximumAnalysisWindowLength() => 
            500000;

        private unsafe void CopyWrappedPhaseOutput(VecReal32* input, FloatArray output, int start, double startX, double perPoint, double referenceX)
        {
            // Maps referenceX to an index as round((referenceX - startX) * perPoint) + start. For
            // example, startX 0, perPoint 10, referenceX 2.04 and start 5 give round(20.4) + 5 =
            // 25.
            int referenceIndex = RSAMath.RoundInt((referenceX - startX) * perPoint) + start;
            // Clamping to 0 and size - 1 puts an out-of-range referenceX on the first or last
            // point.
            referenceIndex = Math.Max(0, referenceIndex);
            int size = NativeMethods.VectorSize((VecBase*) input);
            referenceIndex = Math.Min(size - 1, referenceIndex);
            float reference = *(NativeMethods.VectorElementAt((VecBase*) input, referenceIndex));
            // Output is resized to the input length and then fully overwritten.
            output.Count = size;
            for (int i = 0; i < size; i++)
            {
                float difference = *(NativeMethods.VectorElementAt((VecBase*) input, i)) - reference;
                // A single ±360 correction folds the difference into -180..180 when it lies within
                // 540 degrees. For example, input 170 and reference -170 give 340, which becomes
                // -20.
                if (difference < -180f)
                {
                    difference += 360f;
                }
                else if (difference > 180f)
                {
                    difference -= 360f;
                }
                output[i] = difference;
            }
        }

        private unsafe void CopyPhaseOutput(VecReal32* input, FloatArray output, int start, double startX, double perPoint, double referenceX)
        {
            // Uses the same reference-index mapping and clamping as CopyWrappedPhaseOutput.
            int referenceIndex = RSAMath.RoundInt((referenceX - startX) * perPoint) + start;
            referenceIndex = Math.Max(0, referenceIndex);
            int size = NativeMethods.VectorSize((VecBase*) input);
            referenceIndex = Math.Min(size - 1, referenceIndex);
            float reference = *(NativeMethods.VectorElementAt((VecBase*) input, referenceIndex));
            output.Count = size;
            for (int i = 0; i < size; i++)
            {
                // Differences are kept as they are, so values can fall outside -180..180.
                output[i] = *(NativeMethods.VectorElementAt((VecBase*) input, i)) - reference;
            }
        }

        /// <summary>
        /// Frees the native objects and vectors; the null pointers left behind make a second call
        /// a no-op.
        /// </summary>
        private unsafe void Destroy()
        {
            // Each size passed must match the sizeof used when that object was allocated.
            NativeMethods.OperatorDelete(this.m_resampler, (ulong) sizeof(PhaseResampler));
            NativeMethods.OperatorDelete(this.m_meas, (ulong) sizeof(InstantVectorMeas));
            NativeMethods.VectorDelete((VecBase*) this.m_input);
            NativeMethods.VectorDelete((VecBase*) this.m_output);
            NativeMethods.VectorDelete((VecBase*) this.m_resamplerOutput);
            this.m_resampler = null;
            this.m_meas = null;
            this.m_input = null;
            this.m_output = null;
            this.m_resamplerOutput = null;
        }

        protected virtual void Dispose(bool disposing)
        {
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
