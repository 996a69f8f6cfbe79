/*
 * Drives Spline and CubicHermiteInterpolation through their double and float overloads: table to
 * table, and a single point with an out value. AssertLine checks that both reproduce a straight
 * line with status 0. The spline is also checked on a cube, and Hermite on flat-then-rising data.
 * Bad tables must return a nonzero status with every output 0.
 */
using System;
using Xunit;
using Zalrotor.RF.RSA.DSPLWrapper;
using Zalrotor.RF.RSA.Shared;

public class InterpolationTests
{
    private static DoubleArray Doubles(params double[] values)
    {
        var array = new DoubleArray { Count = values.Length };
        for (int i = 0; i < values.Length; i++)
            array[i] = values[i];
        return array;
    }

    private static FloatArray Floats(params float[] values)
    {
        var array = new FloatArray { Count = values.Length };
        for (int i = 0; i < values.Length; i++)
            array[i] = values[i];
        return array;
    }

    /// <summary>
    /// Takes the double and float overloads as method groups, so one table checks each
    /// interpolator. The points lie on y = 2x + 1 with an uneven gap from 1 to 3, so 0.5, 2 and
    /// 3.75 must give 2, 5 and 8.5.
    /// </summary>
    private static void AssertLine(Func<DoubleArray, DoubleArray, DoubleArray, DoubleArray, int> doubles,
        Func<FloatArray, FloatArray, FloatArray, FloatArray, int> floats)
    {
        var outY = new DoubleArray();
        Assert.Equal(0, doubles(Doubles(0, 1, 3, 4), Doubles(1, 3, 7, 9), Doubles(0.5, 2, 3.75), outY));
        // Only the third value is rounded, to 9 places, so a tiny floating-point error there still
        // matches 8.5.
        Assert.Equal(new[] { 2.0, 5.0, 8.5 }, new[] { outY[0], outY[1], Math.Round(outY[2], 9) });
        var outYf = new FloatArray();
        Assert.Equal(0, floats(Floats(0, 1, 3, 4), Floats(1, 3, 7, 9), Floats(0.5f, 2, 3.75f), outYf));
        Assert.Equal(new[] { 2f, 5f, 8.5f }, new[] { outYf[0], outYf[1], outYf[2] });
    }

    [Fact]
    public void SplineFollowsALineAndGivesTheNaturalSplineOfACube()
    {
        using var spline = new Spline();
        AssertLine(spline.Interpolate, spline.Interpolate);

        var x = Doubles(0, 1, 2, 3, 4);
        var cube = Doubles(0, 1, 8, 27, 64);
        var outY = new DoubleArray();
        spline.Interpolate(x, cube, Doubles(2.5), outY);
        // The natural spline gives 15.33 rather than 2.5^3 = 15.625. Zero curvature at x = 0 and x
        // = 4 gives second derivatives of 36/3.5 ≈ 10.29 at x = 2 and 24.43 at x = 3. The midpoint
        // value is then (8 + 27) / 2 - (10.29 + 24.43) / 16 ≈ 15.33.
        Assert.Equal(15.33, outY[0], 2);
        spline.Interpolate(x, cube, 2.5, out double single);
        // The single-point overload must match the table overload exactly.
        Assert.Equal(outY[0], single);
        spline.Interpolate(Floats(0, 1, 2, 3, 4), Floats(0, 1, 8, 27, 64), 2.5f, out float singleFloat);
        Assert.Equal(15.33f, singleFloat, 2);
    }

    [Fact]
    public void CubicHermiteFollowsALineAndNeverOvershootsMonotoneData()
    {
        using var hermite = new CubicHermiteInterpolation();
        AssertLine(hermite.Interpolate, hermite.Interpolate);

        var outY = new DoubleArray();
        // The secants around x = 1 and x = 2 are 1 and 0. Monotone interpolation gives both points
        // a zero slope, so the cubic between them stays flat at 1, while a spline would bulge.
        hermite.Interpolate(Doubles(0, 1, 2, 3), Doubles(0, 1, 1, 2), Doubles(1.1, 1.5, 1.9), outY);
        Assert.Equal(new[] { 1.0, 1.0, 1.0 }, new[] { outY[0], outY[1], outY[2] });
    }

    [Fact]
    public void TooShortOrMismatchedTablesReturnTheirStatusAndZeros()
    {
        using var spline = new Spline();
        using var hermite = new CubicHermiteInterpolation();
        foreach (Func<DoubleArray, DoubleArray, DoubleArray, DoubleArray, int> interpolate in
            new Func<DoubleArray, DoubleArray, DoubleArray, DoubleArray, int>[] { spline.Interpolate, hermite.Interpolate })
        {
            var outY = new DoubleArray();
            // One-point tables are too short to interpolate. outY is still sized to the two
            // requested points, and both are 0.
            Assert.Equal(31001, interpolate(Doubles(1), Doubles(2), Doubles(0.5, 1), outY));
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { outY[0], outY[1] });
            // Three x values against two y values give a different status. outY is resized from 2
            // to the one requested point, which holds 0.
            Assert.Equal(10003, interpolate(Doubles(0, 1, 2), Doubles(0, 1), Doubles(0.5), outY));
            Assert.Equal(1, outY.Count);
            Assert.Equal(0.0, outY[0]);
        }
        var outYf = new FloatArray();
        Assert.Equal(10003, hermite.Interpolate(Floats(0, 1, 2), Floats(0, 1), Floats(0.5f), outYf));
        // The single-point overload returns the status too and sets its out value to 0.
        Assert.Equal(31001, spline.Interpolate(Doubles(1), Doubles(2), 0.5, out double single));
        Assert.Equal(0.0, single);
        Assert.Equal(10003, spline.Interpolate(Floats(0, 1, 2), Floats(0, 1), 0.5f, out float singleFloat));
        Assert.Equal(0f, singleFloat);
    }
}
