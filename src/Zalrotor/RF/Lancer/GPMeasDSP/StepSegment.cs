/*
 * A plain data holder of public fields describing one segment; it has no behavior.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    public class StepSegment
    {
        public double center;
        public double span;
        public int samples;
        public int points;
        public int offset;
        public double segmentCenterF;
        public double segmentSpan;
    }
}
