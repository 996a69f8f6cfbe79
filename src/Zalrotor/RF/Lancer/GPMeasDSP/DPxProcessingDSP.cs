using System;
using System.Runtime.InteropServices;
using DSPL;
using Module1 = DSPL.Module1;

namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    /// <summary>
    /// Wraps a native DPxProcessing object, which is either allocated and owned here or borrowed
    /// from the caller. m_createdDSP records which, so only an owned object is ever torn down.
    /// </summary>
    public class DPxProcessingDSP : IDisposable
    {
        public enum TraceType
        {
            Average = 0,
            Max = 1,
            MaxHold = 2,
            Min = 3,
            MinHold = 4
        }

        public enum VerticalUnitType
        {
            dBm = 0,
            Watt = 1,
            Volt = 2,
            Amp = 3
        }


        private bool m_createdDSP = false;
        private unsafe DPxProcessing* m_pDSP = null;
        private bool m_disposed = false;
        private DPxFrameBuffer m_frameBuffer;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pDSP">pointer to the acquisition DSP.</param>
        public unsafe DPxProcessingDSP(DPxProcessing* pDSP)
        {
            Initialize(pDSP);
        }


        /// <summary>
        /// Construct a DSP processing object that creates its own DSPL object.
        /// </summary>
        public unsafe DPxProcessingDSP()
        {
            Initialize(null);
        }


        /// <summary>
        /// Destructor.
        /// </summary>
        private unsafe void Destroy()
        {
            if (!m_disposed)
            {
                // A borrowed pointer is only released, never freed, because its owner frees it.
                DPxProcessing* pDSP = m_pDSP;
                if (pDSP != null && m_createdDSP)
                {
                    Module1.pz(pDSP);
                    // The size passed to delete must match the 25192 bytes allocated in
                    // Initialize.
                    Module1.delete(pDSP, 25192ul);
                }
                m_pDSP = null;
                m_disposed = true;
            }
        }


        /// <summary>
        /// Set the underlying DSPL pointer
        /// </summary>
        /// <param name="pDSP"></param>
        public unsafe void SetDPxProcessing(void* pDSP)
        {
            Initialize((DPxProcessing*)pDSP);
        }


        /// <summary>
        /// Enable data flow
        /// </summary>
        public virtual bool Enable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {

            }
        }


        /// <summary>
        /// Wait for data ready - blocks until a new block of
        /// data is ready for processing or the timeout elapses.
        /// </summary>
        /// <param name="timeoutMsec">timeout in millseconds</param>
        /// <param name="ready"></param>
        public virtual void WaitForDataReady(int timeoutMsec,
            out bool ready)
        {
            ready = true;
        }


        /// <summary>
        /// Return a pointer the the acquisition frame buffer.
        /// </summary>
        public virtual DPxFrameBuffer GetFrameBuffer()
        {
            // Refreshes the frame buffer from the native object before handing it out, so callers
            // always get current data. Pair each call with FinishFrameBuffer.
            m_frameBuffer.GetFrameBuffer();
            return m_frameBuffer;
        }


        /// <summary>
        /// Dispose of the pointer returned from GetDPxFrameBuffer.
        /// </summary>
        public virtual unsafe void FinishFrameBuffer()
        {
            // Calls through m_pDSP without a null check, so this assumes Initialize left a
            // non-null pointer.
            Module1.qt(m_pDSP);
        }


        /// <summary>
        /// Initialize this object following construction with the
        /// DSPL DPxProcessing pointer.
        /// </summary>
        /// <param name="pDSP"></param>
        private unsafe void Initialize(DPxProcessing* pDSP)
        {
            DPxProcessing* pDPxPDSP;

            // Delete the existing pDSP if created here
            if (m_createdDSP)
            {
                // Rebinding, to a caller's pointer or to a new object, first frees any object this
                // wrapper created, so neither leaks it.
                pDPxPDSP = m_pDSP;
                if (pDPxPDSP != null)
                {
                    Module1.pz(pDPxPDSP);
                    Module1.delete(pDPxPDSP, 25192ul);
                }
                m_pDSP = null;
            }

            // A null pointer means this object allocates and owns its own native object.
            if (pDSP == null)
            {
                pDPxPDSP = (DPxProcessing*)Module1.@new(25192ul);
                bool success = false;

                try
                {
                    if (pDPxPDSP != null)
                    {
                        // The pointer kept is the one py returns, so Destroy releases that value.
                        m_pDSP = Module1.py(pDPxPDSP);
                        success = true;
                    }
                    else
                    {
                        // Allocation failed, so the wrapper is left with a null pointer but still
                        // counts as constructed.
                        m_pDSP = null;
                        success = true;
                    }
                }
                finally
                {
                    // success is still false only if py threw, and then the raw block is freed so
                    // an exception does not leak it.
                    if (success == false)
                        Module1.delete(pDPxPDSP, 25192ul); //Clean up construction
                }
                m_createdDSP = true;
            }
            else
            {
                m_pDSP = pDSP;
                m_createdDSP = false;
            }
            // A new frame buffer is made on every Initialize so it never points at a freed or
            // replaced object.
            m_frameBuffer = new DPxFrameBuffer();
            m_frameBuffer.SetDPxProcessing(m_pDSP);
            // Reinitializing makes a disposed wrapper usable again.
            m_disposed = false;
        }

        #region IDisposable Members

        /// <summary>
        /// The native object is freed only on an explicit Dispose. There is no finalizer path.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
