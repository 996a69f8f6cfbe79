/*
 * Checks three things. The detector, RBW filter and DPx wrappers build their native objects and
 * survive a second Dispose. IsCISPRDetector accepts exactly the four CISPR detector types.
 * DPxProcessingDSP works either on a DPxProcessing it owns or on one a caller lends it. With the
 * stubs, a new frame holds 0 FFTs and finishing a frame sets that count back to 0.
 */
using System;
using DSPL;
using Xunit;
using Zalrotor.RF.Lancer.GPMeasDSP;

public unsafe class DetectorTests
{
    [Fact]
    public void DetectorsAndFilterBuildTheirNativeObjectsAndDisposeTwice()
    {
        // The filter is named in full because DSPL, also imported, declares its own RBWFilter
        // struct.
        var disposables = new IDisposable[] { new CISPRWrapper(), new EMCWrapper(), new Zalrotor.RF.Lancer.GPMeasDSP.RBWFilter(40e6f, 6.2e9f) };
        foreach (var disposable in disposables)
        {
            disposable.Dispose();
            // A second Dispose must not throw.
            disposable.Dispose();
        }
    }

    [Fact]
    public void OnlyTheFourCISPRDetectorsCountAsCISPR()
    {
        // Walks every DetectorType value, so any value outside the four named ones must report
        // false.
        foreach (DetectorType detector in Enum.GetValues<DetectorType>())
        {
            bool expected = detector is DetectorType.CISPRQPk or DetectorType.CISPRPk or DetectorType.CISPRAvg or DetectorType.CISPR_DBAve;
            Assert.Equal(expected, CISPRWrapper.IsCISPRDetector(detector));
            Assert.Equal(expected, EMCWrapper.IsCISPRDetector(detector));
        }
    }

    [Fact]
    public void OwnedDPxProcessingReadsItsFrameBufferAndReportsReady()
    {
        var dsp = new DPxProcessingDSP();
        Assert.Equal(0, dsp.GetFrameBuffer().FFtPerFrame);
        dsp.FinishFrameBuffer();
        Assert.True(dsp.Enable);
        dsp.WaitForDataReady(10, out bool ready);
        Assert.True(ready);
        dsp.Dispose();
        dsp.Dispose();
    }

    private static DPxProcessing* CallersDPx(int fftPerFrame)
    {
        DPxProcessing* dpx = Module1.py((DPxProcessing*)Module1.@new((ulong)sizeof(DPxProcessing)));
        dpx->frameBuffer.fftPerFrame = fftPerFrame;
        return dpx;
    }

    [Fact]
    public void BorrowedDPxProcessingReadsTheCallersFrameAndLeavesItAlive()
    {
        DPxProcessing* callers = CallersDPx(7);
        var borrowing = new DPxProcessingDSP(callers);
        Assert.Equal(7, borrowing.GetFrameBuffer().FFtPerFrame);
        borrowing.FinishFrameBuffer();
        // Finishing through the borrowing wrapper acts on the caller's object: its FFT count is
        // now 0.
        Assert.Equal(0, callers->frameBuffer.fftPerFrame);

        callers->frameBuffer.fftPerFrame = 9;
        var switched = new DPxProcessingDSP();
        // SetDPxProcessing points a wrapper that owned its own object at the caller's one instead.
        switched.SetDPxProcessing(callers);
        Assert.Equal(9, switched.GetFrameBuffer().FFtPerFrame);

        borrowing.Dispose();
        switched.Dispose();
        // The count 9 survives disposing both wrappers, so neither releases the caller's object.
        Assert.Equal(9, callers->frameBuffer.fftPerFrame);
        Module1.pz(callers);
        Module1.delete(callers, (ulong)sizeof(DPxProcessing));
    }
}
