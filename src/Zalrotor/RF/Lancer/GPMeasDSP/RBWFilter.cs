/*
 * Owns a native RBW filter constructed in a 168-byte block from a maximum span and frequency, and
 * destroys it once through Dispose.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using DSPL;
    using System;

    public class RBWFilter : IDisposable
    {
        private bool m_disposed;
        private unsafe DSPL.RBWFilter* m_pDspl;

        public unsafe RBWFilter(float maxSpan, float maxFreq)
        {
            DSPL.RBWFilter* filter;
            // If the native constructor throws, the finally frees the block and the exception
            // leaves the constructor; a null block gives a null m_pDspl.
            DSPL.RBWFilter* block = (DSPL.RBWFilter*) NativeMethods.OperatorNew(168UL);
            bool success = false;
            try
            {
                if (block != null)
                {
                    filter = NativeMethods.RBWFilterConstruct(block, maxSpan, maxFreq);
                }
                else
                {
                    filter = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    NativeMethods.OperatorDelete(block, 168UL);
                }
            }
            this.m_pDspl = filter;
        }

        private unsafe void Destroy()
        {
            // The flag, not the pointer, guards against a second release, since m_pDspl is never
            // set to null.
            if (!this.m_disposed)
            {
                this.m_disposed = true;
                DSPL.RBWFilter* pDspl = this.m_pDspl;
                if (pDspl != null)
                {
                    NativeMethods.RBWFilterDestruct(pDspl);
                    // The 168 must equal the allocation size in the constructor.
                    NativeMethods.OperatorDelete(pDspl, 168UL);
                }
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
