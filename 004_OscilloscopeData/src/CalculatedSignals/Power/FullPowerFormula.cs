/*
 * Computes total apparent power of a three-phase section from the active and reactive totals of
 * PowerFormula. Calculate returns the magnitude √(P² + Q²). ComplexChartFormula returns the
 * complex value P + jQ for charting, and mUseComplexChartFormula enables that path. Both methods
 * use the same section prefix and input check, and build their result against the Ua key.
 */
using System;
using static Oscilloscope.Data.ChartData;
using System.Collections.Generic;
using OxyPlot.Axes;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Power
{
	public class FullPowerFormula : CalculatedSignalFormula
	{
		private readonly string mSectionName;
		private readonly string mFormulaImageLatex;

		private readonly string[] CorrectNameInputValue = new string[] { "HarmonicNumber", "Ia", "Ib", "Ic", "Ua", "Ub", "Uc" };

		public FullPowerFormula(string sectionName = null)
		{
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mSectionName = sectionName;
			mUnit = Resources.FullPowerFormulaUnit;
			mFriendlyName = Resources.FullPowerFormulaFrendlyName;
			mShortName = Resources.FullPowerFormulaShortName;
			mFormulaImageName = Resources.FullPowerFormulaImageName;
			// Marks this formula as providing ComplexChartFormula in addition to Calculate.
			mUseComplexChartFormula = true;
			mFormulaImageLatex = @"{S_\sum } = \sqrt {{P_\sum }^2 + {Q_\sum }^2}";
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

			// PowerFormula instances of the same section give P and Q. For example, P = 3 and Q = 4
			// give 5.
			double p = new PowerFormula(false, false, mSectionName).Calculate(values).Point.Y;
			double q = new PowerFormula(true, false, mSectionName).Calculate(values).Point.Y;
			double retValue = Math.Sqrt(p * p + q * q);

			return MakeDataPointComplex(values, sectionName + "Ua", retValue);
		}

		/// <summary>
		/// Returns the power as a complex number, with P as the real part and Q as the imaginary
		/// part. Its magnitude equals what Calculate returns.
		/// </summary>
		public override DataPointComplex ComplexChartFormula(Dictionary<string, DataPointComplex> values)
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

			// A new PowerFormula is made per call, so nothing carries over between calls.
			double retValueReal = new PowerFormula(false, false, mSectionName).Calculate(values).Point.Y;
			double retValueImaginary = new PowerFormula(true, false, mSectionName).Calculate(values).Point.Y;

			return MakeDataPointComplex(values, sectionName + "Ua", new System.Numerics.Complex(retValueReal, retValueImaginary));
		}
	}
}
