namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using System.Runtime.ExceptionServices;
    using DSPL;
    using Zalrotor.RF.RSA.DSPLWrapper;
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
            // A negative span and a size of -int.MaxValue act as "not set yet" markers, so the
            // first Apply can tell nothing has been configured.
            this.m_origSpan = -1.0;
            this.m_reqSize = -int.MaxValue;
            this.m_disposed = false;
            this.m_initialized = false;
        }

        public IQArray Apply(IQArray iqIn, IQArray iqOut)
        {
            // The output-count argument from the full overload is discarded here.
            return this.Apply(iqIn, iqOut, 0, true, 0.0, out _);
        }

        /// <summary>
        /// The first call, and any call that changes the requested size or the span, sets up the
        /// native source again; the samples go through m_inBuf and come back through m_outBuf.
        /// samplesOut is the number of samples written to iqOut.
        /// </summary>
        public unsafe IQArray Apply(IQArray iqIn, IQArray iqOut, int reqSize, bool flag, double span, out int samplesOut)
        {
            if (reqSize != this.m_reqSize || span != this.m_origSpan)
            {
                this.FreeSource();
                DigitalSource* source = (DigitalSource*) NativeMethods.OperatorNew((ulong) sizeof(DigitalSource));
                this.pDS = NativeMethods.DigitalSourceConstruct(source, reqSize, span);
                this.m_reqSize = reqSize;
                this.m_origSpan = span;
                if (this.m_inBuf == null)
                {
                    this.m_inBuf = (VecCplx32*) NativeMethods.VectorNew(sizeof(Cplx32));
                    this.m_outBuf = (VecCplx32*) NativeMethods.VectorNew(sizeof(Cplx32));
                }
                this.m_initialized = true;
            }
            Helper.CopyIQ32(iqIn, this.m_inBuf);
            samplesOut = NativeMethods.DigitalSourceApply(this.pDS, this.m_inBuf, this.m_outBuf, flag);
            Helper.CopyIQ32(this.m_outBuf, iqOut, samplesOut);
            return iqOut;
        }

        private unsafe void FreeSource()
        {
            NativeMethods.OperatorDelete(this.pDS, (ulong) sizeof(DigitalSource));
            this.pDS = null;
        }

        /// <summary>
        /// Frees the native source and its buffers, once.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (!this.m_disposed)
            {
                this.m_disposed = true;
                this.FreeSource();
                NativeMethods.VectorDelete((VecBase*) this.m_realInBuf);
                NativeMethods.VectorDelete((VecBase*) this.m_inBuf);
                NativeMethods.VectorDelete((VecBase*) this.m_outBuf);
                this.m_realInBuf = null;
                this.m_inBuf = null;
                this.m_outBuf = null;
            }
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
        protected virtual void Dispose(bool disposing)
        {
            // Both branches release native memory, so a finalizer run also frees it, unlike the
            // sibling wrappers.
            if (disposing)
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
