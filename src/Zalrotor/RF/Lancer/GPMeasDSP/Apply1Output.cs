namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using DSPL;

    public partial class Apply1Output : IDisposable
    {
        /// <summary>
        /// Vector is a raw native pointer. Release goes through Destroy, reached only on an
        /// explicit Dispose.
        /// </summary>
        public bool DetectorValid;
        public DetectorType Detector;
        public unsafe VecReal32* Vector;
        public int Index;

        /// <summary>
        /// Frees the native vector; the null left behind makes a second call a no-op.
        /// </summary>
        private unsafe void Destroy()
        {
            NativeMethods.VectorDelete((VecBase*) this.Vector);
            this.Vector = null;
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
