/*
 * Approximates the per-second rate of change of one chosen quantity of X, sample by sample. Each
 * call subtracts the value kept from the previous call and scales the difference by the sample
 * rate countPointPeriod·frequency. It returns 0 during the first period after a reset. Inputs may
 * be read under a section prefix, and the previous value lives in the instance, so samples must
 * come in order.
 */
using System.Collections.Generic;
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Common
{
	public class SignalDerivativeFormula : CalculatedSignalFormula
	{
		#region Константы

		/// <summary>
		/// Optional prefix; when set, keys are read as "name.UseValue" and "name.X".
		/// </summary>
		private readonly string mSectionName;
		private readonly string[] CorrectNameInputValue = { "UseValue", "X" };
		private readonly int mPointCount;
		private readonly int mCountPointPeriod;
		private readonly double mFrequency;
		private readonly string mFormulaImageLatex = "\\frac{X}{{dt}} = \\frac{{{X_{n + 1}} - {X_{x,n}}}}{{{t_{n + 1}} - {t_n}}}";

		#endregion

		#region Переменные

		/// <summary>
		/// Quantity from the previous call; it is 0 after construction or a wrap, so the first
		/// difference is taken against 0.
		/// </summary>
		private double mPointMemory;
		private int xLimitIndex;

		#endregion

		#region Конструкторы

		public SignalDerivativeFormula(string sectionName = null, int pointCount = 0, int countPointPeriod = 32, double frequency = 50)
		{
			mSectionName = sectionName;
			mPointCount = pointCount;
			mCountPointPeriod = countPointPeriod;
			mFrequency = frequency;
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mUnit = Resources.SignalDerivativeFormulaUnit;
			mFriendlyName = Resources.SignalDerivativeFormulaFriendlyName;
			mShortName = Resources.SignalDerivativeFormulaShortName;
			mFormulaImageName = Resources.SignalDerivativeFormulaImageName;
		}

		#endregion

		#region Методы

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			string correctedName = mSectionName;
			if (string.IsNullOrEmpty(correctedName))
			{
				correctedName = string.Empty;
			}
			else
			{
				correctedName = (correctedName + ".");
			}

			if (!IsInputDataCorrect(correctedName, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

			// The counter runs from 1 after a reset; at pointCount it wraps and the stored
			// previous value is cleared. A pointCount of 0 never wraps it.
			xLimitIndex++;
			if (mPointCount > 0 && xLimitIndex >= mPointCount)
			{
				xLimitIndex = 0;
				mPointMemory = 0;
			}

			double derivativeValue = 0;
			// UseValue 2 differentiates the first-harmonic magnitude, and 3 its phase, with the
			// difference passed through ToCorrectAngleRange (π, −π). 1 and any other value use the
			// instantaneous Y.
			switch (values[correctedName + "UseValue"].A1.Real)
			{
				case 1:

					derivativeValue = values[correctedName + "X"].Point.Y - mPointMemory;
					mPointMemory = values[correctedName + "X"].Point.Y;
					break;

				case 2:

					derivativeValue = values[correctedName + "X"].A1.Magnitude - mPointMemory;
					mPointMemory = values[correctedName + "X"].A1.Magnitude;
					break;

				case 3:

					derivativeValue = ToCorrectAngleRange(values[correctedName + "X"].A1.Phase - mPointMemory, System.Math.PI, -System.Math.PI);
					mPointMemory = values[correctedName + "X"].A1.Phase;
					break;

				default:

					derivativeValue = values[correctedName + "X"].Point.Y - mPointMemory;
					mPointMemory = values[correctedName + "X"].Point.Y;
					break;
			}


			double resultValue = 0;
			// mPointMemory is updated during the first period too, so the first returned slope
			// uses a real previous sample. At 32 samples and 50 Hz, a step of 0.5 gives 0.5 × 1600
			// = 800 per second.
			if (xLimitIndex > mCountPointPeriod)
			{
				resultValue = derivativeValue * mCountPointPeriod * mFrequency;
			}
			else
			{
				resultValue = 0;
			}

			return MakeDataPointComplex(values, correctedName + "X", resultValue);
		}

		#endregion
	}
}
