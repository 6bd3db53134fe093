/*
 * Computes the negative-sequence phasor I2 from the first-harmonic phasors of Ia, Ib and Ic,
 * optionally conjugating the inputs first. Input names may carry a section prefix, and no state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Current
{
	public class NegativeSequenceCurrentFormula : CalculatedSignalFormula
	{
		#region Константы

		private readonly string mSectionName;
		/// <summary>
		/// When true, all three phasors are conjugated before the sum; the result is not conjugated
		/// back.
		/// </summary>
		private readonly bool mConjugate;
		private readonly string[] CorrectNameInputValue = { "Ia", "Ib", "Ic" };
		private readonly string mFormulaImageLatex = "{\\mathop I\\limits^ \\cdot  _2} = \\frac{1}{3}({\\mathop I\\limits^ \\cdot  _a} + {a^2} \\cdot {\\mathop I\\limits^ \\cdot  _b} + a \\cdot {\\mathop I\\limits^ \\cdot  _c})";

		#endregion

		#region Конструкторы

		public NegativeSequenceCurrentFormula(string sectionName = null, bool conjugate = false)
		{
			mSectionName = sectionName;
			mConjugate = conjugate;
			mUnit = Resources.NegativeSequenceCurrentFormulaUnit;
			mFriendlyName = Resources.NegativeSequenceCurrentFormulaFriendlyName;
			mShortName = Resources.NegativeSequenceCurrentFormulaShortName;
			mFormulaImageName = Resources.NegativeSequenceCurrentFormulaImageName;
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
			Complex ia = values[correctedName + "Ia"].A1;
			Complex ib = values[correctedName + "Ib"].A1;
			Complex ic = values[correctedName + "Ic"].A1;
			if (mConjugate)
			{
				ia = Complex.Conjugate(ia);
				ib = Complex.Conjugate(ib);
				ic = Complex.Conjugate(ic);
			}

			// With a = 1∠120°, the unit phasor at −120° equals a² and the one at −240° equals a. A
			// balanced set Ia = 1∠0°, Ib = 1∠−120°, Ic = 1∠120° becomes 1∠0° + 1∠120° + 1∠−120° =
			// 0.
			Complex a2Ib = ib * Complex.FromPolarCoordinates(1, -2 * Math.PI / 3);
			Complex aIc = ic * Complex.FromPolarCoordinates(1, -4 * Math.PI / 3);
			Complex result = ia + a2Ib + aIc;

			// Divided by three to give the 1/3 factor of the sequence sum.
			return MakeDataPointComplex(values, correctedName + "Ia", result / 3);
		}

		#endregion
	}
}
