using System;
using System.Runtime.InteropServices;
using DSPL;
using Module1 = DSPL.Module1;
using Microsoft.Win32;

namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    /// <summary>
    /// Wrapper class for CISPR dsp object
    /// </summary>
    /// <remarks>
    /// CISPRWrapper provides the GPMeasWrapper a .Net wrapper for the CISPRDetector C++
    /// DSP class.  Most methods directly call and return the associated method call to
    /// the CISPRDetector class.  The NumAcquisitionsNeeded function re-calculates the 
    /// quasi peak num acquisitions - values received from the native layer - based on 
    /// values set using the API - so that simulation functionality is maintained.
    /// </remarks>
    public partial class CISPRWrapper : IDisposable
    {
        // For CISPR Simulation
        private unsafe CISPRDetector* m_dspl;
        private bool m_simulation;
        private Int32 m_simAcqs;


        /// <summary>
        /// Default constructor
        /// </summary>
        public unsafe CISPRWrapper()
        {
            //Construct the CISPR Detector
            CISPRDetector* pCISPR;
            // 1424 bytes are allocated, and the same size must be passed to delete.
            pCISPR = (CISPRDetector*)Module1.@new(1424ul);
            bool success = false;

            try
            {
                if (pCISPR != null)
                {
                    // Get CISPRDetector Ptr to pass around
                    m_dspl = Module1.oh(pCISPR, 1000000000); // dummy time res
                    success = true;
                }
                else
                {
                    m_dspl = null;
                    success = true;
                }
            }
            finally
            {
                // The raw block is freed only when oh throws. A null allocation still leaves
                // m_dspl null, and that is not treated as a failure.
                if (success == false)
                    Module1.delete(pCISPR, 1424ul); //Clean up construction
            }


            // Read once at construction, so later registry changes need a new wrapper.
            m_simulation = InSimulationMode();
        }


        /// <summary>
        /// Determines if a detector is a CISPR detector
        /// </summary>
        /// <returns>True if CISPR Detector otherwise false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsCISPRDetector(DetectorType detector)
        {
            bool isCISPR = false;

            // Only these four detector types count as CISPR. Every other value, including unknown
            // ones, gives false.
            switch (detector)
            {
                case DetectorType.CISPRQPk:
                case DetectorType.CISPRAvg:
                case DetectorType.CISPRPk:
                case DetectorType.CISPR_DBAve:
                    isCISPR = true;
                    break;

                default:
                    isCISPR = false;
                    break;
            }

            return isCISPR;
        }


        /// <summary>
        /// Helper function for determining if in simulation mode
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool InSimulationMode()
        {
            bool simulation;

            RegistryKey rkeySoftware = null;
            RegistryKey rkeyZalrotor = null;
            RegistryKey rkeyRSA = null;
            object value = null;

            try
            {
                // Reset first so that an early return or an exception leaves m_simAcqs at 0.
                m_simAcqs = 0;

                // Obtain the registry storage object
                rkeySoftware = Registry.LocalMachine.OpenSubKey("Software");
                rkeyZalrotor = rkeySoftware.OpenSubKey("Zalrotor");

                if (rkeyZalrotor == null)
                    return false; // RSA registry not created, so no simulation hook

                // The lookup goes Software, then Zalrotor, then RSA under LocalMachine. A missing
                // key at any level means no simulation.
                rkeyRSA = rkeyZalrotor.OpenSubKey("RSA");
                if (rkeyRSA == null)
                    return false;

                // extract the value
                value = rkeyRSA.GetValue(@"CISPRSimulation");
                if (value != null)
                {
                    // The cast throws for any non-DWORD value, and the catch then reports no
                    // simulation.
                    m_simAcqs = (Int32)value;
                }

                // Set default simulation value to 10* normal
                if (m_simAcqs == 0)
                {
                    m_simAcqs = 10; 
                }

                // Simulation depends only on whether the value exists, not on what it holds.
                simulation = value == null ? false : true;
            }
            catch (Exception)
            {
                // Any registry failure, such as access denied, is treated as not simulating.
                return false;
            }
            finally
            {
                // Every key opened here is closed on each path.
                rkeyRSA?.Dispose();
                rkeyZalrotor?.Dispose();
                rkeySoftware?.Dispose();
            }

            return simulation;
        }
        #region IDisposable Members

        /// <summary>
        /// Releases the native detector once: its destructor, then delete with the 1424 bytes
        /// allocated in the constructor. The null pointer left behind makes a second call a no-op.
        /// </summary>
        private unsafe void Destroy()
        {
            CISPRDetector* pCISPR = m_dspl;
            if (pCISPR != null)
            {
                NativeMethods.CISPRDetectorDestruct(pCISPR);
                Module1.delete(pCISPR, 1424ul);
                m_dspl = null;
            }
        }

        /// <summary>
        /// IDisposable Required Method
        /// </summary>
        /// <param name="disposing"></param>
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
