/*
 * Checks two things. GPMeasHelper.CombineSpectrums folds a native vector of new points into a
 * managed running spectrum according to the detector. DSPLExceptionCatcher.NewException wraps a
 * DSPLException but hands an OutOfMemoryException back as it is. The CombineSpectrums tests build
 * each array with Floats and combine through Combine, then read the first two points back with
 * Values.
 */
using System;
using DSPL;
using Xunit;
using Zalrotor.RF.Lancer.DSPLExceptionW;
using Zalrotor.RF.Lancer.GPMeasDSP;
using Zalrotor.RF.RSA.DSPLWrapper;
using Zalrotor.RF.RSA.Shared;

public unsafe class CombineAndExceptionTests
{
    private static FloatArray Floats(params float[] values)
    {
        var array = new FloatArray { Count = values.Length };
        for (int i = 0; i < values.Length; i++)
            array[i] = values[i];
        return array;
    }

    /// <summary>
    /// Copies the managed points into a fresh native vector sized by CopyFloat, combines, then
    /// deletes that vector. It returns old because CombineSpectrums changes that array in place.
    /// </summary>
    private static FloatArray Combine(int num, FloatArray old, FloatArray points, DetectorType detector)
    {
        VecReal32* pointsIn = (VecReal32*)NativeMethods.VectorNew(sizeof(float));
        Helper.CopyFloat(points, pointsIn);
        GPMeasHelper.CombineSpectrums(num, pointsIn, old, detector);
        NativeMethods.VectorDelete((VecBase*)pointsIn);
        return old;
    }

    [Fact]
    public void AverageFoldsANewSpectrumIntoTheRunningOneInMilliwatts()
    {
        // Both points give 0.003, as (old * (num - 1) + new) / num would: (0.002 * 2 + 0.005) / 3
        // = 0.009 / 3, and (0.004 * 2 + 0.001) / 3 = 0.009 / 3. Checked to 6 decimal places.
        var result = Combine(3, Floats(0.002f, 0.004f), Floats(0.005f, 0.001f), DetectorType.Average);
        Assert.Equal(0.003f, result[0], 6);
        Assert.Equal(0.003f, result[1], 6);
    }

    [Fact]
    public void MaxAndMinKeepTheExtremeOfEachPointAndOtherDetectorsChangeNothing()
    {
        // Max and Min pick per point, so each result mixes old and new values. RMS stands for a
        // detector that leaves the running spectrum as it was.
        Assert.Equal(new[] { 5f, 4f }, Values(Combine(2, Floats(2, 4), Floats(5, 1), DetectorType.Max)));
        Assert.Equal(new[] { 2f, 1f }, Values(Combine(2, Floats(2, 4), Floats(5, 1), DetectorType.Min)));
        Assert.Equal(new[] { 2f, 4f }, Values(Combine(2, Floats(2, 4), Floats(5, 1), DetectorType.RMS)));
    }

    /// <summary>
    /// Reads only the two points every combine here fills.
    /// </summary>
    private static float[] Values(FloatArray array) => new[] { array[0], array[1] };

    [Fact]
    public void NativeExceptionsAreWrappedWithTheirMessageAndOutOfMemoryPassesThrough()
    {
        var wrapped = DSPLExceptionCatcher.NewException(new DSPLException("bad input", DSPLErrorCode.ErrorInputParameters));
        Assert.IsType<DSPLExceptionCatcher>(wrapped);
        Assert.IsAssignableFrom<ApplicationException>(wrapped);
        Assert.Equal("bad input", wrapped.Message);
        var outOfMemory = new OutOfMemoryException();
        // Out of memory is not wrapped: the same instance comes back.
        Assert.Same(outOfMemory, DSPLExceptionCatcher.NewException(outOfMemory));
    }
}
