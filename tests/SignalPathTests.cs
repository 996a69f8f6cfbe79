/*
 * Exercises the wrappers along the signal path, one test per wrapper: whether a file can be
 * opened, zoom setup, sample pass-through, zero-span RBW limits, pre-charge, and repeated
 * disposal. Each test builds its own objects, so no state is shared between tests.
 */
using System;
using System.IO;
using DSPL;
using Xunit;
using Zalrotor.RF.Lancer.GPMeasDSP;
using Zalrotor.RF.RSA.Shared;

public unsafe class SignalPathTests
{
    [Fact]
    public void IQTReaderOpensAnExistingFileOnly()
    {
        // GetTempFileName creates an empty file, so Initialize gets a path that exists; the
        // finally block deletes it even if an assertion fails.
        string path = Path.GetTempFileName();
        try
        {
            using var reader = new IQTReaderMCpp();
            Assert.True(reader.Initialize(path));
            // An empty path and a path naming no file must both be rejected, each on a fresh
            // reader.
            Assert.False(new IQTReaderMCpp().Initialize(""));
            Assert.False(new IQTReaderMCpp().Initialize(path + ".missing"));
            // Disposing here and again at the end of the using scope checks that a second Dispose
            // is harmless, before the file is deleted.
            reader.Dispose();
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void DigitalZoomInitializes()
    {
        using var zoom = new DigitalZoomMCpp();
        Assert.True(zoom.Initialize(1e9f, 40e6f, 56e6f));
    }

    [Fact]
    public void DigitalSourceHandsTheSamplesThrough()
    {
        var iqIn = new IQArray { Count = 3 };
        iqIn[0] = (1f, -1f); iqIn[1] = (0.5f, 2f); iqIn[2] = (-3f, 0f);
        using var source = new DigitalSourceMCpp();
        // A fresh output on each of two passes shows that a repeated call copies the samples
        // unchanged.
        for (int pass = 0; pass < 2; pass++)
        {
            var iqOut = new IQArray();
            Assert.Same(iqOut, source.Apply(iqIn, iqOut));
            Assert.Equal(new[] { iqIn[0], iqIn[1], iqIn[2] }, new[] { iqOut[0], iqOut[1], iqOut[2] });
        }
        // This overload reports the count through samplesOut: three samples in, three out.
        source.Apply(iqIn, new IQArray(), 0, true, 0.0, out int samplesOut);
        Assert.Equal(3, samplesOut);
    }

    [Fact]
    public void ZeroSpanMaxRBWIsHalfTheSmallerSampleFrequency()
    {
        // For 10 MHz and 56 MHz the smaller is 10 MHz, so 5 MHz; with one value, 56 MHz gives 28
        // MHz.
        Assert.Equal(5e6, AmpVsTime.GetMaxRBW(10e6, 56e6));
        Assert.Equal(28e6, AmpVsTime.GetMaxRBW(56e6));
    }

    [Fact]
    public void PreChargeComesFromTheResamplerOnlyWithTriggerOffset()
    {
        using var measurements = new InstantaneousVectorMeasurements();
        Assert.Equal(0, measurements.PreCharge);
        measurements.EnableTriggerOffset = true;
        Assert.Equal(15, measurements.PreCharge);
        Assert.Equal(500000, measurements.GetMaximumAnalysisWindowLength());
    }

    [Fact]
    public void EverySignalPathWrapperDisposesTwice()
    {
        var source = new DigitalSourceMCpp();
        source.Apply(new IQArray { Count = 1 }, new IQArray());
        var zoom = new DigitalZoomMCpp();
        zoom.Initialize(1e9f, 40e6f, 56e6f);
        var output = new Apply1Output { Vector = (VecReal32*)NativeMethods.VectorNew(sizeof(float)) };
        var disposables = new IDisposable[] { source, zoom, output, new IQTReaderMCpp(), new AmpVsTime(),
            new InstantaneousVectorMeasurements(), new DigitalIQDownconverterDSP() };
        // The test passes only if neither Dispose throws, including for wrappers that were never
        // initialized.
        foreach (var disposable in disposables)
        {
            disposable.Dispose();
            disposable.Dispose();
        }
    }
}
