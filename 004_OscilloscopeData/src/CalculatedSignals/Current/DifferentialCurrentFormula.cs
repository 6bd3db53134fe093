/*
 * Forms a differential current as the sample-by-sample difference Ix1 − Ix2 and buffers it. Its
 * first and second harmonics are then computed from the buffer with OscMath.FourierCalculation and
 * the DFT coefficient table. The buffer and index persist between calls, so samples must be fed in
 * order.
 */
using System.Collections.Generic;
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using OxyPlot;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Current
{
	public class DifferentialCurrentFormula : CalculatedSignalFormula
	{
		#region Константы

		private readonly string mSectionName;
		private readonly string[] CorrectNameInputValue = { "Ix1", "Ix2" };
		private readonly string mFormulaImageLatex = "{\\mathop I\\limits^ \\cdot  _{dif}} = {\\mathop I\\limits^ \\cdot  _{x1}} - {\\mathop I\\limits^ \\cdot  _{x2}}";

		#endregion

		#region Переменные

		private int mCountPointPeriod;
		private int mPointCount;
		private DataPoint[] mPoints;
		/// <summary>
		/// Incremented before the input check on every call. The first write is at index 1, and
		/// reaching pointCount wraps it to 0.
		/// </summary>
		private int mIteration;
		private double[,,] mCoefficientDFT;

		#endregion

		#region Конструкторы

		public DifferentialCurrentFormula(int countPointPeriod, int pointCount, double[,,] coefficientDFT, string sectionName = null)
		{
			mSectionName = sectionName;
			mCountPointPeriod = countPointPeriod;
			mPointCount = pointCount;
			mPoints = new DataPoint[pointCount];
			mCoefficientDFT = coefficientDFT;
			mUnit = Resources.DifferentialCurrentFormulaUnit;
			mFriendlyName = Resources.DifferentialCurrentFormulaFriendlyName;
			mShortName = Resources.DifferentialCurrentFormulaShortName;
			mFormulaImageName = Resources.DifferentialCurrentFormulaImageName;
		}

		#endregion

		#region Методы

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			mIteration++;
			if (mIteration >= mPointCount)
			{
				mIteration = 0;
				// A new empty buffer after each wrap; earlier samples no longer reach the Fourier
				// step.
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
			DataPoint pointX1 = values[correctedName + "Ix1"].Point;
			DataPoint pointX2 = values[correctedName + "Ix2"].Point;
			// Ix1 = 5 and Ix2 = 4.5 give 0.5; the time stamp comes from Ix1.
			double iDif = pointX1.Y - pointX2.Y;
			mPoints[mIteration] = new DataPoint(pointX1.X, iDif);
			Complex a1;
			Complex a2;
			// Harmonic phasors are NaN until mIteration reaches countPointPeriod.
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
			return MakeDataPointComplex(values, correctedName + "Ix1", iDif, a1, a2);
		}

		#endregion
	}
}
