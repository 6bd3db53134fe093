/*
 * Turns a chosen quantity of a signal into the angle, in degrees, of its rate of change over a lag
 * of L milliseconds. Each Calculate call is one sample. It picks the quantity, which is the
 * instantaneous value, the first-harmonic magnitude or the phase of X or of a positive-sequence
 * voltage. It compares that quantity with the value stored mL samples earlier in Points, scales
 * the difference per second and by K, and takes the arctangent. The index and Points persist
 * between calls, so samples must come in order.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Properties;
using static Oscilloscope.Data.ChartData;

namespace Oscilloscope.Data.CalculatedSignals.Angle
{
	public class AngleSignalFormula : CalculatedSignalFormula
	{
		#region Константы

		/// <summary>
		/// Keys checked before calculating; Ua, Ub and Uc feed the positive-sequence voltage when
		/// AngleSignalsValue is 1.
		/// </summary>
		private readonly string[] CorrectNameInputValue = { "UseValue", "AngleSignalsValue", "L", "K", "Ua", "Ub", "Uc", "X" };
		private readonly int mPointCount;
		private readonly int mCountPointPeriod;
		private readonly double mFrequency;
        private readonly string mFormulaImageLatex = "\\varphi ({X_y}) = arctg(\\frac{{{X_{n,y}} - {X_{n - L,y}})}}{{{t_n} - {t_{n\\; - \\;L}}}} \\cdot {K_{correct.}})";

		#endregion

		#region Переменные

		/// <summary>
		/// Starts at -1 so the first accepted call writes index 0; it wraps to 0 at mPointCount.
		/// </summary>
		private int xLimitIndex = -1;
		private int mL = 1;
		public double[] Points;

		#endregion

		#region Конструкторы

		public AngleSignalFormula(int pointCount = 0, int countPointPeriod = 32, double frequency = 50)
		{
			mPointCount = pointCount;
			mCountPointPeriod = countPointPeriod;
			mFrequency = frequency;
			Points = new double[pointCount];
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mUnit = Resources.AngleSignalFormulaUnit;
			mFriendlyName = Resources.AngleSignalFormulaFriendlyName;
			mShortName = Resources.AngleSignalFormulaShortName;
			mFormulaImageName = Resources.AngleSignalFormulaImageName;
			//
			// Формула: { arctg(\frac{{{X_{n,y}} - {X_{n - L,y}})}}{{{t_n} - {t_{n - L}}}} \cdot {K_{correct.}})}
			//
		}

		#endregion

		#region Методы

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			// A failed input check sets the error flag and returns null without advancing the
			// index.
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
			double value = 0;
			// L is in milliseconds; one sample lasts 1000/(countPointPeriod*frequency) ms, which
			// is 0.625 ms at 32 samples and 50 Hz. A lag shorter than one sample falls back to 1;
			// otherwise it is rounded, so 10 ms gives 16 samples.
			if (values["L"].A1.Real / 1000.0 < 1.0 / mCountPointPeriod / mFrequency)
			{
				mL = 1;
			}
			else
			{
				mL = (int)System.Math.Round(values["L"].A1.Real / (1000.0 / (mCountPointPeriod * mFrequency)));
			}

			// UseValue 1 takes the instantaneous Y, 2 the first-harmonic magnitude and 3 its
			// phase, while any other value gives 0. AngleSignalsValue 1 uses the positive-sequence
			// voltage; other values use X.
			switch (values["UseValue"].A1.Real)
			{
				case 1:
					switch (values["AngleSignalsValue"].A1.Real)
					{
						case 1:
							value = new PositiveSequenceVoltageFormula().Calculate(values).Point.Y;
							break;

						case 2:
							value = values["X"].Point.Y;
							break;

						default:
							value = values["X"].Point.Y;
							break;
					}
					break;

				case 2:
					switch (values["AngleSignalsValue"].A1.Real)
					{
						case 1:
							value = new PositiveSequenceVoltageFormula().Calculate(values).A1.Magnitude;
							break;

						case 2:
							value = values["X"].A1.Magnitude;
							break;

						default:
							value = values["X"].A1.Magnitude;
							break;
					}
					break;
						
				case 3:
					switch (values["AngleSignalsValue"].A1.Real)
					{
						case 1:
							value = new PositiveSequenceVoltageFormula().Calculate(values).A1.Phase;
							break;

						case 2:
							value = values["X"].A1.Phase;
							break;

						default:
							value = values["X"].A1.Phase;
							break;
					}
					break;

				default:
					value = 0;
					break;
			}

			double resultValue = 0;
			// The result stays 0 until the index reaches one period plus the lag, which is 48 with
			// 32 samples and mL 16, and again after each wrap. The difference is divided by the
			// lag time: a rise of 0.1 over 16 samples at 1600 samples/s gives 10 per second before
			// K.
			if (xLimitIndex >= mCountPointPeriod + mL)
			{
				if (values["UseValue"].A1.Real == 3)
				{
					// For phase, the difference goes through ToCorrectAngleRange with bounds π and
					// −π before scaling.
					resultValue = System.Math.Atan(ToCorrectAngleRange(value - Points[xLimitIndex - mL], System.Math.PI, -System.Math.PI) * mCountPointPeriod * mFrequency / mL * values["K"].A1.Real);
				}
				else
				{
					resultValue = System.Math.Atan((value - Points[xLimitIndex - mL]) * mCountPointPeriod * mFrequency / mL * values["K"].A1.Real);
				}
			}

			// Stored only after the slope is formed, so the lookback never reads the current
			// sample.
			Points[xLimitIndex] = value;

			// Arctangent converted from radians to degrees.
			return MakeDataPointComplex(values, "X", resultValue * 180 / System.Math.PI);
		}

		#endregion
	}
}
