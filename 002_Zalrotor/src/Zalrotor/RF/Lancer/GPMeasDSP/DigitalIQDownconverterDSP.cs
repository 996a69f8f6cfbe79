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
        /// Only an explicit Dispose reaches Destroy; the false path leaves the native downconverter
        /// and its vectors alone.
        /// </summary>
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
