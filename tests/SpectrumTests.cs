/*
 * Checks the spectrum wrapper against tones whose power is known in advance. A unit-amplitude
 * cosine or complex tone is built sample by sample and passed through Apply, and the reading at
 * the tone's bin is compared with the expected power in linear, dBm or dB form. One subclass calls
 * the protected Dispose(false) to free buffers while the object stays in use.
 */
using System;
using DSPL;
using Xunit;
using Zalrotor.RF.RSA.DSPLWrapper;
using Zalrotor.RF.RSA.Shared;
using Spectrum = Zalrotor.RF.RSA.DSPLWrapper.Spectrum;

public class SpectrumTests
{
    /// <summary>
    /// A unit cosine with bin cycles over 64 samples; a whole bin puts its power in one bin, while
    /// 8.5 falls between bins and leaks.
    /// </summary>
    private static FloatArray Cosine(double bin)
    {
        var samples = new FloatArray { Count = 64 };
        for (int i = 0; i < 64; i++)
            samples[i] = (float)Math.Cos(2 * Math.PI * bin * i / 64);
        return samples;
    }

    private static FloatArray Apply(Spectrum spectrum, FloatArray samples)
    {
        var result = new FloatArray();
        spectrum.Apply(result, samples);
        return result;
    }

    [Fact]
    public void RealToneOnABinReadsItsPowerThere()
    {
        using var spectrum = new Spectrum(64, DsplWindowType.Uniform);
        spectrum.SetUnit(PowerUnit.PowerUnitInLinear);
        var result = Apply(spectrum, Cosine(8));
        Assert.Equal(64, spectrum.GetSize());
        // A 64-point real input gives 64/2 + 1 = 33 one-sided bins, and a unit cosine's mean power
        // of 0.5 lands entirely in bin 8 with a uniform window.
        Assert.Equal(33, result.Count);
        for (int k = 0; k < result.Count; k++)
            Assert.Equal(k == 8 ? 0.5 : 0.0, result[k], 5);
    }

    [Fact]
    public void EachUnitReportsTheSamePower()
    {
        using var spectrum = new Spectrum(64, DsplWindowType.Uniform, 0f);
        // Before SetUnit the reading is in dBm: 10·log10(0.5) + 30 = 26.99, and in dB the same 0.5
        // reads -3.01.
        Assert.Equal(26.99, Apply(spectrum, Cosine(8))[8], 2);
        spectrum.SetUnit(PowerUnit.PowerUnitIndB);
        Assert.Equal(-3.01, Apply(spectrum, Cosine(8))[8], 2);
    }

    [Fact]
    public void IQToneLandsOnItsBinWithDCInTheMiddle()
    {
        var iq = new IQArray { Count = 64 };
        for (int i = 0; i < 64; i++)
            iq[i] = ((float)Math.Cos(2 * Math.PI * 5 * i / 64), (float)Math.Sin(2 * Math.PI * 5 * i / 64));
        using var spectrum = new Spectrum(64, DsplWindowType.Uniform);
        var result = new FloatArray();
        spectrum.Apply(result, iq);
        // Complex input keeps all 64 bins with DC at index 32, so a tone at +5 bins appears at 37;
        // its power of 1 reads 30 dBm by default and 1.0 in linear.
        Assert.Equal(64, result.Count);
        Assert.Equal(30.0, result[37], 3);
        spectrum.SetUnit(PowerUnit.PowerUnitInLinear);
        spectrum.Apply(result, iq);
        Assert.Equal(1.0, result[37], 5);
        Assert.Equal(0.0, result[32], 5);
    }

    [Fact]
    public void HannLeaksLessFarFromAToneBetweenBinsThanUniform()
    {
        using var uniform = new Spectrum(64, DsplWindowType.Uniform);
        using var hann = new Spectrum(64, DsplWindowType.Hann);
        // At bin 20, about 11.5 bins from the tone, the Hann reading must be more than 20 dB below
        // the uniform one.
        Assert.True(Apply(hann, Cosine(8.5))[20] < Apply(uniform, Cosine(8.5))[20] - 20);
    }

    private class FreeingSpectrum : Spectrum
    {
        public FreeingSpectrum() : base(64, DsplWindowType.Uniform) { }

        public void FreeBuffers() => Dispose(false);
    }

    [Fact]
    public void FreeingTheBuffersKeepsItUsableAndDisposingTwiceIsHarmless()
    {
        var spectrum = new FreeingSpectrum();
        Apply(spectrum, Cosine(8));
        // After the buffers are freed, the next Apply must still give 26.99, so freeing must leave
        // the object usable.
        spectrum.FreeBuffers();
        Assert.Equal(26.99, Apply(spectrum, Cosine(8))[8], 2);
        spectrum.Dispose();
        spectrum.Dispose();
    }
}
