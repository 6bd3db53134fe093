/*
 * Checks OscMath on a sampled signal with known harmonics: nearest-index lookup, one-period
 * Fourier phasors, harmonic spectra, angle folding and the sliding sums behind the cursor RMS.
 * Each result needs a whole period of samples up to the given index; before that, Fourier gives
 * NaN and the spectrum gives zeros.
 */
using System;
using System.Linq;
using System.Numerics;
using Oscilloscope.Common;
using OxyPlot;
using Xunit;
using static Tests.Signals;

namespace Tests
{
    public class OscMathTests
    {
        /// <summary>
        /// One period and a bit of 2·sin(ωt + 40°) + 0.5·sin(2ωt).
        /// </summary>
        private static readonly DataPoint[] Points = Enumerable.Range(0, N + 4)
            .Select(i => new DataPoint(i * 0.625, 2 * Math.Sin(2 * Math.PI * i / N + Rad(40)) + 0.5 * Math.Sin(4 * Math.PI * i / N)))
            .ToArray();

        [Fact]
        public void ClosestPointIndexRoundsToTheStep()
        {
            // 1.3 / 0.625 = 2.08, which rounds to index 2.
            Assert.Equal(2, OscMath.GetClosestPointIndex(Points, 1.3));
            Assert.Equal(-1, OscMath.GetClosestPointIndex(Points, double.NaN));
        }

        [Fact]
        public void FourierOfOnePeriodGivesRmsMagnitudeAndThePhaseAtTheLastSample()
        {
            // By sample N−1 the fundamental has turned 360·(N−1)/N degrees past 40°, which is the
            // same angle as 40 − 360/N. The magnitude is the RMS, 2/√2.
            AssertPhasor(2 / Math.Sqrt(2), 40 - 360.0 / N, OscMath.FourierCalculation(Points, N - 1, N, 1, CoefficientDFT));
            Assert.Equal(0.5 / Math.Sqrt(2), OscMath.FourierCalculation(Points, N + 3, N, 2, CoefficientDFT).Magnitude, 9);
            Assert.True(double.IsNaN(OscMath.FourierCalculation(Points, N - 2, N, 1, CoefficientDFT).Real));
        }

        [Fact]
        public void ComplexToValueAndToInstantaneous()
        {
            Assert.Equal(5, OscMath.ComplexToValue(new Complex(3, 4)));
            // Instantaneous gives 4, the imaginary part, rather than the real part or the
            // magnitude.
            Assert.Equal(4, OscMath.ComplexToInstantaneous(new Complex(3, 4)));
        }

        [Fact]
        public void FreqPointsHoldEachHarmonicOnceAPeriodIsThere()
        {
            var harmonics = OscMath.CalcFreqPoints(Points, N, N, CoefficientDFT, 3);

            Assert.Equal(new[] { 0, Math.Round(Math.Sqrt(2), 9), Math.Round(Math.Sqrt(0.125), 9), 0 }, harmonics.Select(h => Math.Round(h, 9)));
            Assert.Equal(new double[4], OscMath.CalcFreqPoints(Points, N - 2, N, CoefficientDFT, 3));
        }

        [Fact]
        public void VectorAngleIsFoldedIntoHalfATurn()
        {
            var v1 = Complex.FromPolarCoordinates(1, Rad(170));
            var v2 = Complex.FromPolarCoordinates(1, Rad(-170));

            // 170° − (−170°) = 340°, which folds to −20°; with the flag set the sign is reversed.
            Assert.Equal(-20, Deg(OscMath.CalcVectorAngle(v1, v2)), 9);
            Assert.Equal(20, Deg(OscMath.CalcVectorAngle(v1, v2, true)), 9);
        }

        [Fact]
        public void CursorSumSquaresSlidesOverThePeriodAndRmsNeedsAFullOne()
        {
            var points = new[] { new DataPoint(0, 0.001), new DataPoint(1, -0.002), new DataPoint(2, 0.003) };
            ulong sum = 0;
            // Squares are counted in whole millionths, so 0.001 adds 1 and −0.002 adds 4. At index
            // 2 the sum adds 9 and drops the 1 from one period back, giving 13.
            sum = OscMath.CalcXyCursorSumSquares(points, 0, 2, sum);
            sum = OscMath.CalcXyCursorSumSquares(points, 1, 2, sum);
            Assert.Equal(5UL, sum);
            Assert.Equal(13UL, OscMath.CalcXyCursorSumSquares(points, 2, 2, sum));

            var square = Enumerable.Range(0, 6).Select(i => new DataPoint(i, i % 2 == 0 ? 2 : -2)).ToArray();
            // At index 2 a period of 4 samples does not fit yet, so the RMS is NaN. At index 5
            // every square is 4, so the RMS is 2.
            Assert.True(double.IsNaN(OscMath.CalcXyCursorRms(square, 2, 4)));
            Assert.Equal(2, OscMath.CalcXyCursorRms(square, 5, 4), 9);
        }
    }
}
