// Stand-in for the native DSPL interpolation objects, which can't be had: CubicHermiteInterpolation
// is monotone piecewise cubic Hermite interpolation (a straight line through two points), Spline
// the natural cubic spline; MathNet.Numerics does both. The status is a DSPLErrorCode value, and
// on an error every output value is 0. The native meaning of CubicHermiteInterpolation's flag is
// not known here: the stand-in interpolates the same either way.
using System;
using MathNet.Numerics.Interpolation;
using Zalrotor.RF.Lancer.DSPLExceptionW;

namespace DSPL
{
	public struct CubicHermiteInterpolation { }

	public struct Spline { }

	public static unsafe partial class Module1
	{
		public static int Interpolate(CubicHermiteInterpolation* p, VecReal64* xIn, VecReal64* yIn, VecReal64* xOut, VecReal64* yOut, bool flag)
			=> Interpolate(Hermite, (VecBase*)xIn, (VecBase*)yIn, (VecBase*)xOut, (VecBase*)yOut);

		public static int Interpolate(CubicHermiteInterpolation* p, VecReal32* xIn, VecReal32* yIn, VecReal32* xOut, VecReal32* yOut, bool flag)
			=> Interpolate(Hermite, (VecBase*)xIn, (VecBase*)yIn, (VecBase*)xOut, (VecBase*)yOut);

		public static int Interpolate(Spline* p, VecReal64* xIn, VecReal64* yIn, VecReal64* xOut, VecReal64* yOut)
			=> Interpolate(CubicSpline.InterpolateNaturalSorted, (VecBase*)xIn, (VecBase*)yIn, (VecBase*)xOut, (VecBase*)yOut);

		public static int Interpolate(Spline* p, VecReal32* xIn, VecReal32* yIn, VecReal32* xOut, VecReal32* yOut)
			=> Interpolate(CubicSpline.InterpolateNaturalSorted, (VecBase*)xIn, (VecBase*)yIn, (VecBase*)xOut, (VecBase*)yOut);

		private static IInterpolation Hermite(double[] x, double[] y)
			=> x.Length == 2 ? LinearSpline.InterpolateSorted(x, y) : CubicSpline.InterpolatePchipSorted(x, y);

		private static int Interpolate(Func<double[], double[], IInterpolation> build, VecBase* xIn, VecBase* yIn, VecBase* xOut, VecBase* yOut)
		{
			double[] x = Values(xIn);
			double[] y = Values(yIn);
			DSPLErrorCode status = x.Length != y.Length ? DSPLErrorCode.ErrorInputParameters
				: x.Length < 2 ? DSPLErrorCode.ErrorInputDataTooShort : DSPLErrorCode.DSPLSuccess;
			IInterpolation curve = status == DSPLErrorCode.DSPLSuccess ? build(x, y) : null;
			double[] at = Values(xOut);
			NativeMethods.VectorResize(yOut, at.Length);
			for (int k = 0; k < at.Length; k++)
			{
				double value = curve == null ? 0.0 : curve.Interpolate(at[k]);
				if (yOut->elementSize == sizeof(float))
					((float*)yOut->data)[k] = (float)value;
				else
					((double*)yOut->data)[k] = value;
			}
			return (int)status;
		}

		private static double[] Values(VecBase* v)
		{
			double[] values = new double[v->count];
			for (int k = 0; k < values.Length; k++)
				values[k] = v->elementSize == sizeof(float) ? ((float*)v->data)[k] : ((double*)v->data)[k];
			return values;
		}
	}
}
