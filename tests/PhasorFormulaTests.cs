/*
 * Checks the phasor formulas against values worked out by hand: sequence components, power,
 * resistance, PDR angles and two-signal comparisons. Balanced, Add, Phasor and Setting build the
 * input dictionary from magnitudes and angles in degrees, and a prefix such as "1." selects a
 * section. Each test builds fresh inputs, but the ResistanceFormula tests call one instance
 * repeatedly and expect different results from identical inputs.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Data.CalculatedSignals;
using Oscilloscope.Data.CalculatedSignals.Angle;
using Oscilloscope.Data.CalculatedSignals.Common;
using Oscilloscope.Data.CalculatedSignals.Current;
using Oscilloscope.Data.CalculatedSignals.Power;
using Oscilloscope.Data.CalculatedSignals.Resistance;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using OxyPlot;
using Xunit;
using static Oscilloscope.Data.ChartData;
using static Tests.Signals;

namespace Tests
{
    /// <summary>
    /// Formulas that take the phasors of one sample and keep no state between samples.
    /// </summary>
    public class PhasorFormulaTests
    {
        private static readonly double Sqrt3 = Math.Sqrt(3);

        /// <summary>
        /// A balanced 100 V set with 10 A currents lagging by 30°, as the power formulas expect.
        /// </summary>
        private static Dictionary<string, DataPointComplex> Load(string prefix = "")
        {
            // Balanced U gives 100 V at 0°, −120° and 120°, and each current lags its voltage by
            // 30°.
            var values = Balanced(prefix, "U", 100).Add(prefix, "I", 10, -30, -150, 90);
            values[prefix + "HarmonicNumber"] = Setting(1);
            return values;
        }

        [Fact]
        public void MissingInputGivesNullAndSetsTheErrorFlag()
        {
            var formula = new PositiveSequenceVoltageFormula("1");

            // A formula built for section "1" reads "1.Ua" and the other prefixed keys, so
            // unprefixed keys count as missing. The next complete call clears the flag again.
            Assert.Null(formula.Calculate(Balanced("", "U", 100)));
            Assert.True(formula.ErorInputValue);

            Assert.NotNull(formula.Calculate(Balanced("1.", "U", 100)));
            Assert.False(formula.ErorInputValue);
        }

        [Fact]
        public void PositiveSequenceVoltageOfABalancedSetIsPhaseA()
        {
            var formula = new PositiveSequenceVoltageFormula("1");

            AssertPhasor(100, 20, formula.Calculate(Balanced("1.", "U", 100, 20)).A1);
            Assert.Equal("U1(В)", formula.FriendlyName);
            Assert.Equal("В", formula.Unit);
        }

        [Fact]
        public void NegativeSequenceVoltageSeesOnlyTheReversedSet()
        {
            var formula = new NegativeSequenceVoltageFormula();

            AssertPhasor(0, 0, formula.Calculate(Balanced("", "U", 100)).A1);
            // Here Ub leads Ua by 120°, a reversed set, so the whole set is negative sequence:
            // 100∠15.
            AssertPhasor(100, 15, formula.Calculate(new Dictionary<string, DataPointComplex>().Add("", "U", 100, 15, 135, -105)).A1);
        }

        [Fact]
        public void ZeroSequenceVoltageOfASectionIsPlacedAtItsPhaseA()
        {
            var values = new Dictionary<string, DataPointComplex>().Add("2.", "U", 30, 10, 10, 10);
            values["2.Ua"] = Phasor(30, 10, 4.5);

            var result = new ZeroSequenceVoltageFormula("2").Calculate(values);

            // Three equal phasors of 30∠10 average to themselves, and the result takes its x, 4.5,
            // from "2.Ua".
            AssertPhasor(30, 10, result.A1);
            Assert.Equal(4.5, result.Point.X);
        }

        [Fact]
        public void SequenceCurrents()
        {
            var reversed = new Dictionary<string, DataPointComplex>().Add("", "I", 5, 30, 150, -90);

            // Ib at 150° leads Ia at 30° by 120°, so the set is reversed: I2 is 5∠30 and I1 is
            // zero.
            AssertPhasor(5, 30, new NegativeSequenceCurrentFormula().Calculate(reversed).A1);
            AssertPhasor(0, 0, new PositiveSequenceCurrentFormula().Calculate(reversed).A1);
            // Conjugated phasors turn the other way, so the reversed set becomes a forward one.
            AssertPhasor(5, -30, new PositiveSequenceCurrentFormula(null, true).Calculate(reversed).A1);
            AssertPhasor(5, 30, new ZeroSequenceCurrentFormula().Calculate(new Dictionary<string, DataPointComplex>().Add("", "I", 5, 30, 30, 30)).A1);
        }

        [Fact]
        public void ActiveAndReactivePowerOfASection()
        {
            var values = Load("1.");

            // Three phases of 100 V × 10 A at 30° give 3000·cos 30° ≈ 2598 for active power and
            // 3000·sin 30° = 1500 for reactive power.
            Assert.Equal(3000 * Math.Cos(Rad(30)), new PowerFormula(false, false, "1").Calculate(values).Point.Y, 6);
            Assert.Equal(1500, new PowerFormula(true, false, "1").Calculate(values).Point.Y, 6);
        }

        [Fact]
        public void PowerTakesTheSecondHarmonicAndTheReactiveSwitchFromItsInputs()
        {
            var values = Load();
            foreach (var key in new[] { "Ua", "Ub", "Uc", "Ia", "Ib", "Ic" })
            {
                values[key] = new DataPointComplex(values[key].Point, values[key].A1, new Complex(key[0] == 'U' ? 10 : 2, 0));
            }

            values["HarmonicNumber"] = Setting(2);
            // HarmonicNumber 2 switches the formula to A2: 3 × 10 V × 2 A in phase = 60.
            Assert.Equal(60, new PowerFormula(false).Calculate(values).Point.Y, 6);

            values["HarmonicNumber"] = Setting(1);
            // RA set to 1 gives reactive power, 1500, even though the formula was built for active
            // power.
            values["RA"] = Setting(1);
            Assert.Equal(1500, new PowerFormula(false).Calculate(values).Point.Y, 6);
        }

        [Fact]
        public void CosinePhiAndFullPower()
        {
            var values = Load("1.");
            var fullPower = new FullPowerFormula("1");

            Assert.Equal(Math.Cos(Rad(30)), new CosinePhiFormula("1").Calculate(values).Point.Y, 9);
            Assert.Equal(3000, fullPower.Calculate(values).Point.Y, 6);
            // Per phase, S = U·conj(I) = 100∠0 × 10∠30, so three phases give 3000∠30. Calculate
            // returns only the magnitude, 3000, as its value.
            AssertPhasor(3000, 30, fullPower.ComplexChartFormula(values).A1);
            Assert.True(fullPower.UseComplexChartFormula);
        }

        [Fact]
        public void PositiveSequencePowerIsVoltageTimesConjugateCurrent()
        {
            // There is no factor of three here: 100∠0 × conj(10∠−30) = 1000∠30.
            AssertPhasor(1000, 30, new PositiveSequencePowerFormula().Calculate(Load()).A1);
        }

        private static Dictionary<string, DataPointComplex> PdrInputs(double otherSectionAngle, double kp, double dFi)
        {
            // Section 1 holds a balanced set at 0°, section 2 holds the same set turned by
            // otherSectionAngle, and the currents lag section 1 by 30°.
            var values = Balanced("1.", "U", 100).Add("2.", "U", 100, otherSectionAngle, otherSectionAngle - 120, otherSectionAngle + 120)
                .Add("", "I", 10, -30, -150, 90);
            values["SectionNumber"] = Setting(1);
            values["kp"] = Setting(kp);
            values["dFi"] = Setting(dFi);
            return values;
        }

        [Fact]
        public void PositiveSequencePdrTurnsTheCurrentAgainstTheSectionsVoltage()
        {
            var formula = new PDR_PositiveSequenceFormula();

            AssertPhasor(10, -30, formula.Calculate(PdrInputs(40, 0, 0)).A1);
            // kp adds the other section's voltage: 100∠0 + 100∠40 points at 20°.
            AssertPhasor(10, -50, formula.Calculate(PdrInputs(40, 1, 0)).A1);
            // dFi turns the other section back by half the angle between them: 100∠0 + 100∠20.
            AssertPhasor(10, -40, formula.Calculate(PdrInputs(40, 1, 1)).A1);
        }

        [Fact]
        public void NegativeSequencePdr()
        {
            var values = new Dictionary<string, DataPointComplex>().Add("1.", "U", 100, 0, 120, -120)
                .Add("2.", "U", 100, 0, 120, -120).Add("", "I", 10, -30, 90, -150);
            values["SectionNumber"] = Setting(1);
            values["kp"] = Setting(0);
            values["dFi"] = Setting(0);

            // Both sections and the currents are reversed sets, so the current measured against
            // the section voltage is again 10∠−30.
            AssertPhasor(10, -30, new PDR_NegativeSequenceFormula().Calculate(values).A1);
        }

        private static Dictionary<string, DataPointComplex> ResistanceInputs(TypeResistance type, double current = 10)
        {
            var values = Balanced("", "U", 100).Add("", "I", current, -30, -150, 90);
            values[ValueName.ResistanceName] = Setting((int)type);
            values[ValueName.SectionNumber] = Setting(1);
            values[ValueName._3U0] = Phasor(30, 0);
            values[ValueName._3I0] = Phasor(3, -30);
            values[ValueName.U] = Phasor(50, 0);
            values[ValueName.I] = Phasor(current, -30);
            return values;
        }

        [Theory]
        [InlineData(TypeResistance.UaIa)]
        [InlineData(TypeResistance.UbcIbc)]
        [InlineData(TypeResistance.U1I1)]
        [InlineData(TypeResistance.Uo3Io3)]
        public void ResistanceDividesThePairThatItsTypeNames(TypeResistance type)
        {
            var formula = new ResistanceFormula(1, 0);

            // Each pair gives 10∠30: 100∠0 / 10∠−30 for UaIa, √3·100∠−90 / √3·10∠−120 for UbcIbc,
            // and 30∠0 / 3∠−30 for 3U0/3I0.
            AssertPhasor(10, 30, formula.Calculate(ResistanceInputs(type)).A1);
        }

        [Fact]
        public void ResistanceIsZeroDuringTheFirstPeriodAndWithNoCurrent()
        {
            var formula = new ResistanceFormula(10, 2);

            // With these constructor arguments, the first two calls give zero. The third divides U
            // by I: 50∠0 / 10∠−30 = 5∠30.
            Assert.Equal(Complex.Zero, formula.Calculate(ResistanceInputs(TypeResistance.UI)).A1);
            Assert.Equal(Complex.Zero, formula.Calculate(ResistanceInputs(TypeResistance.UI)).A1);
            AssertPhasor(5, 30, formula.Calculate(ResistanceInputs(TypeResistance.UI)).A1);
            // A zero current gives zero instead of a division by zero.
            Assert.Equal(Complex.Zero, formula.Calculate(ResistanceInputs(TypeResistance.UI, 0)).A1);

            // With no point count given, the first period still ends.
            var byDefault = new ResistanceFormula();
            // After these 32 calls, the default instance gives the quotient.
            for (int i = 0; i < 32; i++)
            {
                byDefault.Calculate(ResistanceInputs(TypeResistance.UI));
            }
            AssertPhasor(5, 30, byDefault.Calculate(ResistanceInputs(TypeResistance.UI)).A1);
        }

        private static Dictionary<string, DataPointComplex> TwoSignals(string mode, double first, double second)
        {
            var values = Balanced("1.", "U", 100, first).Add("2.", "U", 100, second, second - 120, second + 120);
            values["1.X"] = Phasor(1, first);
            values["2.X"] = Phasor(1, second);
            // Value 2 is the mode that the two-input tests use; the other tests set 1 to compare
            // the sections' voltages.
            values[mode] = Setting(2);
            return values;
        }

        [Fact]
        public void TwoSignalsAngleOfThePositiveSequences()
        {
            var values = TwoSignals("TwoSignalsAngleValue", 10, -25);
            values["TwoSignalsAngleValue"] = Setting(1);

            // 10 − (−25) = 35.
            Assert.Equal(35, new TwoSignalsAngleFormula().Calculate(values).Point.Y, 6);
        }

        /// <summary>
        /// The angle between the two inputs is folded into (-180°, 180°].
        /// </summary>
        [Theory]
        [InlineData(10, -25, 35)]
        [InlineData(170, -170, -20)]
        [InlineData(-90, 90, 180)]
        public void TwoSignalsAngleOfTwoInputs(double first, double second, double expected)
        {
            // The difference first − second is folded into (−180°, 180°]: 340 becomes −20, and
            // −180 becomes 180.
            Assert.Equal(expected, new TwoSignalsAngleFormula().Calculate(TwoSignals("TwoSignalsAngleValue", first, second)).Point.Y, 9);
        }

        [Fact]
        public void VoltageDifference()
        {
            var values = TwoSignals("TwoSignalsVoltageDifference", 0, 60);
            values["Um"] = new DataPointComplex(new DataPoint(1, 7));
            values["Un"] = new DataPointComplex(new DataPoint(1, 3));
            var formula = new VoltageDifferenceFormula();

            // In this mode the result is the instantaneous difference of the Um and Un points, 7 −
            // 3.
            Assert.Equal(4, formula.Calculate(values).Point.Y);
            values["TwoSignalsVoltageDifference"] = Setting(1);
            // In mode 1 the phasors are subtracted: 100∠0 − 100∠60 = 50 − 86.6j = 100∠−60.
            AssertPhasor(100, -60, formula.Calculate(values).A1);
        }

        [Fact]
        public void TwoHarmonicValueIsTheSecondHarmonicOfX()
        {
            var values = new Dictionary<string, DataPointComplex>
            {
                ["X"] = new DataPointComplex(new DataPoint(0, 1), Complex.One, Complex.FromPolarCoordinates(5, Rad(20)))
            };

            // The result's A1 is X's second harmonic, 5∠20, and X's first harmonic plays no part.
            AssertPhasor(5, 20, new TwoHarmonicValueFormula().Calculate(values).A1);
        }

        [Fact]
        public void AdaptivePdrWidthZone()
        {
            var values = new Dictionary<string, DataPointComplex> { ["I"] = Phasor(10, 0), ["Ish"] = Setting(30), ["Ktr"] = Setting(10) };

            // 1 / (4·√(1 + 30/10)) = 0.125 rad.
            Assert.Equal(Deg(0.125), new AdaptivPDRWidthZoneFormula(true).Calculate(values).Point.Y, 9);
            // Scaled by Ktr the current gives 12.6°, which is capped at 10°.
            Assert.Equal(10, new AdaptivPDRWidthZoneFormula(false).Calculate(values).Point.Y);
        }
    }
}
