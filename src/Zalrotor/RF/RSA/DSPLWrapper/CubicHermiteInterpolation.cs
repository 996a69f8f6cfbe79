/*
 * Wraps a natively allocated interpolation object so that managed float or double arrays can be
 * interpolated through it. The constructor allocates the native object and eight reusable native
 * vectors. Each Interpolate call copies the inputs into the vectors of its precision, runs the
 * native routine, then copies the result vector back. The vectors persist between calls, so calls
 * on one instance must not overlap. Dispose releases everything once, while Dispose(false) only
 * shrinks the vectors to zero elements and leaves the object usable.
 */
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
		/// Creates the native object and the staging vectors, 32-bit and 64-bit.
		/// </summary>
		public unsafe CubicHermiteInterpolation()
		{
			// Raw native allocation sized to the native struct; HardDispose frees it with the same
			// sizeof expression, so the two must stay in step.
			m_pDspl = (DSPL.CubicHermiteInterpolation*)Module1.@new((uint)sizeof(DSPL.CubicHermiteInterpolation));
			m_vecReal32XIn = (VecReal32*)NativeMethods.VectorNew(sizeof(float));
			m_vecReal32YIn = (VecReal32*)NativeMethods.VectorNew(sizeof(float));
			m_vecReal32XOut = (VecReal32*)NativeMethods.VectorNew(sizeof(float));
			m_vecReal32YOut = (VecReal32*)NativeMethods.VectorNew(sizeof(float));
			m_vecReal64XIn = (VecReal64*)NativeMethods.VectorNew(sizeof(double));
			m_vecReal64YIn = (VecReal64*)NativeMethods.VectorNew(sizeof(double));
			m_vecReal64XOut = (VecReal64*)NativeMethods.VectorNew(sizeof(double));
			m_vecReal64YOut = (VecReal64*)NativeMethods.VectorNew(sizeof(double));
		}

		/// <summary>
		/// Stages the points in the 64-bit vectors, interpolates natively and copies back one
		/// value for each outX; returns the native status.
		/// </summary>
		public unsafe int Interpolate(DoubleArray inX, DoubleArray inY, DoubleArray outX, DoubleArray outY, [MarshalAs(UnmanagedType.U1)] bool flag)
		{
			Helper.CopyDouble(inX, m_vecReal64XIn);
			Helper.CopyDouble(inY, m_vecReal64YIn);
			Helper.CopyDouble(outX, m_vecReal64XOut);
			// The output vector is passed in without being sized; its count after the call decides
			// how many values the next line copies, and outY's Count is set to match.
			int status = Module1.Interpolate(m_pDspl, m_vecReal64XIn, m_vecReal64YIn, m_vecReal64XOut, m_vecReal64YOut, flag);
			Helper.CopyDouble(m_vecReal64YOut, outY);
			return status;
		}

		/// <summary>
		/// Float counterpart, through the 32-bit vectors.
		/// </summary>
		public unsafe int Interpolate(FloatArray inX, FloatArray inY, FloatArray outX, FloatArray outY, [MarshalAs(UnmanagedType.U1)] bool flag)
		{
			Helper.CopyFloat(inX, m_vecReal32XIn);
			Helper.CopyFloat(inY, m_vecReal32YIn);
			Helper.CopyFloat(outX, m_vecReal32XOut);
			int status = Module1.Interpolate(m_pDspl, m_vecReal32XIn, m_vecReal32YIn, m_vecReal32XOut, m_vecReal32YOut, flag);
			Helper.CopyFloat(m_vecReal32YOut, outY);
			return status;
		}

		/// <summary>
		/// Convenience overloads that pass false for flag.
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
        /// hard selects full release; false keeps the native object and vectors but drops their
        /// element storage.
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
			// Tells the runtime not to finalize this instance once its native memory has been
			// released.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the native object and the staging vectors, once.
		/// </summary>
		private unsafe void HardDispose()
		{
			if (!m_disposed)
			{
				// Set before releasing, so a second Dispose skips the block; the vector pointers
				// keep their old values, so Interpolate must not be called afterwards.
				m_disposed = true;
				foreach (VecBase* vector in WorkingVectors())
					NativeMethods.VectorDelete(vector);
				Module1.delete(m_pDspl, (uint)sizeof(DSPL.CubicHermiteInterpolation));
				m_pDspl = null;
			}
		}

		/// <summary>
		/// Frees the staging vectors' elements only; the next Interpolate sizes them again.
		/// </summary>
		private unsafe void UnallocatedMemory()
		{
			foreach (VecBase* vector in WorkingVectors())
				NativeMethods.VectorResize(vector, 0);
		}

		/// <summary>
		/// Lists all eight staging vectors as base pointers so that release and shrinking treat
		/// them alike; a new staging vector field must also be added here, or it will never be
		/// freed.
		/// </summary>
		private unsafe VecBase*[] WorkingVectors()
		{
			return new VecBase*[] { (VecBase*)m_vecReal32XIn, (VecBase*)m_vecReal32YIn, (VecBase*)m_vecReal32XOut, (VecBase*)m_vecReal32YOut,
				(VecBase*)m_vecReal64XIn, (VecBase*)m_vecReal64YIn, (VecBase*)m_vecReal64XOut, (VecBase*)m_vecReal64YOut };
		}
		#endregion

		#region Private Members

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
