/*
 * Reconstructs the phase B current from phases A and C as ib = −(ia + ic) for each sample. The
 * results are kept in a buffer, and first- and second-harmonic phasors are derived from it with
 * OscMath.FourierCalculation. The buffer and iteration index live in the instance, so samples must
 * arrive in order.
 */
using System.Collections.Generic;
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using OxyPlot;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Current
{
	public class CalculatedPhaseBCurrentFormula : CalculatedSignalFormula
	{
		#region Константы

		private readonly string mSectionName;
		private readonly string[] CorrectNameInputValue = { "Ia", "Ic" };
		private readonly string mFormulaImageLatex = "{\\mathop I\\limits^ \\cdot  _b} =  - ({\\mathop I\\limits^ \\cdot  _a} + {\\mathop I\\limits^ \\cdot  _c})";

		#endregion

		#region Переменные

		private int mCountPointPeriod;
		private int mPointCount;
		private DataPoint[] mPoints;
		/// <summary>
		/// Advanced at the start of every call, before the input check, so a rejected call still
		/// moves it. The first call writes index 1.
		/// </summary>
		private int mIteration;
		private double[,,] mCoefficientDFT;

		#endregion

		#region Конструкторы

		public CalculatedPhaseBCurrentFormula(int countPointPeriod, int pointCount, double[,,] coefficientDFT, string sectionName = null)
		{
			mSectionName = sectionName;
			mCountPointPeriod = countPointPeriod;
			mPointCount = pointCount;
			mPoints = new DataPoint[pointCount];
			mCoefficientDFT = coefficientDFT;
			mUnit = Resources.CalculatedPhaseBCurrentFormulaUnit;
			mFriendlyName = Resources.CalculatedPhaseBCurrentFormulaFriendlyName;
			mShortName = Resources.CalculatedPhaseBCurrentFormulaShortName;
			mFormulaImageName = Resources.CalculatedPhaseBCurrentFormulaImageName;
		}

		#endregion

		#region Методы

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			mIteration++;
			if (mIteration >= mPointCount)
			{
				mIteration = 0;
				// At the wrap the buffer is replaced with an empty one, so harmonics restart from
				// no history.
				mPoints = new DataPoint[mPointCount];
			}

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
			DataPoint pointA = values[correctedName + "Ia"].Point;
			DataPoint pointC = values[correctedName + "Ic"].Point;
			// ia = 3 and ic = −1 give ib = −2; the stored sample keeps the time of Ia.
			double ib = -(pointA.Y + pointC.Y);
			mPoints[mIteration] = new DataPoint(pointA.X, ib);
			Complex a1;
			Complex a2;
			// Harmonics are NaN until a full period is buffered, which is indices 0 to 31 with 32
			// samples per period.
			if (mIteration < mCountPointPeriod)
			{
				a1 = new Complex(double.NaN, double.NaN);
				a2 = new Complex(double.NaN, double.NaN);
			}
			else
			{
				a1 = OscMath.FourierCalculation(mPoints, mIteration, mCountPointPeriod, 1, mCoefficientDFT);
				a2 = OscMath.FourierCalculation(mPoints, mIteration, mCountPointPeriod, 2, mCoefficientDFT);
			}

			return MakeDataPointComplex(values, correctedName + "Ia", ib, a1, a2);
		}

		#endregion
	}
}
