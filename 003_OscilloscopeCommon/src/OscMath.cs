/*
 * Measures sampled waveforms over a window of countPointPeriod samples ending at pointIndex. It
 * offers RMS computed directly or as a running integer sum of squares, a single-harmonic DFT from
 * a caller-supplied coefficient table, per-harmonic magnitudes and wrapped phase differences.
 * Windows that would start before index 0 give NaN or zeros.
 */
using OxyPlot;
using System;
using static System.Math;
using System.Numerics;

namespace Oscilloscope.Common
{
    public static class OscMath
    {
        public const int DefaultHarmonicCount = 20;
        public const double TimeUnitMultiplier = 0.001;

        public static readonly double VALUE_SQRT2 = Math.Sqrt(2);

        /// <summary>
        /// Assumes even spacing from x = 0 and uses points[1].X as the step, so two points are
        /// needed; e.g. step 0.5 and x = 1.3 give Round(2.6) = 3.
        /// </summary>
        public static int GetClosestPointIndex(DataPoint[] points, double x)
        {
            if (double.IsNaN(x))
            {
                return -1;
            }
            return (int)Math.Round(x / points[1].X);
        }

        public static ulong CalcXyCursorSumSquares(DataPoint[] points, int pointIndex, int countPointPeriod,
            ulong sum)
        {
            // Scaling by 1000 and rounding keeps the running sum in exact integers; e.g. Y =
            // -0.0123 becomes 12, squared 144.
            ulong cLast = (ulong)Math.Abs(Math.Round(points[pointIndex].Y * 1000));

            cLast *= cLast;
            // Before the window fills, only the new square is added; afterwards the outgoing
            // square is removed.
            if (pointIndex < countPointPeriod) return sum + cLast;
            ulong cFirst = (ulong)Math.Abs(Math.Round(points[pointIndex - countPointPeriod].Y * 1000));
            cFirst *= cFirst;
            return sum - cFirst + cLast;
        }

        public static double CalcXyCursorRms(DataPoint[] points, int pointIndex, int countPointPeriod)
        {
            // The increment makes the window end at pointIndex: with count 4, pointIndex 3 sums k
            // = 0..3, while pointIndex 2 gives NaN.
            pointIndex++;
            if (pointIndex < countPointPeriod) return double.NaN;
            var sum = 0.0;
            for (var k = pointIndex - countPointPeriod; k < pointIndex; k++) {
                var y = points[k].Y;
                sum += y * y;
            }

            return Math.Sqrt(sum / countPointPeriod);
        }

        public static Complex FourierCalculation(DataPoint[] points, int pointIndex, int countPointPeriod,
            int harmonicNumber, double[,,] coefficientDFT)
        {
            if (pointIndex < countPointPeriod - 1)
            {
                return new Complex(double.NaN, double.NaN);
            }

            double a = 0;
            double b = 0;

            var sampleIndex = 0;
            // sampleIndex walks the coefficient table from 0 in step with j across the window.
            for (var j = pointIndex - countPointPeriod + 1; j <= pointIndex; j++)
            {
                a += points[j].Y * coefficientDFT[harmonicNumber, sampleIndex, 0];
                b -= points[j].Y * coefficientDFT[harmonicNumber, sampleIndex, 1];
                sampleIndex++;
            }

            return new Complex(a * VALUE_SQRT2 / countPointPeriod, b * VALUE_SQRT2 / countPointPeriod);
        }

        public static double ComplexToValue(Complex c)
        {
            return c.Magnitude;
        }

        public static double ComplexToInstantaneous(Complex c)
        {
            return c.Imaginary;
        }

        public static double[] CalcFreqPoints(DataPoint[] inputSignalPoints, int pointIndex,
            int countPointPeriod, double[,,] coefficientDFT, int harmonicCount)
        {
            // Slot 0 is harmonic 0, and all entries stay zero until the window is full.
            var result = new double[harmonicCount + 1];
            if (pointIndex < countPointPeriod - 1)
            {
                return result;
            }

            for (var harmonicNumber = 0; harmonicNumber <= harmonicCount; harmonicNumber++)
            {
                result[harmonicNumber] = ComplexToValue(FourierCalculation(inputSignalPoints,
                    pointIndex, countPointPeriod, harmonicNumber, coefficientDFT));
            }

            return result;
        }

        public static double CalcVectorAngle(Complex v1, Complex v2, bool absolute = false)
        {
            var d = v1.Phase - v2.Phase;
            // Wraps the difference into [-π, π]; e.g. phases 3 and -3 give 6, wrapped to about
            // -0.28.
            if (d > PI) d -= PI * 2;
            else if (d < -PI) d += PI * 2;
            if (absolute) d = Math.Abs(d);
            return d;
        }
    }
}
