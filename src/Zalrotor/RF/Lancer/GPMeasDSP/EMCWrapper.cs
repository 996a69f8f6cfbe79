/*
 * Owns a native EMC detector built at construction with fixed arguments, and checks a registry
 * setting at construction to decide on simulation mode. IsCISPRDetector classifies detector types
 * statically. Destroy runs the native destructor before freeing the 0x660-byte block, once.
 */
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
            EMCDetector* detector;
            // Destroy must free this block with the same 0x660 size. If the native constructor
            // throws, the finally frees the block and the exception leaves the constructor.
            EMCDetector* block = (EMCDetector*) NativeMethods.OperatorNew(0x660UL);
            bool success = false;
            try
            {
                if (block != null)
                {
                    detector = NativeMethods.EMCDetectorConstruct(block, 1000000000.0, WindowType.Gaussian);
                }
                else
                {
                    detector = null;
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    NativeMethods.OperatorDelete(block, 0x660UL);
                }
            }
            this.m_dspl = detector;
            // Runs after the detector exists, and InSimulationMode catches its own exceptions; it
            // also sets m_simAcqs.
            this.m_simulation = this.InSimulationMode();
        }

        public static bool IsCISPRDetector(DetectorType detector)
        {
            // Exactly the four CISPR cases return true; every other value, including Average, Max
            // and Min, returns false.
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

        /// <summary>
        /// Returns true only when the CISPRSimulation value exists in the RSA key under
        /// HKLM\Software. Value 5 gives m_simAcqs 5 and true, and value 0 gives 10 and true. A
        /// missing value gives 10 and false, and a missing key gives 0 and false.
        /// </summary>
        private bool InSimulationMode()
        {
            RegistryKey rkeyRSA;
            RegistryKey rkeySoftware = null;
            RegistryKey rkeyZalrotor = null;
            rkeyRSA = null;
            object value = null;
            try
            {
                this.m_simAcqs = 0;
                // OpenSubKey("Software") returning null makes the next line throw. The catch turns
                // that into false.
                rkeySoftware = Registry.LocalMachine.OpenSubKey("Software");
                rkeyZalrotor = rkeySoftware.OpenSubKey("Zalrotor");
                if (rkeyZalrotor == null)
                {
                    return false;
                }
                rkeyRSA = rkeyZalrotor.OpenSubKey("RSA");
                if (rkeyRSA == null)
                {
                    return false;
                }
                value = rkeyRSA.GetValue("CISPRSimulation");
                if (value != null)
                {
                    // A value that is not a boxed int makes this cast throw, so the method returns
                    // false with m_simAcqs 0.
                    this.m_simAcqs = (int) value;
                }
                if (this.m_simAcqs == 0)
                {
                    this.m_simAcqs = 10;
                }
                return (value != null);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Keys are closed innermost first; the null checks cover keys never opened.
                rkeyRSA?.Dispose();
                rkeyZalrotor?.Dispose();
                rkeySoftware?.Dispose();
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
