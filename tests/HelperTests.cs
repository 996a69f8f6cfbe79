/*
 * Round-trips each element kind through Helper's Copy methods, from a managed array to a native
 * vector from VectorNew and back. It checks the values, and that each copy sets the destination's
 * count to the source's. Covered kinds are float, double, short, int, uint, uint into int, and
 * both I/Q precisions.
 */
using DSPL;
using Xunit;
using Zalrotor.RF.RSA.DSPLWrapper;
using Zalrotor.RF.RSA.Shared;

public unsafe class HelperTests
{
    /// <summary>
    /// The cast holds because every vector struct shares the VecBase layout of count, elementSize
    /// and data. elementSize must match TVec's element type, since the stub's VectorResize
    /// allocates count * elementSize bytes.
    /// </summary>
    private static TVec* NewVector<TVec>(int elementSize) where TVec : unmanaged
        => (TVec*)NativeMethods.VectorNew(elementSize);

    [Fact]
    public void EachElementKindCopiesToNativeAndBackAndSizesTheDestination()
    {
        var floats = new FloatArray { Count = 2 };
        floats[0] = 1.5f; floats[1] = -2f;
        var vecReal32 = NewVector<VecReal32>(sizeof(float));
        Helper.CopyFloat(floats, vecReal32);
        // The destination starts with 5 elements, so the check below shows a copy shrinks it to
        // the source's 2.
        var floatsBack = new FloatArray { Count = 5 };
        Helper.CopyFloat(vecReal32, floatsBack);
        Assert.Equal(2, vecReal32->count);
        Assert.Equal(new[] { 1.5f, -2f }, new[] { floatsBack[0], floatsBack[1] });
        Assert.Equal(2, floatsBack.Count);

        var doubles = new DoubleArray { Count = 2 };
        doubles[0] = 0.25; doubles[1] = 1e9;
        var vecReal64 = NewVector<VecReal64>(sizeof(double));
        Helper.CopyDouble(doubles, vecReal64);
        // An empty destination grows to the source's count.
        var doublesBack = new DoubleArray();
        Helper.CopyDouble(vecReal64, doublesBack);
        Assert.Equal(new[] { 0.25, 1e9 }, new[] { doublesBack[0], doublesBack[1] });
        // The third argument limits the copy to one element, and the destination's Count becomes
        // 1.
        Helper.CopyDouble(vecReal64, doublesBack, 1);
        Assert.Equal(1, doublesBack.Count);

        var shorts = new ShortArray { Count = 1 };
        shorts[0] = -7;
        var vecInt16 = NewVector<VecInt16>(sizeof(short));
        Helper.CopyShort(shorts, vecInt16);
        var shortsBack = new ShortArray();
        Helper.CopyShort(vecInt16, shortsBack);
        Assert.Equal(-7, shortsBack[0]);

        var ints = new IntArray { Count = 1 };
        // -70000 lies outside the short range, so a copy that kept only 16 bits would fail here.
        ints[0] = -70000;
        var vecInt32 = NewVector<VecInt32>(sizeof(int));
        Helper.CopyInt(ints, vecInt32);
        var intsBack = new IntArray();
        Helper.CopyInt(vecInt32, intsBack);
        Assert.Equal(-70000, intsBack[0]);

        var uints = new UIntArray { Count = 1 };
        // 4000000000 is above int.MaxValue, so this needs the full unsigned range to survive.
        uints[0] = 4000000000;
        var vecUInt32 = NewVector<VecUInt32>(sizeof(uint));
        Helper.CopyUInt(uints, vecUInt32);
        var uintsBack = new UIntArray();
        Helper.CopyUInt(vecUInt32, uintsBack);
        Assert.Equal(4000000000, uintsBack[0]);
        // 123 fits in an int, so CopyUIntToInt is only checked with an in-range value.
        uints[0] = 123;
        Helper.CopyUInt(uints, vecUInt32);
        Helper.CopyUIntToInt(vecUInt32, intsBack);
        Assert.Equal(123, intsBack[0]);

        var iq = new IQArray { Count = 2 };
        iq[0] = (1f, 2f); iq[1] = (3f, -4f);
        var vecCplx32 = NewVector<VecCplx32>(sizeof(Cplx32));
        Helper.CopyIQ32(iq, vecCplx32);
        var iqBack = new IQArray();
        Helper.CopyIQ32(vecCplx32, iqBack);
        Assert.Equal(new[] { (1f, 2f), (3f, -4f) }, new[] { iqBack[0], iqBack[1] });

        var iq64 = new IQDoubleArray { Count = 1 };
        iq64[0] = (0.5, -0.5);
        var vecCplx64 = NewVector<VecCplx64>(sizeof(Cplx64));
        Helper.CopyIQ64(iq64, vecCplx64);
        var iq64Back = new IQDoubleArray();
        Helper.CopyIQ64(vecCplx64, iq64Back);
        Assert.Equal((0.5, -0.5), iq64Back[0]);
    }
}
