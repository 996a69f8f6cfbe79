/*
 * Copies data both ways between the wrapper's managed array types and native vectors, for complex,
 * float, double, 16-bit, 32-bit and unsigned 32-bit elements. The short overloads fill in
 * defaults, offset 0 and the whole source count, and forward to the longer overloads. Those pass a
 * per-element conversion to one of two generic loops. Copying to native resizes the destination
 * vector to the element count, and copying to managed sets the destination Count, so neither side
 * needs sizing beforehand.
 */
using System;

using DSPL;

using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public partial class Helper
	{
		#region Helpers
		public static unsafe void CopyIQ32(VecCplx32* i, IQArray o, int n)
		{
			// The four-argument overload takes the count before the offset, so this copies n
			// elements at offset 0.
			CopyIQ32(i, o, n, 0);
		}
		public static unsafe void CopyIQ32(VecCplx32* i, IQArray o)
		{
			// Copies every element the native vector holds, as given by its count field.
			CopyIQ32(i, o, i->count, 0);
		}
        public static unsafe void CopyIQ64(IQDoubleArray i, VecCplx64* o)
        {
			CopyIQ64(i, o, 0, i.Count);
        }
		public static unsafe void CopyIQ64(VecCplx64* i, IQDoubleArray o)
		{
			CopyIQ64(i, o, i->count);
		}

        public static unsafe void CopyFloat(FloatArray i, VecReal32* o)
        {
			CopyFloat(i, o, 0, i.Count);
        }
		public static unsafe void CopyFloat(VecReal32* i, FloatArray o)
		{
			CopyFloat(i, o, i->count);
		}
        public static unsafe void CopyDouble(DoubleArray i, VecReal64* o)
        {
			CopyDouble(i, o, 0, i.Count);
        }
		public static unsafe void CopyDouble(VecReal64* i, DoubleArray o, int n)
		{
			CopyDouble(i, o, 0, n);
		}
		public static unsafe void CopyDouble(VecReal64* i, DoubleArray o)
		{
			CopyDouble(i, o, 0, i->count);
		}
		public static unsafe void CopyShort(ShortArray i, VecInt16* o)
		{
            CopyShort(i, o, 0, i.Count);
		}
		public static unsafe void CopyShort(VecInt16* i, ShortArray o)
		{
			CopyShort(i, o, i->count);
		}
        public static unsafe void CopyInt(IntArray i, VecInt32* o)
        {
			CopyInt(i, o, 0, i.Count);
        }
		public static unsafe void CopyInt(VecInt32* i, IntArray o)
		{
			CopyInt(i, o, i->count);
		}
		public static unsafe void CopyUInt(UIntArray i, VecUInt32* o)
		{
            CopyUInt(i, o, 0, i.Count);
		}
		public static unsafe void CopyUInt(VecUInt32* i, UIntArray o)
		{
			CopyUInt(i, o, i->count);
		}
		public static unsafe void CopyUIntToInt(VecUInt32* i, IntArray o)
		{
			CopyUIntToInt(i, o, i->count);
		}
		#endregion
		#region Copies
		public static unsafe void CopyIQ32(IQArray i, VecCplx32* o)
		{
			ToNative(i, (VecBase*)o, 0, i.Count, v => new Cplx32 { re = v.I, im = v.Q });
		}
		public static unsafe void CopyIQ32(VecCplx32* i, IQArray o, int n, int offset)
		{
			// Each native complex value becomes a pair of its real and imaginary parts.
			ToManaged((VecBase*)i, o, offset, n, (Cplx32 v) => (v.re, v.im));
		}
		public static unsafe void CopyIQ64(IQDoubleArray i, VecCplx64* o, int offset, int count)
		{
			ToNative(i, (VecBase*)o, offset, count, v => new Cplx64 { re = v.I, im = v.Q });
		}
		public static unsafe void CopyIQ64(VecCplx64* i, IQDoubleArray o, int n)
		{
			ToManaged((VecBase*)i, o, 0, n, (Cplx64 v) => (v.re, v.im));
		}
		public static unsafe void CopyFloat(FloatArray i, VecReal32* o, int offset, int count)
		{
			ToNative(i, (VecBase*)o, offset, count, v => v);
		}
		public static unsafe void CopyFloat(VecReal32* i, FloatArray o, int n)
		{
			ToManaged((VecBase*)i, o, 0, n, (float v) => v);
		}
		public static unsafe void CopyDouble(DoubleArray i, VecReal64* o, int offset, int count)
		{
			ToNative(i, (VecBase*)o, offset, count, v => v);
		}
		public static unsafe void CopyDouble(VecReal64* i, DoubleArray o, int offset, int n)
		{
			ToManaged((VecBase*)i, o, offset, n, (double v) => v);
		}
		public static unsafe void CopyShort(ShortArray i, VecInt16* o, int offset, int count)
		{
			ToNative(i, (VecBase*)o, offset, count, v => v);
		}
		public static unsafe void CopyShort(VecInt16* i, ShortArray o, int n)
		{
			ToManaged((VecBase*)i, o, 0, n, (short v) => v);
		}
		public static unsafe void CopyInt(IntArray i, VecInt32* o, int offset, int count)
		{
			ToNative(i, (VecBase*)o, offset, count, v => v);
		}
		public static unsafe void CopyInt(VecInt32* i, IntArray o, int n)
		{
			ToManaged((VecBase*)i, o, 0, n, (int v) => v);
		}
		public static unsafe void CopyUInt(UIntArray i, VecUInt32* o, int offset, int count)
		{
			ToNative(i, (VecBase*)o, offset, count, v => v);
		}
		public static unsafe void CopyUInt(VecUInt32* i, UIntArray o, int n)
		{
			ToManaged((VecBase*)i, o, 0, n, (uint v) => v);
		}
		public static unsafe void CopyUIntToInt(VecUInt32* i, IntArray o, int n)
		{
			// An unchecked cast: unsigned values above int.MaxValue come out negative, so
			// 4294967295 becomes -1.
			ToManaged((VecBase*)i, o, 0, n, (uint v) => (int)v);
		}

		/// <summary>
		/// Resizes the native vector to count and fills it from the managed array, starting at
		/// offset in the array.
		/// </summary>
		private static unsafe void ToNative<TIn, TOut>(ManagedArray<TIn> i, VecBase* o, int offset, int count, Func<TIn, TOut> convert) where TOut : unmanaged
		{
			// Resizing first makes the native buffer hold exactly count elements. The loop then
			// writes through the data pointer as TOut, which must match the element size the
			// vector was created with. Example: offset 4 and count 3 read i[4], i[5] and i[6] into
			// native slots 0 to 2.
			NativeMethods.VectorResize(o, count);
			for (int k = 0; k < count; k++)
				((TOut*)(*o).data)[k] = convert(i[offset + k]);
		}

		/// <summary>
		/// Sizes the managed array to offset + n and writes the first n native values from offset.
		/// </summary>
		private static unsafe void ToManaged<TIn, TOut>(VecBase* i, ManagedArray<TOut> o, int offset, int n, Func<TIn, TOut> convert) where TIn : unmanaged
		{
			// Example: offset 2 and n 3 set Count to 5 and fill o[2] to o[4]; slots below offset
			// are not written here.
			o.Count = offset + n;
			for (int k = 0; k < n; k++)
				o[offset + k] = convert(((TIn*)(*i).data)[k]);
		}
		#endregion
	}
}
