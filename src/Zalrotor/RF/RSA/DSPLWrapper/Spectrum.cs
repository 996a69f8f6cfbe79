/*
 * Wraps a native power-spectrum object built for a fixed sample count and window, fed from managed
 * float or IQ arrays. Each constructor first creates three staging vectors, then allocates the
 * native object and keeps the pointer that the native setup routine returns. Apply copies the
 * input into the staging vector of its type, computes natively into the shared float output vector
 * and copies that back. Dispose(true) releases everything once, while Dispose(false) only empties
 * the staging vectors.
 */
using System;
using System.Runtime.InteropServices;

using DSPL;
using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	/// <summary>
	/// Members are implicitly numbered from 0 (Flattop) to 14 (Uniform) and are cast straight to
	/// the native window type, so their order must match it.
	/// </summary>
	public enum DsplWindowType : uint
	{
		Flattop,
		FourTermBlackman,
		Gaussian,
		Hamming,
		Hann,
		Hann80,
		HarrisNew4_6db,
		Max38db,
		Max48db,
		Max56db,
		Max66db,
		Riesz,
		SymSinc98,
		Zalrotor,
		Uniform
	}

	public partial class Spectrum : IDisposable
	{
		public unsafe Spectrum(int size, DsplWindowType winType)
		{
			Init();
			m_size = size; // n number of samples per trace
            m_pDspl = (DSPL.Spectrum*)Module1.@new((uint)Marshal.SizeOf(typeof(DSPL.Spectrum)));
            // The returned pointer replaces the freshly allocated one; 0.0F is passed as the
            // window parameter.
            m_pDspl = Module1.AllocBase32FFT(m_pDspl, size, (DSPL.WindowType)winType, 0.0F);
		}

		public unsafe Spectrum(int size, DsplWindowType winType, float winPara)
		{
			Init();
			m_size = size; // n number of samples per trace
            m_pDspl = (DSPL.Spectrum*)Module1.@new((uint)Marshal.SizeOf(typeof(DSPL.Spectrum)));
            m_pDspl = Module1.AllocBase32FFT(m_pDspl, size, (DSPL.WindowType)winType, winPara);
		}

		public unsafe Spectrum(int size)
		{
			Init();
			m_size = size; // n number of samples per trace
            m_pDspl = (DSPL.Spectrum*)Module1.@new((uint)Marshal.SizeOf(typeof(DSPL.Spectrum)));
            // Uses the native overload that takes no window arguments.
            m_pDspl = Module1.AllocBase32FFT(m_pDspl, size);
		}

		public unsafe void SetUnit(DSPL.PowerUnit unit)
		{
			// Writes directly into the native struct that every Apply hands to the native routine.
			m_pDspl->unit = unit;
		}

		public unsafe int GetSize()
		{
			// Reads the size held by the native object rather than m_size.
			return m_pDspl->size;
		}

		public unsafe void Apply(FloatArray dst, FloatArray src)
		{
			Helper.CopyFloat(src, m_vecReal32In);
			Module1.ApplyBase32PowerSpec(m_pDspl, m_vecReal32Out, m_vecReal32In);
			// dst ends up with as many values as the native call left in the output vector,
			// whatever its previous Count was.
			Helper.CopyFloat(m_vecReal32Out, dst, m_vecReal32Out->count);
		}

		public unsafe void Apply(FloatArray dst, IQArray src)
		{
			Helper.CopyIQ32(src, m_vecCplx32In);
			Module1.ApplyBase32PowerSpec(m_pDspl, m_vecReal32Out, m_vecCplx32In);
			Helper.CopyFloat(m_vecReal32Out, dst, m_vecReal32Out->count);
		}
		// ----- private members
		private unsafe void Init()
		{
			m_vecReal32In = (VecReal32*)NativeMethods.VectorNew(sizeof(float));
			m_vecReal32Out = (VecReal32*)NativeMethods.VectorNew(sizeof(float));
			m_vecCplx32In = (VecCplx32*)NativeMethods.VectorNew(sizeof(Cplx32));
		}

		private WindowType GetNativeWindowType(DsplWindowType winType)
		{
			return (WindowType)winType;
		}
        #region Dispose

		private bool m_disposed = false;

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

		/// <summary>
		/// Releases the native spectrum and the staging vectors, once.
		/// </summary>
		private unsafe void HardDispose()
		{
			if (!m_disposed)
			{
				// Set before freeing, so a repeated Dispose does nothing; only m_pDspl is nulled
				// afterwards.
				m_disposed = true;
				NativeMethods.VectorDelete((VecBase*)m_vecReal32In);
				NativeMethods.VectorDelete((VecBase*)m_vecReal32Out);
				NativeMethods.VectorDelete((VecBase*)m_vecCplx32In);
				Module1.delete(m_pDspl, (uint)Marshal.SizeOf(typeof(DSPL.Spectrum)));
				m_pDspl = null;
			}
		}

		/// <summary>
		/// Frees the staging vectors' elements only; the next Apply sizes them again.
		/// </summary>
		private unsafe void UnallocatedMemory()
		{
			NativeMethods.VectorResize((VecBase*)m_vecReal32In, 0);
			NativeMethods.VectorResize((VecBase*)m_vecReal32Out, 0);
			NativeMethods.VectorResize((VecBase*)m_vecCplx32In, 0);
		}
        #endregion

        #region Private Members
		
		private int m_size;
		private unsafe DSPL.Spectrum* m_pDspl;
		private unsafe VecCplx32* m_vecCplx32In;
		private unsafe VecReal32* m_vecReal32Out;
		private unsafe VecReal32* m_vecReal32In;
        #endregion
    }
}
