using System;
using System.Runtime.InteropServices;

using DSPL;
using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class Spline : IDisposable
	{
        #region Process Functions

		/// <summary>
		/// Single-point form: wraps outX in a one-element array and returns the first result, so
		/// the array overload must fill at least one output value.
		/// </summary>
		public unsafe int Interpolate(DoubleArray inX, DoubleArray inY, double outX, out double outY)
        {
			DoubleArray outXArr;
			DoubleArray outYArr = new DoubleArray();

			outXArr = new DoubleArray();
            outXArr.Count = 1;
			outXArr[0] = outX;

			int retVal = Interpolate(inX, inY, outXArr, outYArr);

			outY = outYArr[0];

			return retVal;
        }

		/// <summary>
		/// Float counterpart of the single-point overload, with the same one-element requirement on
		/// the result.
		/// </summary>
		public unsafe int Interpolate(FloatArray inX, FloatArray inY, float outX, out float outY)
        {
			FloatArray outXArr;
			FloatArray outYArr = new FloatArray();

            outXArr = new FloatArray();
			outXArr.Count = 1;
			outXArr[0] = outX;

			int retVal = Interpolate(inX, inY, outXArr, outYArr);

			outY = outYArr[0];

			return retVal;
        }
        #endregion
        #region Dispose

        private bool m_disposed = false;

        /// <summary>
        /// true releases everything through HardDispose; false only frees the working memory.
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
			GC.SuppressFinalize(this);
		}
		#endregion
        #region Private Members

		/// <summary>
		/// Native spline state plus separate staging vectors for float and double input and output.
		/// </summary>
		private unsafe DSPL.Spline* m_pDspl;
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
