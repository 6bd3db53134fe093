/*
 * Produces an adaptive current setting from the history of the first-harmonic magnitude of I. Each
 * call stores that magnitude at the next buffer index and converts the lag L to samples. It then
 * picks a base value by Algorithm: 1 takes the magnitude mL samples ago, and 2 takes the lowest
 * magnitude in a window ending about 100 ms before now. Any other Algorithm value falls back to
 * the Itreshold setting. The base is scaled by k and never returned below Itreshold.
 */
using System.Collections.Generic;
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Common
{

	public class AdaptivPDRCurrentTresholdFormula : CalculatedSignalFormula
	{
		#region Константы

		private readonly string[] CorrectNameInputValue = { "I", "L", "Algorithm", "Itreshold", "k" };
		private readonly string mFormulaImageLatex = "\\left\\{ \\begin{array}{l}\r\n                           {I_{set\\;apapt.}} = {k_{m\\arg in}} \\cdot \\left| {{I^{t - {t_{set}}}}} \\right|\\\\\r\n                           {I_{set\\;apapt.}} = {I_{set}}\r\n                           \\end{array} \\right.";
		private readonly int mPointCount;
		private readonly int mCountPointPeriod;
		private readonly double mFrequency;

		#endregion

		#region Переменные

		/// <summary>
		/// Incremented before use, so the first call writes index 1; index 0 is written only after
		/// a wrap at mPointCount.
		/// </summary>
		private int xLimitIndex;
		private int mL = 1;
		private double[] PointsCurrent;

		#endregion

		#region Конструкторы

		public AdaptivPDRCurrentTresholdFormula(int pointCount = 0, int countPointPeriod = 32, double frequency = 50)
		{
			mPointCount = pointCount;
			mCountPointPeriod = countPointPeriod;
			mFrequency = frequency;
			PointsCurrent = new double[pointCount];
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mUnit = Resources.AdaptivPDRCurrentSetpointFormulaUnit;
			mFriendlyName = Resources.AdaptivPDRCurrentSetpointFormulaFriendlyName;
			mShortName = Resources.AdaptivPDRCurrentSetpointFormulaShortName;
			mFormulaImageName = Resources.AdaptivPDRCurrentSetpointFormulaImageName;
			//
			// Формула: { \begin{array}{l}I_{set apapt.} = k_{m arg in} ∙ |I^{t - t_{set}}|,\\ I_{set apapt.} = I_{set} \end{array}
			//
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
			}

			PointsCurrent[xLimitIndex] = values["I"].A1.Magnitude;

			if ((values["L"].A1.Real / 1000.0) < (1.0 / mCountPointPeriod / mFrequency))
			{
				mL = 1;
			}
			else
			{
				// Lag in samples, truncated rather than rounded: 10 ms at 32 samples and 50 Hz
				// gives 16.
				mL = (int)(values["L"].A1.Real / (1000.0 / (mCountPointPeriod * mFrequency)));
			}

			// Samples in 100 ms, which is 160 at 32 samples per period and 50 Hz.
			int shift100ms = (int)(100.0 / (1000.0 / (mCountPointPeriod * mFrequency)));

			double Itr = values["Itreshold"].A1.Real;
			if (values["Algorithm"].A1.Real == 1)
			{
				// With enough history the base is the magnitude mL samples back. During the second
				// period it is the sample at index countPointPeriod. Before that, the Itreshold
				// setting stays.
				if (xLimitIndex > mL + mCountPointPeriod)
				{
					Itr = PointsCurrent[xLimitIndex - mL];
				}
				else if (xLimitIndex > mCountPointPeriod)
				{
					Itr = PointsCurrent[mCountPointPeriod];
				}
			}
			else if (values["Algorithm"].A1.Real == 2)
			{
				if (xLimitIndex > mL + mCountPointPeriod)
				{
					Itr = PointsCurrent[xLimitIndex - mL];
					// Takes the minimum from index−mL up to but not including index−shift100ms.
					// When mL is not above shift100ms+1 the loop is empty and the lagged sample
					// stands.
					for (int i = xLimitIndex - mL + 1; i < xLimitIndex - shift100ms; i++)
					{
						if (PointsCurrent[i] < Itr)
						{
							Itr = PointsCurrent[i];
						}
					}
				}
				else if (xLimitIndex > mCountPointPeriod)
				{
					Itr = PointsCurrent[mCountPointPeriod];
				}
			}

			Itr *= values["k"].A1.Real;

			// With Itreshold 100 and k 1.2, a base of 200 gives 240, while a base of 50 gives 60
			// and is raised to 100.
			Itr = (Itr < values["Itreshold"].A1.Real ? values["Itreshold"].A1.Real : Itr);

			return MakeDataPointComplex(values, "I", Itr);
		}

		#endregion
	}
}
