/*
 * Returns the A2 value of input X as the calculated signal, keeping no state between calls.
 */
using System.Collections.Generic;
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Common
{
	public class TwoHarmonicValueFormula : CalculatedSignalFormula
	{
		private readonly string[] CorrectNameInputValue = { "X" };
		private readonly string mFormulaImageLatex = "{X_{A2}}";

		public TwoHarmonicValueFormula()
		{
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mUnit = Resources.TwoHarmonicValueFormulaUnit;
			mFriendlyName = Resources.TwoHarmonicValueFormulaFriendlyName;
			mShortName = Resources.TwoHarmonicValueFormulaShortName;
			mFormulaImageName = Resources.TwoHarmonicValueFormulaImageName;
		}

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			if (!IsInputDataCorrect(string.Empty, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}

			mErorInputValue = false;
			// X's A2 becomes the result value; a failed input check above returns null instead.
			return MakeDataPointComplex(values, "X", values["X"].A2);
		}
	}
}
