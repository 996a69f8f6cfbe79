// Plain stand-ins for the native DSPL signal-path objects, which can't be had: the IQ file reader
// opens its file (and throws DSPLException when it can't) and closes it on destruction; the
// digital zoom keeps its arguments; the digital source does no resampling, for any size or span,
// and hands its input samples through unchanged (its flag is not used); the zero-span maximum RBW
// is half the smaller sample frequency; the phase resampler's filter is 16 taps long, so it needs
// 15 samples before its first output; InstantVectorMeas and DigitalIQDownconverter hold nothing.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Zalrotor.RF.Lancer.DSPLExceptionW;

namespace DSPL
{
	public struct IQTReader { public IntPtr file; }

	public struct DigitalZoom { public float centerFreq; public float span; public float sampleFreq; }

	public struct DigitalSource { public int reqSize; public double span; }

	public struct SWZeroSpan { }

	public struct PhaseResampler { public int filterLength; }

	public struct InstantVectorMeas { }

	public struct DigitalIQDownconverter { }

	public static unsafe partial class NativeMethods
	{
		public static IQTReader* IQTReaderConstruct(IQTReader* p, sbyte* fileName)
		{
			try
			{
				p->file = GCHandle.ToIntPtr(GCHandle.Alloc(File.OpenRead(new string(fileName))));
			}
			catch (IOException e)
			{
				throw new DSPLException(e.Message, DSPLErrorCode.ErrorInputParameters);
			}
			return p;
		}

		public static void IQTReaderDestruct(IQTReader* p)
		{
			GCHandle file = GCHandle.FromIntPtr(p->file);
			((FileStream)file.Target).Dispose();
			file.Free();
		}

		public static DigitalZoom* DigitalZoomConstruct(DigitalZoom* p, float centerFreq, float span, float sampleFreq)
		{
			*p = new DigitalZoom { centerFreq = centerFreq, span = span, sampleFreq = sampleFreq };
			return p;
		}

		public static DigitalSource* DigitalSourceConstruct(DigitalSource* p, int reqSize, double span)
		{
			*p = new DigitalSource { reqSize = reqSize, span = span };
			return p;
		}

		/// <summary>Returns the number of samples written to the output.</summary>
		public static int DigitalSourceApply(DigitalSource* p, VecCplx32* input, VecCplx32* output, bool flag)
		{
			NativeMethods.VectorResize((VecBase*)output, input->count);
			Buffer.MemoryCopy(input->data, output->data, (long)input->count * sizeof(Cplx32), (long)input->count * sizeof(Cplx32));
			return output->count;
		}

		public static double SWZeroSpanGetMaxRBW(double sampleFreq, double maxSampleFreq) => Math.Min(sampleFreq, maxSampleFreq) / 2.0;

		public static double SWZeroSpanGetMaxRBW(double maxSampleFreq) => SWZeroSpanGetMaxRBW(maxSampleFreq, maxSampleFreq);

		public static PhaseResampler* PhaseResamplerConstruct(PhaseResampler* p)
		{
			p->filterLength = 16;
			return p;
		}

		public static int PhaseResamplerGetPreCharge(PhaseResampler* p) => p->filterLength - 1;
	}
}
