/*
 * Pins the conversions between watts, dBm, volts, peak volts, dBV and field units in both the
 * double and the float overloads against values worked out by hand. The array overloads are
 * checked for resizing the output to the input length. A table of inverse pairs sends one value
 * through each conversion and back to show that each pair undoes the other.
 */
using System;
using Xunit;
using Zalrotor.RF.RSA.DSPLWrapper;
using Zalrotor.RF.RSA.Shared;

public class UnitConversionTests
{
    [Fact]
    public void ConvertsPowerVoltageAndFieldValuesInDoubleAndFloat()
    {
        // 0.001 W is 1 mW and 10·log10(1) = 0 dBm; 30 dBm is 1000 mW, which is 1 W.
        Assert.Equal(0.0, UnitConversion.Watt2dBm(0.001), 6);
        Assert.Equal(1.0, UnitConversion.dBm2Watt(30.0), 6);
        // 1 V gives 1²/50 = 0.02 W, which is 13.01 dBm, and 2 V gives 4/50 = 0.08 W by the same
        // V²/50 rule.
        Assert.Equal(13.01, UnitConversion.Volt2dBm(1.0), 2);
        // 1 V peak is about 0.707 V rms, which gives half the power of 1 V rms and so is 3.01 dB
        // lower: 10.00 dBm.
        Assert.Equal(10.00, UnitConversion.PeakVolt2dBm(1.0), 2);
        Assert.Equal(1.0, UnitConversion.dBm2PeakVolt(10.0), 6);
        Assert.Equal(13.01, UnitConversion.dBV2dBm(0.0), 2);
        Assert.Equal(0.08, UnitConversion.Volt2Watt(2.0), 6);
        Assert.Equal(2.0, UnitConversion.Watt2Volt(0.08), 6);
        Assert.Equal(49.54, UnitConversion.dBpT2dBuVm(0.0), 2);
        Assert.Equal(0.0, UnitConversion.dBuVm2dBpT(UnitConversion.dBpT2dBuVm(0.0)), 9);

        // The float overloads must match the double results to four decimals, or to two where the
        // expected value is rounded.
        Assert.Equal(0f, UnitConversion.Watt2dBm(0.001f), 4);
        Assert.Equal(1f, UnitConversion.dBm2Watt(30f), 4);
        Assert.Equal(13.01f, UnitConversion.Volt2dBm(1f), 2);
        Assert.Equal(10.00f, UnitConversion.PeakVolt2dBm(1f), 2);
        Assert.Equal(1f, UnitConversion.dBm2PeakVolt(10f), 4);
        Assert.Equal(13.01f, UnitConversion.dBV2dBm(0f), 2);
        Assert.Equal(0.08f, UnitConversion.Volt2Watt(2f), 4);
        Assert.Equal(2f, UnitConversion.Watt2Volt(0.08f), 4);
    }

    [Fact]
    public void ArraysConvertElementByElementIntoAnOutputSizedToTheInput()
    {
        var watts = new DoubleArray { Count = 3 };
        watts[0] = 0.001; watts[1] = 1.0; watts[2] = 0.08;
        // The output starts with ten elements, so the test shows that it is cut to the input's
        // three; 0.08 W converts to 19.03 dBm.
        var dBm = new DoubleArray { Count = 10 };
        UnitConversion.Watt2dBm(dBm, watts);
        Assert.Equal(3, dBm.Count);
        Assert.Equal(new[] { 0.0, 30.0, 19.03 }, new[] { dBm[0], dBm[1], Math.Round(dBm[2], 2) });

        var volts = new FloatArray { Count = 2 };
        volts[0] = 1f; volts[1] = 2f;
        var floatWatts = new FloatArray();
        UnitConversion.Volt2Watt(floatWatts, volts);
        Assert.Equal(new[] { 0.02f, 0.08f }, new[] { floatWatts[0], floatWatts[1] });

        // An empty input leaves the output empty too.
        UnitConversion.Watt2dBm(dBm, new DoubleArray());
        Assert.Equal(0, dBm.Count);
    }

    [Fact]
    public void EachPairOfInverseConversionsRoundTrips()
    {
        var pairs = new (Func<double, double> To, Func<double, double> Back)[]
        {
            (UnitConversion.Watt2dBm, UnitConversion.dBm2Watt),
            (UnitConversion.Volt2dBm, UnitConversion.dBm2Volt),
            (UnitConversion.PeakVolt2dBm, UnitConversion.dBm2PeakVolt),
            (UnitConversion.Volt2Watt, UnitConversion.Watt2Volt),
            (UnitConversion.Volt2dBV, UnitConversion.dBV2Volt),
            (UnitConversion.dBm2dBV, UnitConversion.dBV2dBm),
            (UnitConversion.Watt2dBV, UnitConversion.dBV2Watt),
            (UnitConversion.dBpT2dBuVm, UnitConversion.dBuVm2dBpT),
        };
        // Each pair must bring 0.37 back to nine decimals, so any constant that differs between a
        // conversion and its inverse shows up here.
        foreach (var (to, back) in pairs)
            Assert.Equal(0.37, back(to(0.37)), 9);
    }
}
