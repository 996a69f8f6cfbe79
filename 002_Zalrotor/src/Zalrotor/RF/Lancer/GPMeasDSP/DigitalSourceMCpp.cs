namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using System.Runtime.ExceptionServices;
    using DSPL;
    using Zalrotor.RF.RSA.Shared;

    public partial class DigitalSourceMCpp : IDisposable
    {
        private double m_origSpan;
        private int m_reqSize;
        private unsafe DigitalSource* pDS;
        private unsafe VecReal32* m_realInBuf;
        private unsafe VecCplx32* m_inBuf;
        private unsafe VecCplx32* m_outBuf;
        private bool m_disposed;
        private bool m_initialized;

        public DigitalSourceMCpp()
        {
            // A negative span and a minimum int size act as "not set yet" markers, so the first
            // Apply can tell nothing has been configured.
            double num1 = -1.0;
            this.m_origSpan = num1;
            int num2 = -2147483647;
            this.m_reqSize = num2;
            this.m_disposed = false;
            this.m_initialized = false;
        }

        public IQArray Apply(IQArray iqIn, IQArray iqOut)
        {
            int num1;
            // The output-count argument from the full overload is discarded here.
            return this.Apply(iqIn, iqOut, 0, true, 0.0, out num1);
        }

        private void Destroy()
        {
            this.ReleaseNative();
        }

        /// <summary>
        /// The attribute lets the catch handlers inside ReleaseNative see access violations raised
        /// by native code during teardown.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            // Both branches release native memory, so a finalizer run also frees it, unlike the
            // sibling wrappers.
            if (A_0)
            {
                this.ReleaseNative();
            }
            else
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
