/*
 * Wraps a native digital zoom. Initialize allocates a 248-byte block and constructs the zoom in it
 * from a center frequency, span and sample frequency. Destroy frees the zoom together with the
 * data and spectrum vectors. Only a successful Initialize sets m_initialized, and Destroy runs
 * once, guarded by m_disposed.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using DSPL;
    using Zalrotor.RF.RSA.Shared;

    public partial class DigitalZoomMCpp : IDisposable
    {
        private float origCenterFreq;
        private float origSpan;
        private float origSampFreq;
        private unsafe DigitalZoom* pDZ;
        private unsafe VecCplx32* m_dataBuf;
        private unsafe VecReal32* m_specBuf;
        private bool m_disposed;
        private bool m_initialized;

        /// <summary>
        /// Returns true when construction finished without an exception; the arguments go to the
        /// native constructor and are not stored in the fields of the same names.
        /// </summary>
        public unsafe bool Initialize(float origCenterFreq, float origSpan, float origSampFreq)
        {
            try
            {
                DigitalZoom* zoom;
                // The 248 here must match the size used by OperatorDelete in the finally block and
                // in Destroy.
                DigitalZoom* block = (DigitalZoom*) NativeMethods.OperatorNew(248UL);
                bool success = false;
                // If the native constructor throws, success stays false and the raw block is
                // freed, so nothing leaks; on success ownership passes to pDZ.
                try
                {
                    // When OperatorNew returns null, zoom is null, pDZ becomes null and the method
                    // returns true.
                    if (block != null)
                    {
                        zoom = NativeMethods.DigitalZoomConstruct(block, origCenterFreq, origSpan, origSampFreq);
                    }
                    else
                    {
                        zoom = null;
                    }
                    success = true;
                }
                finally
                {
                    if (!success)
                    {
                        NativeMethods.OperatorDelete(block, 248UL);
                    }
                }
                this.pDZ = zoom;
            }
            catch (Exception)
            {
                // Any exception, including one rethrown after the finally has freed the block,
                // returns false and leaves pDZ and m_initialized untouched.
                return false;
            }
            this.m_initialized = true;
            return true;
        }

        /// <summary>
        /// Frees the native zoom and its buffers, once, with the 248 bytes used in Initialize.
        /// </summary>
        private unsafe void Destroy()
        {
            if (!this.m_disposed)
            {
                this.m_disposed = true;
                NativeMethods.OperatorDelete(this.pDZ, 248UL);
                this.pDZ = null;
                NativeMethods.VectorDelete((VecBase*) this.m_dataBuf);
                NativeMethods.VectorDelete((VecBase*) this.m_specBuf);
                this.m_dataBuf = null;
                this.m_specBuf = null;
            }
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
