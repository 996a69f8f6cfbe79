namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using System;
    using DSPL;
    using Microsoft.Win32;

    public partial class EMCWrapper : IDisposable
    {
        private unsafe EMCDetector* m_dspl;
        private bool m_simulation;
        private int m_simAcqs;

        public unsafe EMCWrapper()
        {
            EMCDetector* detectorPtr2;
            EMCDetector* detectorPtr1 = (EMCDetector*) NativeMethods.OperatorNew(0x660UL);
            bool flag = false;
            try
            {
                if (detectorPtr1 != null)
                {
                    // The detector is built with fixed 1e9 and Gaussian-window arguments.
                    detectorPtr2 = NativeMethods.EMCDetectorConstruct(detectorPtr1, 1000000000.0, WindowType.Gaussian);
                }
                else
                {
                    detectorPtr2 = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    NativeMethods.OperatorDelete(detectorPtr1, 0x660UL);
                }
            }
            this.m_dspl = detectorPtr2;
            // The simulation flag is read once at construction, so later registry changes need a
            // new wrapper.
            this.m_simulation = this.InSimulationMode();
        }

        public static bool IsCISPRDetector(DetectorType detector)
        {
            switch (detector)
            {
                case DetectorType.CISPRQPk:
                case DetectorType.CISPRAvg:
                case DetectorType.CISPRPk:
                case DetectorType.CISPR_DBAve:
                    return true;
            }
            return false;
        }

        private bool InSimulationMode()
        {
            RegistryKey key2;
            RegistryKey key0 = null;
            RegistryKey key1 = null;
            key2 = null;
            object obj2 = null;
            try
            {
                this.m_simAcqs = 0;
                // OpenSubKey("Software") returning null makes the next line throw. The catch turns
                // that into false.
                key0 = Registry.LocalMachine.OpenSubKey("Software");
                key1 = key0.OpenSubKey("Zalrotor");
                if (key1 == null)
                {
                    return false;
                }
                key2 = key1.OpenSubKey("RSA");
                if (key2 == null)
                {
                    return false;
                }
                obj2 = key2.GetValue("CISPRSimulation");
                if (obj2 != null)
                {
                    // The unboxing cast requires a DWORD value. A string value throws and
                    // simulation stays off.
                    this.m_simAcqs = (int) obj2;
                }
                if (this.m_simAcqs == 0)
                {
                    // A value of zero or a missing value defaults to 10 acquisitions. Simulation
                    // is enabled only when the value exists.
                    this.m_simAcqs = 10;
                }
                return (obj2 != null);
            }
            catch (Exception)
            {
            }
            finally
            {
                key2?.Dispose();
                key1?.Dispose();
                key0?.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Releases the native detector once; the 0x660 must equal the allocation size.
        /// </summary>
        private unsafe void Destroy()
        {
            EMCDetector* dspl = this.m_dspl;
            if (dspl != null)
            {
                NativeMethods.EMCDetectorDestruct(dspl);
                NativeMethods.OperatorDelete(dspl, 0x660UL);
                this.m_dspl = null;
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
