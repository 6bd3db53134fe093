/*
 * Computes a moving average of one quantity of input X over a window of L milliseconds, taking one
 * sample per call. Each call advances a sample index, stores the chosen quantity in Points at that
 * index and keeps a running sum. The average is updated by adding the new sample and subtracting
 * the one that falls out of the window. State persists between calls, so samples must reach one
 * instance in order.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Data.Helpers;

namespace Oscilloscope.Data.CalculatedSignals.Angle
{
    public class SignalAveragingFormula : CalculatedSignalFormula
	{
        readonly int mPointCount;
        readonly int mCountPointPeriod;
        readonly double mFrequency;
        readonly string[] CorrectNameInputValue = new string[] { "UseValue", "L", "X" };
        readonly string mFormulaImageLatex;

        /// <summary>
        /// Past samples indexed by xLimitIndex; the value mL positions behind the current index is
        /// the one removed from the sum.
        /// </summary>
        double[] Points;
        double sum;
        int mL = 1;
        /// <summary>
        /// Starts at -1 so the first call's increment lands on index 0.
        /// </summary>
        int xLimitIndex = -1;

        public SignalAveragingFormula(int pointCount = 0, int countPointPeriod = 32, double frequency = 50)
        {
            mPointCount = pointCount;
            mCountPointPeriod = countPointPeriod;
            mFrequency = frequency;
            Points = new double[pointCount];

            mShowRms = false;
            mShowA1 = false;
            mUnit = Properties.Resources.SignalAveragingFormulaUnit;
            mFriendlyName = Properties.Resources.SignalAveragingFormulaFriendlyName;
            mShortName = Properties.Resources.SignalAveragingFormulaShortName;
            mFormulaImageName = Properties.Resources.SignalAveragingFormulaImageName;
            mFormulaImageLatex = @"{X_{aver.}} = \frac{{{X_n} + {X_{n - L}}}}{{{N_{{t_n} - {t_{n\; - \;L}}}}}}";
        }

        public override ChartData.DataPointComplex Calculate(Dictionary<string, ChartData.DataPointComplex> values)
		{
			if (!IsInputDataCorrect("", values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

            xLimitIndex++;
			// At the point count the index restarts at 0 and the sum is cleared, so averaging
			// starts over from the first period.
			if (xLimitIndex >= mPointCount)
			{
			    xLimitIndex = 0;
			    sum = 0;
			}
        
			// L is in milliseconds while one sample lasts 1/(mCountPointPeriod*mFrequency) s,
			// which is 0.625 ms with the defaults; any shorter window falls back to one sample.
			if ((values["L"].A1.Real / 1000) < 1.0 / mCountPointPeriod / mFrequency)
			{
			    mL = 1;
			}
			else
			{
			    // Window length in samples, e.g. L = 20 ms with 32 points at 50 Hz gives round(20
			    // / 0.625) = 32.
			    mL = (int)Math.Round(values["L"].A1.Real / (1000 / (mCountPointPeriod * mFrequency)));
			}
        
			double memberNow = 0;
			// UseValue 1 averages the instantaneous value, 2 the magnitude of A1, 3 its phase; any
			// other code averages zero.
			switch (values["UseValue"].A1.Real)
			{
				case 1:
				    memberNow = values["X"].Point.Y;
				    break;
				case 2:
				    memberNow = values["X"].A1.Magnitude;
				    break;
				case 3:
				    memberNow = values["X"].A1.Phase;
				    break;
				default:
				    memberNow = 0;
				    break;
			}
        
			double xResult = 0;
			// The window starts at the first full period, before which a channel's phasor is
			// undefined.
			if (xLimitIndex >= mCountPointPeriod - 1)
			{
				sum += memberNow;
			}

			// Until a period and a full window have passed the result stays zero; the sample that
			// leaves the window is then dropped from the sum, so the sum holds the last mL samples.
			if (xLimitIndex >= mCountPointPeriod + mL - 1)
			{
				sum -= Points[xLimitIndex - mL];
				if (values["UseValue"].A1.Real == 3)
				{
				    // A phase average is passed through ToCorrectAngleRange with the bounds π and
				    // -π.
				    xResult = ToCorrectAngleRange(sum / mL, Math.PI, -Math.PI);
				}
				else
				{
				    xResult = sum / mL;
				}
			}

            Points[xLimitIndex] = memberNow;
			return MakeDataPointComplex(values, "X", xResult);
		}
	}
}
