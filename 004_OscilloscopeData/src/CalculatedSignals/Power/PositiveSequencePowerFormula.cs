/*
 * Computes positive-sequence complex power as U1 · conj(I1) from the unprefixed three-phase
 * inputs. The real part is active power and the imaginary part is reactive.
 */
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.CalculatedSignals.Current;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Properties;
using System.Collections.Generic;

namespace Oscilloscope.Data.CalculatedSignals.Power
{
	public class PositiveSequencePowerFormula : CalculatedSignalFormula
	{
		private readonly string mFormulaImageLatex;

		private readonly string[] CorrectNameInputValue = new[] { "Ia", "Ib", "Ic", "Ua", "Ub", "Uc" };

		public PositiveSequencePowerFormula()
		{
			mUnit = Resources.PositiveSequencePowerFormulaUnit;
			mFriendlyName = Resources.PositiveSequencePowerFormulaFriendlyName;
			mShortName = Resources.PositiveSequencePowerFormulaShortName;
			mFormulaImageName = Resources.PositiveSequencePowerFormulaImageName;
			mFormulaImageLatex = @"{S_1} = {\mathop U\limits^ \cdot  _1} \cdot {\mathop I\limits^* _1}";
		}

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			if (!IsInputDataCorrect(string.Empty, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

			var u1 = new PositiveSequenceVoltageFormula();
			// Copying the flag makes the inner voltage and current formulas read the same kind of
			// values as this one.
			u1.UsePointValues = mUsePointValues;
			var uValue = u1.Calculate(values).A1;

			var i1 = new PositiveSequenceCurrentFormula();
			i1.UsePointValues = mUsePointValues;
			// Conjugating the current gives the power angle φu − φi, so an inductive load shows a
			// positive imaginary part.
			var iValue = Complex.Conjugate(i1.Calculate(values).A1);

			return MakeDataPointComplex(values, "Ua", uValue * iValue);
		}
	}
}
