/*
 * Computes a zone half-width angle in degrees from the ratio of the short-circuit current Ish to
 * the first-harmonic magnitude of I, capped at 10°, with no state kept between calls.
 */
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;
using static Oscilloscope.Data.ChartData;

namespace Oscilloscope.Data.CalculatedSignals.Common
{
	public class AdaptivPDRWidthZoneFormula : CalculatedSignalFormula
	{
		#region Константы

		private readonly string[] CorrectNameInputValue = { "I", "Ish", "Ktr" };
		private readonly string mFormulaImageLatex = "\\alpha  = \\frac{1}{{4 \\cdot \\sqrt {1 + \\frac{{{I_{short - circuit}}}}{I}} }}";

		#endregion

		#region Переменные

		bool transformationRatioChecked;

		#endregion

		#region Конструкторы

		public AdaptivPDRWidthZoneFormula(bool TransformationRatioChecked)
		{
			transformationRatioChecked = TransformationRatioChecked;
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mUnit = Resources.AdaptivPDRWidthZoneFormulaUnit;
			mFriendlyName = Resources.AdaptivPDRWidthZoneFormulaFriendlyName;
			mShortName = Resources.AdaptivPDRWidthZoneFormulaShortName;
			mFormulaImageName = Resources.AdaptivPDRWidthZoneFormulaImageName;
		}

		#endregion

		#region Методы

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			if (!IsInputDataCorrect(string.Empty, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

			double currentRms = values["I"].A1.Magnitude;
			currentRms = transformationRatioChecked ? currentRms : currentRms * values["Ktr"].A1.Real;
			double shortCircuitCurrent = values["Ish"].A1.Real;
			// This is 1 + Ish/I, written as a division by I/Ish. Zero current makes it infinite,
			// so the angle below becomes 0.
			double resultValue = 1 + 1 / (currentRms / shortCircuitCurrent);
			resultValue = 1 / (4 * System.Math.Sqrt(resultValue)) * (180 / System.Math.PI);
			if (resultValue > 10)
			{
				resultValue = 10;
			}
			return MakeDataPointComplex(values, "I", resultValue);
		}

		#endregion
	}
}
