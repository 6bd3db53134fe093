/*
 * Estimates the rate of change of frequency, df/dt, of the X input, one call at a time. Each call
 * first turns the phase step of X's A1 phasor since the previous call into a frequency, as
 * FrequencyValueFormula does. It then scales the change between the last two frequencies by the
 * sample rate. The previous phase, the previous frequency and a call counter are kept between
 * calls, so the calls must come in time order.
 */
using System;
using static Oscilloscope.Data.ChartData;
using System.Collections.Generic;
using OxyPlot.Axes;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Frequency
{
	/// <summary>
	/// Calculate does not call the base Calculate. It repeats the frequency step with this class's
	/// own private settings and state.
	/// </summary>
	public class DerivativeFrequencyValueFormula : FrequencyValueFormula
	{
		private readonly string mSectionName;
		private readonly int mPointCount;
		/// <summary>
		/// Samples per period of mFrequency. Together they give the sample rate mCountPointPeriod *
		/// mFrequency, e.g. 32 * 50 = 1600 per second.
		/// </summary>
		private readonly int mCountPointPeriod;
		private readonly double mFrequency;

		private double mPointMemory;
		/// <summary>
		/// Frequency from the previous call, used as f_n in the difference.
		/// </summary>
		private double mPointMemory_f;
		private int xLimitIndex;

		private readonly string mFormulaImageLatex;

		private readonly string[] CorrectNameInputValue = new string[] { "X" };

		public DerivativeFrequencyValueFormula(string sectionName = null, int pointCount = 0, int countPointPeriod = 32, double frequency = 50)
			: base()
		{
			mSectionName = sectionName;
			mPointCount = pointCount;
			mCountPointPeriod = countPointPeriod;
			mFrequency = frequency;
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mUnit = Resources.DerivativeFrequencyValueFormulaUnit;
			mFriendlyName = Resources.DerivativeFrequencyValueFormulaFriendlyName;
			mShortName = Resources.DerivativeFrequencyValueFormulaShortName;
			mFormulaImageName = Resources.DerivativeFrequencyValueFormulaImageName;
			mFormulaImageLatex = @"\frac{{df}}{{dt}} = \frac{{{f_{n + 1}} - {f_n}}}{{{t_{n + 1}} - {t_n}}}";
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
			// The counter wraps after mPointCount samples, which restarts the warm-up. The
			// default pointCount of 0 never wraps it.
			if (mPointCount > 0 && xLimitIndex >= mPointCount)
			{
				xLimitIndex = 0;
				mPointMemory = 0;
			}

			var deltaPhase = 0.0;
			// Wraps the phase step into (-π, π]. For example, a phase of 3.0 after a stored -3.0
			// gives 6.0, which is over π, so deltaPhase = 6.0 - 2π ≈ -0.283.
			if ((values[sectionName + "X"].A1.Phase - mPointMemory) > Math.PI)
			{
				deltaPhase = values[sectionName + "X"].A1.Phase - mPointMemory - 2 * Math.PI;
			}
			else if ((values[sectionName + "X"].A1.Phase - mPointMemory) <= -Math.PI)
			{
				deltaPhase = values[sectionName + "X"].A1.Phase - mPointMemory + 2 * Math.PI;
			}
			else
			{
				deltaPhase = values[sectionName + "X"].A1.Phase - mPointMemory;
			}

			var f = 0.0;
			// Until the counter passes one period, f is forced to the nominal value. A step of
			// 2π/32 with 32 points per period and 50 gives exactly 50.
			if (xLimitIndex > mCountPointPeriod)
			{
				f = deltaPhase * mCountPointPeriod * mFrequency / (2 * Math.PI);
			}
			else
			{
				f = mFrequency;
			}
			mPointMemory = values[sectionName + "X"].A1.Phase;

			var dfdt = 0.0;
			// Two frequency estimates are needed, so df/dt starts one call after f does.
			if (xLimitIndex > mCountPointPeriod + 1)
			{
				// The difference is divided by the sample interval 1/(N·f0). For example, a rise
				// of 0.01 with 32 and 50 gives 0.01 * 1600 = 16.
				dfdt = (f - mPointMemory_f) * mCountPointPeriod * mFrequency;
			}
			else
			{
				dfdt = 0;
			}
			// Stored after use so the next call differences against this frequency.
			mPointMemory_f = f;

			return MakeDataPointComplex(values, sectionName + "X", dfdt);
		}
	}
}
