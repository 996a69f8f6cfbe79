// Stand-in for the native DSPL library's memory layer, which was linked into this assembly and
// can't be had: the allocator (C++ operator new and delete, under the two names the wrappers use)
// and the native vectors. Each vector begins with its element count and holds its elements in
// native memory. Written from the wrappers' calls; not the real library.
using System.Runtime.InteropServices;

namespace DSPL
{
	public unsafe struct VecBase { public int count; public int elementSize; public void* data; }
	public unsafe struct VecReal32 { public int count; public int elementSize; public float* data; }
	public unsafe struct VecReal64 { public int count; public int elementSize; public double* data; }
	public unsafe struct VecInt16 { public int count; public int elementSize; public short* data; }
	public unsafe struct VecInt32 { public int count; public int elementSize; public int* data; }
	public unsafe struct VecUInt32 { public int count; public int elementSize; public uint* data; }
	public unsafe struct VecCplx32 { public int count; public int elementSize; public Cplx32* data; }
	public unsafe struct VecCplx64 { public int count; public int elementSize; public Cplx64* data; }

	public struct Cplx32 { public float re; public float im; }
	public struct Cplx64 { public double re; public double im; }

	public static unsafe partial class Module1
	{
		public static void* @new(ulong size) => NativeMethods.OperatorNew(size);

		public static void delete(void* p, ulong size) => NativeMethods.OperatorDelete(p, size);
	}

	public static unsafe partial class NativeMethods
	{
		public static void* OperatorNew(ulong size) => NativeMemory.AllocZeroed((nuint)size);

		public static void OperatorDelete(void* p, ulong size) => NativeMemory.Free(p);

		/// <summary>An empty vector of elements of the given size.</summary>
		public static VecBase* VectorNew(int elementSize)
		{
			VecBase* v = (VecBase*)OperatorNew((ulong)sizeof(VecBase));
			v->elementSize = elementSize;
			return v;
		}

		/// <summary>Sets the count, keeping the elements that fit; 0 frees the elements.</summary>
		public static void VectorResize(VecBase* v, int count)
		{
			if (count == 0)
			{
				NativeMemory.Free(v->data);
				v->data = null;
			}
			else
				v->data = NativeMemory.Realloc(v->data, (nuint)(count * v->elementSize));
			v->count = count;
		}

		/// <summary>Frees the vector and its elements; null does nothing.</summary>
		public static void VectorDelete(VecBase* v)
		{
			if (v != null)
			{
				NativeMemory.Free(v->data);
				OperatorDelete(v, (ulong)sizeof(VecBase));
			}
		}

		public static int VectorSize(VecBase* v) => v->count;

		public static float VectorValueAt(VecBase* v, int index) => *VectorElementAt(v, index);

		public static float* VectorElementAt(VecBase* v, int index) => (float*)v->data + index;
	}
}
