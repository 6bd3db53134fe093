/*
 * Computes the power factor as total active power over apparent power. It creates two PowerFormula
 * instances for the same section, one active and one reactive, and divides P by √(P² + Q²).
 */
using System;
using System.Collections.Generic;
using OxyPlot.Axes;
using Oscilloscope.Data.Properties;
using static Oscilloscope.Data.ChartData;

namespace Oscilloscope.Data.CalculatedSignals.Power
{
	public class CosinePhiFormula : CalculatedSignalFormula
	{
		private readonly string mSectionName;
		private readonly string mFormulaImageLatex;

		private readonly string[] CorrectNameInputValue = new string[] { "HarmonicNumber", "Ia", "Ib", "Ic", "Ua", "Ub", "Uc" };

		public CosinePhiFormula(string sectionName = null)
		{
			mSectionName = sectionName;
			mUseMultipleUnit = false;
			mShowRms = false;
			mShowA1 = false;
			mUnit = Resources.CosinePhiFormulaUnit;
			mFriendlyName = Resources.CosinePhiFormulaFrendlyName;
			mShortName = Resources.CosinePhiFormulaShortName;
			mFormulaImageName = Resources.CosinePhiFormulaImageName;
			mFormulaImageLatex = @"\cos (\varphi ) = \frac{{{P_\sum }}}{{\sqrt {{P_\sum }^2 + {Q_\sum }^2} }}";
		}

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			var sectionName = mSectionName;
			if (string.IsNullOrEmpty(sectionName))
				sectionName = string.Empty;
			else
				sectionName += ".";

			if (!IsInputDataCorrect(sectionName, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

			// PowerFormula instances of the same section give P and Q. The sign of P is kept, so a
			// reverse power flow gives a negative cos φ.
			double p = new PowerFormula(false, false, mSectionName).Calculate(values).Point.Y;
			double q = new PowerFormula(true, false, mSectionName).Calculate(values).Point.Y;
			// If P and Q are both zero, this is 0/0 and the result is NaN. Otherwise it lies in
			// [-1, 1].
			double retValue = p / Math.Sqrt(p * p + q * q);

			return MakeDataPointComplex(values, sectionName + "Ua", retValue);
		}
	}
}
