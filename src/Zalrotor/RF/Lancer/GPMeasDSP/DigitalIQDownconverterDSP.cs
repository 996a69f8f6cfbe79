/*
 * Owns a native digital IQ downconverter and its complex and real data vectors, and frees all
 * three once through the standard Dispose pattern.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using DSPL;
    using Zalrotor.RF.RSA.Shared;

    public partial class DigitalIQDownconverterDSP : IDisposable
    {
        private unsafe DigitalIQDownconverter* m_pDSP;
        private bool m_disposed;
        private unsafe VecCplx32* m_IQData;
        private unsafe VecReal32* m_realData;

        /// <summary>
        /// Frees the native downconverter and its vectors, once.
        /// </summary>
        private unsafe void Destroy()
        {
            if (!this.m_disposed)
            {
                // Setting the flag first means a second Dispose call skips the frees entirely.
                this.m_disposed = true;
                // The size must equal the allocation size, sizeof(DigitalIQDownconverter).
                NativeMethods.OperatorDelete(this.m_pDSP, (ulong) sizeof(DigitalIQDownconverter));
                NativeMethods.VectorDelete((VecBase*) this.m_IQData);
                NativeMethods.VectorDelete((VecBase*) this.m_realData);
                // Nulling the pointers leaves no stale native addresses in the object.
                this.m_pDSP = null;
                this.m_IQData = null;
                this.m_realData = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // With false, nothing is released.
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
