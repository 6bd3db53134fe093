using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Common
{
	public class AdaptivPDRMaxSensAngleFormula : CalculatedSignalFormula
	{
		#region Константы

		private readonly string[] CorrectNameInputValue = { "U", "I", "L", "Fims" };
		private readonly string mFormulaImageLatex = "\\begin{array}{l}\r\n                          {\\varphi _{ms\\;adapt.}} = {\\varphi _{ms}} + {\\varphi _{correct.}},\\\\\r\n                          {\\varphi _{correct.}} = \\frac{{\\varphi (\\mathop I\\limits^ \\mathop {}\\limits^\\Lambda  \\mathop U\\limits^ )}}{2},\\\\\r\n                           - {10^^\\circ } \\le {\\varphi _{correct.}} \\le {10^^\\circ }\r\n                          \\end{array}";
		private readonly int mPointCount;
		private readonly int mCountPointPeriod;
		private readonly double mFrequency;

		#endregion

		#region Переменные

		private double mPointMemory;
		/// <summary>
		/// Incremented before use, so the first call writes index 1; it wraps to 0 at mPointCount.
		/// </summary>
		private int xLimitIndex;
		private int mL = 1;
		private double[] PointsVoltage;
		private double[] PointsCurrent;

		#endregion

		#region Конструкторы

		public AdaptivPDRMaxSensAngleFormula(int pointCount = 0, int countPointPeriod = 32, double frequency = 50)
		{
			mPointCount = pointCount;
			mCountPointPeriod = countPointPeriod;
			mFrequency = frequency;
			PointsVoltage = new double[pointCount];
			PointsCurrent = new double[pointCount];
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mUnit = Resources.AdaptivPDRMaxSensAngleFormulaUnit;
			mFriendlyName = Resources.AdaptivPDRMaxSensAngleFormulaFriendlyName;
			mShortName = Resources.AdaptivPDRMaxSensAngleFormulaShortName;
			mFormulaImageName = Resources.AdaptivPDRMaxSensAngleFormulaImageName;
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

			xLimitIndex++;
			if (xLimitIndex >= mPointCount)
			{
				xLimitIndex = 0;
				mPointMemory = 0;
			}


			PointsVoltage[xLimitIndex] = values["U"].A1.Phase;
			PointsCurrent[xLimitIndex] = values["I"].A1.Phase;

			if ((values["L"].A1.Real / 1000.0) < (1.0 / mCountPointPeriod / mFrequency))
			{
				mL = 1;
			}
			else
			{
				// Lag in samples, truncated; below one sample period it stays 1.
				mL = (int)(values["L"].A1.Real / (1000.0 / (mCountPointPeriod * mFrequency)));
			}

			// Fims is returned unchanged until more than one period has been stored.
			double resultValue = values["Fims"].A1.Real;

			double Fs = 0;
			// With enough history the phases mL samples back are used. In the second period the
			// sample at index countPointPeriod is used instead.
			if (xLimitIndex > mL + mCountPointPeriod)
			{
				Fs = PointsCurrent[xLimitIndex - mL] - PointsVoltage[xLimitIndex - mL];
				// The difference goes through ToCorrectAngleRange with bounds π and −π, then is
				// converted to degrees and halved. A 30° difference gives 15° and is clamped to
				// 10°, while −12° gives −6° and is kept.
				Fs = ToCorrectAngleRange(Fs, System.Math.PI, -System.Math.PI);
				Fs *= (180 / System.Math.PI);
				Fs = Fs / 2;
				if (Fs < -10)
				{
					Fs = -10;
				}
				if (Fs > 10)
				{
					Fs = 10;
				}
			}
			else if (xLimitIndex > mCountPointPeriod)
			{
				Fs = PointsCurrent[mCountPointPeriod] - PointsVoltage[mCountPointPeriod];
				Fs = ToCorrectAngleRange(Fs, System.Math.PI, -System.Math.PI);
				Fs *= (180 / System.Math.PI);
				Fs = Fs / 2;
				if (Fs < -10)
				{
					Fs = -10;
				}
				if (Fs > 10)
				{
					Fs = 10;
				}
			}

			resultValue += Fs;

			return MakeDataPointComplex(values, "U", resultValue);
		}

		#endregion
	}
}
