/*
 * Holds a borrowed native DPx processing pointer and the frame buffer fetched from it, and reads
 * the FFt-per-frame count out of that buffer. SetDPxProcessing must come before GetFrameBuffer,
 * and GetFrameBuffer must come before FFtPerFrame.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using DSPL;

    public class DPxFrameBuffer : IDisposable
    {
        private bool m_disposed;
        private unsafe DPxProcessing* m_dpxProcessing;
        private unsafe DSPL.DPxFrameBuffer* m_dpxFrameBuffer;

        public DPxFrameBuffer()
        {
            this.m_disposed = false;
        }

        private void Destroy()
        {
            if (!this.m_disposed)
            {
                this.m_disposed = true;
            }
        }

        public unsafe void SetDPxProcessing(DPxProcessing* dpxProcessing)
        {
            this.m_dpxProcessing = dpxProcessing;
        }

        public unsafe void GetFrameBuffer()
        {
            this.m_dpxFrameBuffer = NativeMethods.DPxProcessingGetFrameBuffer(this.m_dpxProcessing);
        }

        /// <summary>
        /// Reads the first int stored at the native frame buffer pointer.
        /// </summary>
        public virtual unsafe int FFtPerFrame =>
            *((int*) this.m_dpxFrameBuffer);

        /// <summary>
        /// Only sets the disposed flag; no native call is made and nothing is freed by this class.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!this.m_disposed)
                {
                    this.m_disposed = true;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
