// Calls the library as a caller would: a unit conversion, the power spectrum of a tone and an
// interpolation, and prints what comes back.
using System;
using Zalrotor.RF.RSA.DSPLWrapper;
using Zalrotor.RF.RSA.Shared;

Console.WriteLine($"1 V RMS across 50 ohm = {UnitConversion.Volt2dBm(1.0):F2} dBm");
Console.WriteLine($"30 dBm = {UnitConversion.dBm2Watt(30.0):F3} W");

var tone = new FloatArray { Count = 64 };
for (int i = 0; i < tone.Count; i++)
    tone[i] = (float)Math.Cos(2 * Math.PI * 8 * i / tone.Count);
var spectrum = new FloatArray();
using (var fft = new Spectrum(64, DsplWindowType.Uniform))
    fft.Apply(spectrum, tone);
Console.WriteLine($"Cosine of amplitude 1 on bin 8 of 64: {spectrum.Count} bins, {spectrum[8]:F2} dBm at bin 8");

var x = new DoubleArray { Count = 5 };
var y = new DoubleArray { Count = 5 };
for (int i = 0; i < 5; i++)
{
    x[i] = i;
    y[i] = i * i * i;
}
using (var spline = new Spline())
{
    spline.Interpolate(x, y, 2.5, out double at);
    Console.WriteLine($"Natural spline through y = x^3 at x = 2.5: {at:F2}");
}
