/*
 * Declares the named choices for EMC filters, detectors, power units, span modes and windows, with
 * explicit numbers fixing several members' integer values.
 */
namespace Zalrotor.RF.Lancer.GPMeasDSP
{
    using Zalrotor.RF.Lancer.DSPLExceptionW;

    public enum EMCFilterType
    {
        None,
        CISPR,
        CISPR_EN55012,
        CISPR_EN55025,
        NonCISPR,
        MilGov,
        DEFSTAN,
        FCC,
        DefStan_DRE01,
        DefStan_DRE03,
    }

    public enum DetectorType
    {
        Average,
        Max,
        Min,
        MaxMin,
        RMS,
        Sample,
        CISPRQPk,
        /// <summary>
        /// CISPRQPk is implicitly 6, CISPRPk and CISPRAvg are numbered out of order, and 10 is
        /// unused.
        /// </summary>
        CISPRPk = 8,
        CISPRAvg = 7,
        AverageDB = 9,
        CISPR_DBAve = 11,
    }

    public enum PowerUnit
    {
        PowerUnitIndB,
        PowerUnitIndBm,
        PowerUnitInLinear,
    }

    public enum SpanSelectMode
    {
        SPAN,
        TDBW,
    }

    public enum WindowType
    {
        Rectangle,
        BlackmanHarris,
        /// <summary>
        /// Rectangle is 0 and BlackmanHarris is 1, and the explicit values cover 2 through 16 once
        /// each.
        /// </summary>
        Gaussian = 4,
        Hann = 3,
        Hamming = 8,
        Kaiser = 7,
        Blackman = 9,
        Barlett = 10,
        Flattop = 2,
        Triangular = 11,
        Tukey = 12,
        Chebyshev = 13,
        UserDefined = 14,
        None = 16,
        CISPR = 5,
        Mil6dB = 6,
        CISPR3dB = 15,
    }
}
