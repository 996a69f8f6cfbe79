// Stand-in for the native DSPL power spectrum (Spectrum, WindowType, PowerUnit, AllocBase32FFT,
// ApplyBase32PowerSpec), which can't be had. MathNet.Numerics does the FFT and the window shapes.
// Uniform is rectangular; Hann, Hamming, Flattop, FourTermBlackman (4-term Blackman-Harris),
// Gaussian (winPara its sigma, relative to half the width, when it is not 0; else 0.4) and Riesz
// are the published windows. The names whose shape is not defined here take the nearest of those:
// Hann80 -> Hann; Max38db, Max48db -> Hamming; HarrisNew4_6db, Max56db, Max66db -> 4-term
// Blackman-Harris; SymSinc98, Zalrotor -> Flattop. The default window is Hann.
// The window is normalised by its coherent gain, so a tone on a bin reads its power there: real
// input gives size/2+1 one-sided bins from DC, I/Q input size bins with DC at index size/2.
using System;
using System.Linq;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace DSPL
{
	public enum WindowType : uint
	{
		Flattop,
		FourTermBlackman,
		Gaussian,
		Hamming,
		Hann,
		Hann80,
		HarrisNew4_6db,
		Max38db,
		Max48db,
		Max56db,
		Max66db,
		Riesz,
		SymSinc98,
		Zalrotor,
		Uniform
	}

	public enum PowerUnit
	{
		PowerUnitIndB,
		PowerUnitIndBm,
		PowerUnitInLinear,
	}

	public struct Spectrum
	{
		public int size;
		public PowerUnit unit;
		public WindowType window;
		public float winPara;
	}

	public static unsafe partial class Module1
	{
		public static Spectrum* AllocBase32FFT(Spectrum* p, int size)
		{
			return AllocBase32FFT(p, size, WindowType.Hann, 0.0F);
		}

		public static Spectrum* AllocBase32FFT(Spectrum* p, int size, WindowType window, float winPara)
		{
			*p = new Spectrum { size = size, unit = PowerUnit.PowerUnitIndBm, window = window, winPara = winPara };
			return p;
		}

		public static void ApplyBase32PowerSpec(Spectrum* p, VecReal32* output, VecReal32* input)
		{
			Complex32[] samples = new Complex32[p->size];
			for (int k = 0; k < Math.Min(input->count, p->size); k++)
				samples[k] = new Complex32(input->data[k], 0.0F);
			double[] power = PowerSpectrum(p, samples);
			int n = p->size / 2 + 1;
			NativeMethods.VectorResize((VecBase*)output, n);
			// Both halves of a real signal's spectrum fold onto the positive bins, except DC and
			// the bin at half the sample rate.
			for (int k = 0; k < n; k++)
				output->data[k] = InUnit(p->unit, k == 0 || 2 * k == p->size ? power[k] : 2.0 * power[k]);
		}

		public static void ApplyBase32PowerSpec(Spectrum* p, VecReal32* output, VecCplx32* input)
		{
			Complex32[] samples = new Complex32[p->size];
			for (int k = 0; k < Math.Min(input->count, p->size); k++)
				samples[k] = new Complex32(input->data[k].re, input->data[k].im);
			double[] power = PowerSpectrum(p, samples);
			int n = p->size;
			NativeMethods.VectorResize((VecBase*)output, n);
			for (int k = 0; k < n; k++)
				output->data[k] = InUnit(p->unit, power[(k + n - n / 2) % n]);
		}

		/// <summary>|X[k] / size|^2 of the windowed record, in watts.</summary>
		private static double[] PowerSpectrum(Spectrum* p, Complex32[] samples)
		{
			double[] window = Window(p->window, p->winPara, samples.Length);
			double gain = window.Average();
			for (int k = 0; k < samples.Length; k++)
				samples[k] *= (float)(window[k] / gain);
			Fourier.Forward(samples, FourierOptions.NoScaling);
			return samples.Select(x => (double)x.MagnitudeSquared / ((double)samples.Length * samples.Length)).ToArray();
		}

		private static float InUnit(PowerUnit unit, double watts)
		{
			switch (unit)
			{
				case PowerUnit.PowerUnitInLinear: return (float)watts;
				case PowerUnit.PowerUnitIndB: return (float)(10.0 * Math.Log10(watts));
				default: return (float)Watt2dBm(watts);
			}
		}

		private static double[] Window(WindowType type, float winPara, int n)
		{
			switch (type)
			{
				case WindowType.Uniform: return MathNet.Numerics.Window.Dirichlet(n);
				case WindowType.Hann:
				case WindowType.Hann80: return MathNet.Numerics.Window.Hann(n);
				case WindowType.Hamming:
				case WindowType.Max38db:
				case WindowType.Max48db: return MathNet.Numerics.Window.Hamming(n);
				case WindowType.FourTermBlackman:
				case WindowType.HarrisNew4_6db:
				case WindowType.Max56db:
				case WindowType.Max66db: return MathNet.Numerics.Window.BlackmanHarris(n);
				case WindowType.Gaussian: return MathNet.Numerics.Window.Gauss(n, winPara != 0.0F ? winPara : 0.4);
				case WindowType.Riesz: return Enumerable.Range(0, n).Select(i => 1.0 - Math.Pow((i - (n - 1) / 2.0) / (n / 2.0), 2)).ToArray();
				default: return MathNet.Numerics.Window.FlatTop(n);
			}
		}
	}
}
