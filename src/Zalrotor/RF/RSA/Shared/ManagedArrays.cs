using System;

namespace Zalrotor.RF.RSA.Shared
{
	/// <summary>
	/// Managed array whose Count can be set: a new Count resizes it and keeps the values that fit.
	/// </summary>
	public class ManagedArray<T>
	{
		private T[] m_values = new T[0];

		public int Count
		{
			get { return m_values.Length; }
			set { Array.Resize(ref m_values, value); }
		}

		public T this[int index]
		{
			get { return m_values[index]; }
			set { m_values[index] = value; }
		}
	}

	public class FloatArray : ManagedArray<float> { }
	public class DoubleArray : ManagedArray<double> { }
	public class ShortArray : ManagedArray<short> { }
	public class IntArray : ManagedArray<int> { }
	public class UIntArray : ManagedArray<uint> { }

	/// <summary>
	/// Single-precision I/Q pairs.
	/// </summary>
	public class IQArray : ManagedArray<(float I, float Q)> { }

	/// <summary>
	/// Double-precision I/Q pairs.
	/// </summary>
	public class IQDoubleArray : ManagedArray<(double I, double Q)> { }
}
