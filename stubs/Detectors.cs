// Plain stand-ins for the native DSPL detectors, RBW filter and DPx engine, which can't be had
// and would outgrow every caller here: each object keeps what it is built with and nothing more.
// The DPx stand-in has no acquisition behind it: a new frame holds 0 FFTs, and handing a frame
// back empties it.
namespace DSPL
{
	public struct CISPRDetector { public double timeResolution; }

	public struct EMCDetector
	{
		public double timeResolution;
		public Zalrotor.RF.Lancer.GPMeasDSP.WindowType window;
	}

	public struct RBWFilter { public float maxSpan; public float maxFreq; }

	/// <summary>The first int is the number of FFTs in the frame.</summary>
	public struct DPxFrameBuffer { public int fftPerFrame; }

	public struct DPxProcessing { public DPxFrameBuffer frameBuffer; }

	public static unsafe partial class Module1
	{
		public static CISPRDetector* oh(CISPRDetector* p, double timeResolution)
		{
			p->timeResolution = timeResolution;
			return p;
		}

		public static DPxProcessing* py(DPxProcessing* p)
		{
			*p = new DPxProcessing();
			return p;
		}

		public static void pz(DPxProcessing* p)
		{
			*p = new DPxProcessing();
		}

		public static void qt(DPxProcessing* p)
		{
			p->frameBuffer.fftPerFrame = 0;
		}
	}

	public static unsafe partial class NativeMethods
	{
		public static void CISPRDetectorDestruct(CISPRDetector* p) => *p = new CISPRDetector();

		public static EMCDetector* EMCDetectorConstruct(EMCDetector* p, double timeResolution, Zalrotor.RF.Lancer.GPMeasDSP.WindowType window)
		{
			*p = new EMCDetector { timeResolution = timeResolution, window = window };
			return p;
		}

		public static void EMCDetectorDestruct(EMCDetector* p) => *p = new EMCDetector();

		public static RBWFilter* RBWFilterConstruct(RBWFilter* p, float maxSpan, float maxFreq)
		{
			*p = new RBWFilter { maxSpan = maxSpan, maxFreq = maxFreq };
			return p;
		}

		public static void RBWFilterDestruct(RBWFilter* p) => *p = new RBWFilter();

		public static DPxFrameBuffer* DPxProcessingGetFrameBuffer(DPxProcessing* p) => &p->frameBuffer;
	}
}
