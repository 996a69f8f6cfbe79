/*
 * Opens a file through a native IQT reader. Initialize marshals the file name to an ANSI string,
 * constructs the reader in a 1168-byte block, and frees the marshalled string on both the success
 * and failure paths. Destroy runs the native destructor, then frees the block and the input
 * vector, once.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using System.Runtime.InteropServices;
    using DSPL;
    using Zalrotor.RF.RSA.Shared;

    public partial class IQTReaderMCpp : IDisposable
    {
        private string m_fileName;
        private unsafe IQTReader* pIQT;
        private unsafe VecCplx32* m_inpData;
        private bool m_disposed;
        private bool m_initialized;

        public unsafe bool Initialize(string fileName)
        {
            this.m_fileName = fileName;
            // An empty name returns false before anything is allocated, with m_fileName already
            // updated; a null name throws at Length.
            if (fileName.Length == 0)
            {
                return false;
            }
            IntPtr hglobal = Marshal.StringToHGlobalAnsi(fileName);
            try
            {
                IQTReader* reader;
                IQTReader* block = (IQTReader*) NativeMethods.OperatorNew(1168UL);
                bool success = false;
                try
                {
                    if (block != null)
                    {
                        // The native constructor gets the marshalled pointer, which is freed once
                        // Initialize finishes.
                        reader = NativeMethods.IQTReaderConstruct(block, (sbyte*) hglobal.ToPointer());
                    }
                    else
                    {
                        reader = null;
                    }
                    success = true;
                }
                finally
                {
                    // If the constructor threw, the block is freed here and the exception reaches
                    // the outer catch.
                    if (!success)
                    {
                        NativeMethods.OperatorDelete(block, 1168UL);
                    }
                }
                this.pIQT = reader;
            }
            catch (Exception)
            {
                // The string is freed here because this return skips the FreeHGlobal below;
                // m_initialized stays false.
                Marshal.FreeHGlobal(hglobal);
                return false;
            }
            // A null block also reaches here, so true is returned with pIQT null.
            Marshal.FreeHGlobal(hglobal);
            this.m_initialized = true;
            return true;
        }

        /// <summary>
        /// Closes and frees the native reader and its data vector, once; the 1168 must equal the
        /// allocation size.
        /// </summary>
        private unsafe void Destroy()
        {
            if (!this.m_disposed)
            {
                this.m_disposed = true;
                IQTReader* reader = this.pIQT;
                if (reader != null)
                {
                    NativeMethods.IQTReaderDestruct(reader);
                    NativeMethods.OperatorDelete(reader, 1168UL);
                    this.pIQT = null;
                }
                NativeMethods.VectorDelete((VecBase*) this.m_inpData);
                this.m_inpData = null;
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
