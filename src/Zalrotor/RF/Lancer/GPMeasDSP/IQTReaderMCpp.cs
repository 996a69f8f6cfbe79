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

        /// <summary>
        /// The name is stored before validation, so even a rejected empty name replaces m_fileName.
        /// </summary>
        public unsafe bool Initialize(string fileName)
        {
            bool flag1;
            this.m_fileName = fileName;
            if (fileName.Length == 0)
            {
                flag1 = false;
                return flag1;
            }
            // The native reader takes an ANSI char*, so characters outside the code page are lost.
            // The buffer is freed on both exit paths.
            IntPtr hglobal = Marshal.StringToHGlobalAnsi(fileName);
            try
            {
                IQTReader* readerPtr2;
                // The size 1168 must match the one used when the reader is deleted.
                IQTReader* readerPtr1 = (IQTReader*) NativeMethods.OperatorNew(1168UL);
                bool flag2 = false;
                try
                {
                    if (readerPtr1 != null)
                    {
                        readerPtr2 = NativeMethods.IQTReaderConstruct(readerPtr1, (sbyte*) hglobal.ToPointer());
                    }
                    else
                    {
                        // When allocation returns null, pIQT stays null but Initialize still
                        // returns true.
                        readerPtr2 = null;
                    }
                    flag2 = true;
                }
                finally
                {
                    if (!flag2)
                    {
                        NativeMethods.OperatorDelete(readerPtr1, 1168UL);
                    }
                }
                this.pIQT = readerPtr2;
            }
            catch (Exception)
            {
                Marshal.FreeHGlobal(hglobal);
                flag1 = false;
                return flag1;
            }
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

        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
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
