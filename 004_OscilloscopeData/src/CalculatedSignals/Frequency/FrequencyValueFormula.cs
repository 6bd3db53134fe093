/*
 * Estimates the frequency of the X input from how far the phase of its A1 phasor moves between
 * consecutive calls. Calculate picks the input key from the optional section prefix and checks the
 * inputs. It wraps the phase step into (-π, π] and scales it by the sample rate. The last phase
 * and a call counter persist between calls, so one instance must see its samples in time order.
 * For the first period the nominal frequency is returned.
 */
using static Oscilloscope.Data.ChartData;
using System;
using System.Collections.Generic;
using OxyPlot.Axes;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Frequency
{
	public class FrequencyValueFormula : CalculatedSignalFormula
	{
		private readonly string mSectionName;
		private readonly int mPointCount;
		/// <summary>
		/// Number of samples in one period of mFrequency. The phase step is scaled by
		/// mCountPointPeriod * mFrequency.
		/// </summary>
		private readonly int mCountPointPeriod;
		private readonly double mFrequency;

		/// <summary>
		/// Phase of X's A1 phasor from the previous call. It starts at 0, so the first step is
		/// measured from 0.
		/// </summary>
		private double mPointMemory;
		private int xLimitIndex;

		private readonly string mFormulaImageLatex;

		private readonly string[] CorrectNameInputValue = new [] { "X" };

		public FrequencyValueFormula(string sectionName = null, int pointCount = 0, int countPointPeriod = 32, double frequency = 50)
		{
			mSectionName = sectionName;
			mPointCount = pointCount;
			mCountPointPeriod = countPointPeriod;
			mFrequency = frequency;
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mUnit = Resources.FrequencyValueFormulaUnit;
			mFriendlyName = Resources.FrequencyValueFormulaFriendlyName;
			mShortName = Resources.FrequencyValueFormulaShortName;
			mFormulaImageName = Resources.FrequencyValueFormulaImageName;
			mFormulaImageLatex = @"f = \frac{{\varphi ({X_{n + 1}}) - \varphi ({X_n})}}{{{{360}^^\circ } \cdot ({t_{n + 1}} - {t_n})}}";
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

			xLimitIndex++;
			// Reaching mPointCount restarts the warm-up and clears the stored phase. A pointCount
			// of 0 never restarts it.
			if (mPointCount > 0 && xLimitIndex >= mPointCount)
			{
				xLimitIndex = 0;
				mPointMemory = 0;
			}

			var deltaPhase = 0.0;
			// Folding the difference keeps a jump across ±π from reading as a nearly full turn.
			// For example, -3.0 after 3.0 gives -6.0 + 2π ≈ 0.283.
			if ((values[sectionName + "X"].A1.Phase - mPointMemory) > Math.PI)
			{
				deltaPhase = values[sectionName + "X"].A1.Phase - mPointMemory - 2*Math.PI;
			}
			else if ((values[sectionName + "X"].A1.Phase - mPointMemory) <= -Math.PI)
			{
				deltaPhase = values[sectionName + "X"].A1.Phase - mPointMemory + 2*Math.PI;
			}
			else
			{
				deltaPhase = values[sectionName + "X"].A1.Phase - mPointMemory;
			}

			var f = 0.0;
			// For example, with 32 points per period, 50 nominal and a step of 2π/32, f = (2π/32)
			// * 32 * 50 / 2π = 50. A larger step gives a higher frequency.
			if (xLimitIndex > mCountPointPeriod)
			{
				f = deltaPhase * mCountPointPeriod * mFrequency / (2*Math.PI);
			}
			else
			{
				f = mFrequency;
			}
			// Updated after the step is taken, so the next call measures from this phase.
			mPointMemory = values[sectionName + "X"].A1.Phase;

			return MakeDataPointComplex(values, sectionName + "X", f);
		}
	}
}
