/*
 * Computes the phase angle between two signal sets in degrees, with the method chosen by the
 * TwoSignalsAngleValue code. Code 1 compares positive-sequence voltages built from each set's
 * three phase voltages. Code 2 compares the phases of 1.X and 2.X directly, and any other code
 * yields zero. The radian difference goes through ToCorrectAngleRange with bounds π and -π before
 * conversion, and the result is attached to the 1.X point.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Helpers;

namespace Oscilloscope.Data.CalculatedSignals.Angle
{
    public class TwoSignalsAngleFormula : CalculatedSignalFormula
    {
        readonly string[] CorrectNameInputValue = new string[] { "TwoSignalsAngleValue", "1.Ua", "1.Ub", "1.Uc", "2.Ua", "2.Ub", "2.Uc", "1.X", "2.X" };
        readonly string mFormulaImageLatex;

        public TwoSignalsAngleFormula()
        {
            mShowRms = false;
            mShowA1 = false;
            mDisplayOnVectorChart = false;
            mUnit = Properties.Resources.TwoSignalsAngleFormulaUnit;
            mFriendlyName = Properties.Resources.TwoSignalsAngleFormulaFriendlyName;
            mShortName = Properties.Resources.TwoSignalsAngleFormulaShortName;
            mFormulaImageName = Properties.Resources.TwoSignalsAngleFormulaImageName;
            mFormulaImageLatex = @"\varphi  = \varphi ({X_1}) - \varphi ({X_2})";
        }

        public override ChartData.DataPointComplex Calculate(Dictionary<string, ChartData.DataPointComplex> values)
        {
            if (!IsInputDataCorrect("", values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }
            mErorInputValue = false;

            double angle = 0;
            switch (values["TwoSignalsAngleValue"].A1.Real)
            {
                case 1:
                    // Both formulas are built on every call, differing only in the set prefix, and
                    // are evaluated on the same values dictionary.
                    var form1 = new PositiveSequenceVoltageFormula("1");
                    var form2 = new PositiveSequenceVoltageFormula("2");
                    var val1 = form1.Calculate(values).A1;
                    var val2 = form2.Calculate(values).A1;
                    // Only the phase of each A1 is used, so the two sets' magnitudes do not affect
                    // the angle.
                    angle = ToCorrectAngleRange(val1.Phase - val2.Phase, Math.PI, -Math.PI);
                    break;
                case 2:
                    angle = ToCorrectAngleRange(values["1.X"].A1.Phase -
                        values["2.X"].A1.Phase, Math.PI, -Math.PI);
                    break;
                default:
                    angle = 0;
                    break;
            }
            // Radians become degrees here, e.g. π/2 becomes 90.
            return MakeDataPointComplex(values, "1.X", angle * 180/Math.PI);
        }
    }
}
