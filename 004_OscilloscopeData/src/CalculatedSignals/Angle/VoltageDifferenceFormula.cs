/*
 * Computes a voltage difference between two signals, with the method chosen by the
 * TwoSignalsVoltageDifference code. Code 1 subtracts the positive-sequence phasor of set 2 from
 * that of set 1 and returns a complex result. Code 2 subtracts the instantaneous value of Un from
 * that of Um, and any other code returns zero. Every result is attached to the Um point, and
 * invalid input sets the error flag and returns null.
 */
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Helpers;

namespace Oscilloscope.Data.CalculatedSignals.Angle
{
    public class VoltageDifferenceFormula : CalculatedSignalFormula
	{
        readonly string[] CorrectNameInputValue = new string[] { "TwoSignalsVoltageDifference", "1.Ua", "1.Ub", "1.Uc", "2.Ua", "2.Ub", "2.Uc", "Um", "Un" };
        readonly string mFormulaImageLatex;

        public VoltageDifferenceFormula()
        {
            mShowRms = false;
            mShowA1 = false;
            mDisplayOnVectorChart = false;
            mUnit = Properties.Resources.VoltageDifferenceFormulaUnit;
            mFriendlyName = Properties.Resources.VoltageDifferenceFormulaFriendlyName;
            mShortName = Properties.Resources.VoltageDifferenceFormulaShortName;
            mFormulaImageName = Properties.Resources.VoltageDifferenceFormulaImageName;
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

            Complex value = Complex.Zero;
			double yValue = 0;
            switch (values["TwoSignalsVoltageDifference"].A1.Real)
            {
                case 1:
                    // Both formulas are rebuilt on each call and read the same values dictionary,
                    // differing only in prefix.
                    PositiveSequenceVoltageFormula form1 = new PositiveSequenceVoltageFormula("1");
                    PositiveSequenceVoltageFormula form2 = new PositiveSequenceVoltageFormula("2");
                    Complex val1 = form1.Calculate(values).A1;
                    Complex val2 = form2.Calculate(values).A1;
                    // Complex subtraction keeps phase, so two phasors of equal magnitude but
                    // different angle still give a nonzero difference.
                    value = val1 - val2;
                    return MakeDataPointComplex(values, "Um", value);
                case 2:
                    // Instantaneous difference, e.g. Um at 100 and Un at 40 give 60.
                    yValue = values["Um"].Point.Y - values["Un"].Point.Y;
                    return MakeDataPointComplex(values, "Um", yValue);
                default:
                    yValue = 0;
                    return MakeDataPointComplex(values, "Um", yValue);
            }
		}
	}
}
