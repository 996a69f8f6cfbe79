using System;
using System.Runtime.InteropServices;

using DSPL;
using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class CubicHermiteInterpolation : IDisposable
	{
		#region Process Functions

		/// <summary>
		/// Convenience overload; forwards to the five-argument overload with false as the last
		/// argument, so callers never choose that flag here.
		/// </summary>
		public unsafe int Interpolate(DoubleArray inX, DoubleArray inY, DoubleArray outX, DoubleArray outY)
		{
			return Interpolate(inX, inY, outX, outY, false);
		}
		public unsafe int Interpolate(FloatArray inX, FloatArray inY, FloatArray outX, FloatArray outY)
		{
			return Interpolate(inX, inY, outX, outY, false);
		}
        #endregion
        #region Dispose

        private bool m_disposed = false;

        /// <summary>
        /// Passing true releases everything through HardDispose; false only frees the working
        /// memory, leaving the instance reusable.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool hard)
		{
			if (hard)
			{
                HardDispose();
			}
			else
			{
                UnallocatedMemory();
			}
		}

		public void Dispose() 
		{
			Dispose(true);
			// The hard dispose has already released native memory, so finalization is skipped.
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Private Members

		/// <summary>
		/// Native state and staging vectors; 32-bit and 64-bit inputs each use their own set.
		/// </summary>
		private unsafe DSPL.CubicHermiteInterpolation* m_pDspl;
		private unsafe VecReal32* m_vecReal32XIn;
		private unsafe VecReal32* m_vecReal32YIn;
		private unsafe VecReal32* m_vecReal32XOut;
		private unsafe VecReal32* m_vecReal32YOut;
		private unsafe VecReal64* m_vecReal64XIn;
		private unsafe VecReal64* m_vecReal64YIn;
		private unsafe VecReal64* m_vecReal64XOut;
		private unsafe VecReal64* m_vecReal64YOut;
        #endregion
    }
}
