/*
 * Tests stateful signal formulas. Each one is fed Count samples in order, one Calculate call per
 * sample. The inputs come either from sampled Sine channels through At, or from a lambda that
 * builds phasors and settings for sample i. Settings are passed as phasors whose magnitude is the
 * value, at 0°. Because a formula keeps its samples, every Run gets a new instance. Checks start
 * only after the warm-up that the expected zeros or NaN mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oscilloscope.Data;
using Oscilloscope.Data.CalculatedSignals;
using Oscilloscope.Data.CalculatedSignals.Angle;
using Oscilloscope.Data.CalculatedSignals.Common;
using Oscilloscope.Data.CalculatedSignals.Current;
using Oscilloscope.Data.CalculatedSignals.Frequency;
using Oscilloscope.Data.CalculatedSignals.Power;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using OxyPlot;
using Xunit;
using static Oscilloscope.Data.ChartData;
using static Tests.Signals;

namespace Tests
{
    /// <summary>
    /// Formulas that keep samples between calls, fed sample by sample as the program feeds them.
    /// </summary>
    public class SampledFormulaTests
    {
        /// <summary>
        /// 128 samples are four periods of 32. Every formula is built with Count + 1 as its point
        /// count, so it is never filled to capacity.
        /// </summary>
        private const int Count = 4 * N;

        /// <summary>
        /// Runs the formula over every sample of the channels and returns its results.
        /// </summary>
        private static DataPointComplex[] Run(CalculatedSignalFormula formula,
            Dictionary<string, ChartData> channels, Dictionary<string, DataPointComplex> settings = null)
        {
            // For each sample, At copies the settings and then adds each channel's complex value
            // at index i.
            return Run(formula, i => At(i, channels, settings));
        }

        /// <summary>
        /// Runs the formula over samples built by input(i), one call each.
        /// </summary>
        private static DataPointComplex[] Run(CalculatedSignalFormula formula,
            Func<int, Dictionary<string, DataPointComplex>> input)
        {
            // ToArray forces the lazy Select to call Calculate for i = 0 to Count - 1 in order.
            // This matters because the formulas keep state, and some input lambdas advance a
            // captured phase on each call.
            return Enumerable.Range(0, Count).Select(i => formula.Calculate(input(i))).ToArray();
        }

        private static Dictionary<string, DataPointComplex> Settings(params (string Key, double Value)[] settings)
        {
            return settings.ToDictionary(s => s.Key, s => Setting(s.Value));
        }

        /// <summary>
        /// The real value y goes into the point and the magnitude into A1 at 0°, so one input can
        /// carry both.
        /// </summary>
        private static DataPointComplex Sample(double y, double magnitude = 0)
        {
            return new DataPointComplex(new DataPoint(0, y), Phasor(magnitude, 0).A1);
        }

        [Fact]
        public void CalculatedPhaseBCurrentIsMinusTheSumOfPhasesAAndC()
        {
            var ib = Sine(10, -120);
            var channels = new Dictionary<string, ChartData> { ["Ia"] = Sine(10, 0), ["Ic"] = Sine(10, 120) };

            // With Ia at 0° and Ic at 120°, the balanced Ib at -120° equals -(Ia + Ic) at every
            // sample.
            var results = Run(new CalculatedPhaseBCurrentFormula(N, Count + 1, CoefficientDFT), channels);

            // Before a full period has arrived, the result has no phasor yet, and its real part is
            // NaN.
            Assert.True(double.IsNaN(results[N - 2].A1.Real));
            for (int i = N; i < Count; i++)
            {
                Assert.Equal(ib.Points[i].Y, results[i].Point.Y, 9);
                // The expected phasor is the Ib channel's own DFT value at the same index.
                AssertPhasor(ib.ComplexValues[i].A1.Magnitude, Deg(ib.ComplexValues[i].A1.Phase), results[i].A1);
            }
        }

        [Fact]
        public void DifferentialCurrent()
        {
            var channels = new Dictionary<string, ChartData> { ["2.Ix1"] = Sine(10, 40), ["2.Ix2"] = Sine(4, 40) };

            var last = Run(new DifferentialCurrentFormula(N, Count + 1, CoefficientDFT, "2"), channels).Last();

            // Both inputs are in phase, so the difference has amplitude 10 - 4 = 6 and RMS
            // magnitude 6/√2.
            AssertPhasor(6 / Math.Sqrt(2), Deg(channels["2.Ix1"].ComplexValues[Count - 1].A1.Phase), last.A1);
        }

        [Fact]
        public void LineVoltageIsTheDifferenceOfItsPhasesAndTakesItsTypeFromTheInputs()
        {
            var channels = new Dictionary<string, ChartData> { ["Ua"] = Sine(100, 0), ["Ub"] = Sine(100, -120), ["Uc"] = Sine(100, 120) };
            double phaseA = Deg(channels["Ua"].ComplexValues[Count - 1].A1.Phase);

            var uab = Run(new LineVoltageFormula(N, Count + 1, CoefficientDFT), channels).Last();
            // LineVoltageName = 2 selects Ubc; with no setting the formula gives Uab.
            var ubc = Run(new LineVoltageFormula(N, Count + 1, CoefficientDFT), channels, Settings((ValueName.LineVoltageName, 2))).Last();

            Assert.Equal(channels["Ua"].Points[Count - 1].Y - channels["Ub"].Points[Count - 1].Y, uab.Point.Y, 9);
            // Ua - Ub has √3 times the phase amplitude, so its RMS is 100·√3/√2 = 100·√1.5 ≈
            // 122.47. Uab leads Ua by 30°, and Ubc lies 120° behind Uab.
            AssertPhasor(100 * Math.Sqrt(1.5), phaseA + 30, uab.A1);
            AssertPhasor(100 * Math.Sqrt(1.5), phaseA - 90, ubc.A1);
        }

        [Fact]
        public void ThreeZeroSequenceVoltageIsTheSumOfThePhases()
        {
            var channels = new Dictionary<string, ChartData> { ["Ua"] = Sine(30, 0), ["Ub"] = Sine(20, 0), ["Uc"] = Sine(10, 0) };

            var last = Run(new ThreeZeroSequenceVoltageFormula(N, Count + 1, CoefficientDFT), channels).Last();

            // All three phases are in phase, so their sum has amplitude 30 + 20 + 10 = 60 and RMS
            // 60/√2.
            AssertPhasor(60 / Math.Sqrt(2), Deg(channels["Ua"].ComplexValues[Count - 1].A1.Phase), last.A1);
        }

        [Fact]
        public void PhasePdrTurnsPhaseACurrentAgainstTheLineVoltageBc()
        {
            var channels = new Dictionary<string, ChartData>
            {
                ["1.Ua"] = Sine(100, 0), ["1.Ub"] = Sine(100, -120), ["1.Uc"] = Sine(100, 120),
                ["2.Ua"] = Sine(100, 0), ["2.Ub"] = Sine(100, -120), ["2.Uc"] = Sine(100, 120),
                ["Ia"] = Sine(10, -30), ["Ib"] = Sine(10, -150), ["Ic"] = Sine(10, 90)
            };
            // Selects phase A in section 1, with kp and dFi both zero so no correction is added.
            var settings = Settings(("PhasePowerPDR", 1), ("SectionNumber", 1), ("kp", 0), ("dFi", 0));

            var last = Run(new PDR_PhaseFormula(N, Count + 1, CoefficientDFT), channels, settings).Last();

            AssertPhasor(10 / Math.Sqrt(2), -30, last.A1);
        }

        [Fact]
        public void FrequencyOfASection()
        {
            // The section name "1" makes the formula read the input "1.X".
            var results = Run(new FrequencyValueFormula("1", Count + 1, N, F), new Dictionary<string, ChartData> { ["1.X"] = Sine(1, 0) });

            // From sample N + 1 onwards, the measured frequency equals F to six digits.
            Assert.All(results.Skip(N + 1), r => Assert.Equal(F, r.Point.Y, 6));

            // With no point count given, a phasor turning at 51 Hz is measured after the first period.
            double phase = 0;
            // Each sample turns the phase by 2π·51/1600 rad; at 1600 samples a second that is 51
            // Hz.
            var byDefault = Run(new FrequencyValueFormula("1"), i => new Dictionary<string, DataPointComplex>
                { ["1.X"] = Phasor(1, Deg(phase += 2 * Math.PI * 51 / (N * F))) });
            Assert.Equal(51, byDefault.Last().Point.Y, 6);
        }

        [Fact]
        public void FrequencyDerivative()
        {
            // The frequency rises by 0.01 Hz a sample, 16 Hz/s at 1600 samples a second.
            double phase = 0;
            Func<int, Dictionary<string, DataPointComplex>> rising = i =>
            {
                phase += 2 * Math.PI * (F + 0.01 * i) / (N * F);
                return new Dictionary<string, DataPointComplex> { ["1.X"] = Phasor(1, Deg(phase)) };
            };
            var results = Run(new DerivativeFrequencyValueFormula("1", Count + 1, N, F), rising);

            // At sample N the derivative is still 0, because there is no earlier frequency to
            // compare with yet.
            Assert.Equal(0, results[N].Point.Y);
            Assert.All(results.Skip(N + 2), r => Assert.Equal(16, r.Point.Y, 6));
            // With no point count given, the first period still ends.
            phase = 0;
            Assert.Equal(16, Run(new DerivativeFrequencyValueFormula("1"), rising).Last().Point.Y, 6);
        }

        [Fact]
        public void SignalDerivativeOfSamplesAndOfPhase()
        {
            // UseValue = 1 differentiates the point's Y. Y rises 0.5 a sample, so at 1600 samples
            // a second the slope is 0.5·1600 = 800 per second.
            Func<int, Dictionary<string, DataPointComplex>> rising = i => new Dictionary<string, DataPointComplex>
                { ["UseValue"] = Setting(1), ["X"] = Sample(0.5 * i) };
            var ramp = Run(new SignalDerivativeFormula(null, Count + 1, N, F), rising);
            // UseValue = 3 differentiates the phase of the channel's phasor.
            var phase = Run(new SignalDerivativeFormula(null, Count + 1, N, F), new Dictionary<string, ChartData> { ["X"] = Sine(1, 0) },
                Settings(("UseValue", 3)));

            Assert.Equal(0, ramp[N - 1].Point.Y);
            Assert.All(ramp.Skip(N), r => Assert.Equal(800, r.Point.Y, 9));
            // A phasor turning at 50 Hz changes its phase by ω = 314.16 rad/s.
            Assert.All(phase.Skip(N), r => Assert.Equal(2 * Math.PI * F, r.Point.Y, 6));
            // With no point count given, the first period still ends.
            Assert.Equal(800, Run(new SignalDerivativeFormula(), rising).Last().Point.Y, 9);
        }

        [Fact]
        public void SignalAveragingOverTheWindowL()
        {
            // L = 20 ms is 32 samples; the average starts after one period and one window.
            var results = Run(new SignalAveragingFormula(Count + 1, N, F), i => new Dictionary<string, DataPointComplex>
                { ["UseValue"] = Setting(1), ["L"] = Setting(20), ["X"] = Sample(i % 2 == 0 ? 4 : 6) });

            // Sample 2N - 2 = 62 is still 0, and the average holds from sample 63 onwards.
            Assert.Equal(0, results[2 * N - 2].Point.Y);
            Assert.All(results.Skip(2 * N - 1), r => Assert.Equal(5, r.Point.Y, 9));

            // A channel's magnitude, undefined before its first full period, averages to its RMS.
            var magnitude = Run(new SignalAveragingFormula(Count + 1, N, F), new Dictionary<string, ChartData> { ["X"] = Sine(10 * Math.Sqrt(2), 0) },
                Settings(("UseValue", 2), ("L", 10)));

            // Sample N + N/2 - 2 = 46 is still 0, and the average holds from sample 47 onwards.
            Assert.Equal(0, magnitude[N + N / 2 - 2].Point.Y);
            Assert.All(magnitude.Skip(N + N / 2 - 1), r => Assert.Equal(10, r.Point.Y, 9));
        }

        [Fact]
        public void AngleSignalIsTheArctangentOfTheSlopeOverL()
        {
            // L = 1.25 ms is two samples; a magnitude rising 1/1600 a sample has slope 1, 45°.
            var values = Balanced("", "U", 100);
            values["UseValue"] = Setting(2);
            values["AngleSignalsValue"] = Setting(2);
            values["K"] = Setting(1);
            values["L"] = Setting(1.25);
            // Each sample copies the fixed inputs and sets X to a magnitude of i/1600, so the
            // magnitude rises 1/1600 a sample.
            var results = Run(new AngleSignalFormula(Count + 1, N, F), i => new Dictionary<string, DataPointComplex>(values)
                { ["X"] = Sample(0, i / (N * F)) });

            Assert.Equal(0, results[N + 1].Point.Y);
            Assert.All(results.Skip(N + 2), r => Assert.Equal(45, r.Point.Y, 6));
        }

        [Fact]
        public void AnglePositiveSequenceVoltageDerivativeOfASection()
        {
            // U1 rising 0.625 V a sample is 1 kV/s, whose arctangent is 45°.
            var results = Run(new AnglePositiveSequenceVoltageDerivativeFormula("1", false, Count + 1, N, 50),
                i => Balanced("1.", "U", 0.625 * i));

            Assert.Equal(0, results[N - 1].Point.Y);
            Assert.All(results.Skip(N), r => Assert.Equal(45, r.Point.Y, 6));
            // With no point count given, the first period still ends.
            Assert.Equal(45, Run(new AnglePositiveSequenceVoltageDerivativeFormula("1"), i => Balanced("1.", "U", 0.625 * i)).Last().Point.Y, 6);
        }

        [Fact]
        public void AdaptivePdrCurrentThresholdFollowsTheCurrentLBefore()
        {
            // L = 2.5 ms is four samples; the current's magnitude is the sample number.
            var results = Run(new AdaptivPDRCurrentTresholdFormula(Count + 1, N, F), i => new Dictionary<string, DataPointComplex>
            {
                ["I"] = Sample(0, i), ["L"] = Setting(2.5), ["Algorithm"] = Setting(1), ["Itreshold"] = Setting(10), ["k"] = Setting(0.5)
            });

            // Never below the set threshold; after one period, k times the current of sample N - 1
            // until L has passed, then of the sample 4 back.
            Assert.Equal(10, results[5].Point.Y);
            // At sample N + 2 = 34, the current of sample 31 is used, giving 0.5·31 = 15.5.
            Assert.Equal(0.5 * (N - 1), results[N + 2].Point.Y, 9);
            // At sample 127 the current used is four samples back: 0.5·(127 - 4) = 61.5.
            Assert.Equal(0.5 * (Count - 5), results[Count - 1].Point.Y, 9);
        }

        [Fact]
        public void AdaptivePdrMaxSensitivityAngleIsCorrectedByHalfTheCurrentAngle()
        {
            // The voltage stays at 0°. The current is at -10° for the first 2N samples and at -30°
            // after that. The base angle Fims is 70°.
            var results = Run(new AdaptivPDRMaxSensAngleFormula(Count + 1, N, F), i => new Dictionary<string, DataPointComplex>
                { ["U"] = Phasor(100, 0), ["I"] = Phasor(10, i < 2 * N ? -10 : -30), ["L"] = Setting(0), ["Fims"] = Setting(70) });

            // Before the first full period, the output is Fims unchanged.
            Assert.Equal(70, results[N - 1].Point.Y);
            // Half of the -10° current angle corrects 70° to 65°.
            Assert.Equal(65, results[2 * N - 2].Point.Y, 9);
            // Half of -30° is beyond the ±10° limit.
            Assert.Equal(60, results[Count - 1].Point.Y, 9);
        }
    }
}
