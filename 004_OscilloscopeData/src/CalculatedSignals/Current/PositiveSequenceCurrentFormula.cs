/*
 * Computes the positive-sequence phasor I1 from the first-harmonic phasors of Ia, Ib and Ic. Input
 * names may carry an optional prefix, and the inputs may optionally be conjugated. Each call is
 * independent of the others.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Current
{
	public class PositiveSequenceCurrentFormula : CalculatedSignalFormula
	{
		#region Константы

		/// <summary>
		/// Optional prefix; keys become "name.Ia", "name.Ib" and "name.Ic".
		/// </summary>
		private readonly string mSectionName;
		private readonly bool mConjugate;
		private readonly string[] CorrectNameInputValue = { "Ia", "Ib", "Ic" };
		private readonly string mFormulaImageLatex = "{\\mathop I\\limits^ \\cdot  _1} = \\frac{1}{3}({\\mathop I\\limits^ \\cdot  _a} + a \\cdot {\\mathop I\\limits^ \\cdot  _b} + {a^2} \\cdot {\\mathop I\\limits^ \\cdot  _c})";

		#endregion

		#region Конструкторы

		public PositiveSequenceCurrentFormula(string sectionName = null, bool conjugate = false)
		{
			mSectionName = sectionName;
			mConjugate = conjugate;
			mUnit = Resources.PositiveSequenceCurrentFormulaUnit;
			mFriendlyName = Resources.PositiveSequenceCurrentFormulaFriendlyName;
			mShortName = Resources.PositiveSequenceCurrentFormulaShortName;
			mFormulaImageName = Resources.PositiveSequenceCurrentFormulaImageName;
			//
			// Формула: ([{\mathop I\limits^ \cdot  _1}= \frac{1}{3}({\mathop I\limits^ \cdot  _a} + a \cdot {\mathop I\limits^ \cdot  _b} + {a^2} \cdot {\mathop I\limits^ \cdot  _c})
			//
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
			// Conjugation applies to the inputs only and flips the sign of each phase angle.
			if (mConjugate)
			{
				ia = Complex.Conjugate(ia);
				ib = Complex.Conjugate(ib);
				ic = Complex.Conjugate(ic);
			}

			// Ib is rotated by +120° and Ic by +240°. For Ia = 1∠0°, Ib = 1∠−120°, Ic = 1∠120°,
			// all three terms become 1∠0°, the sum is 3 and I1 = 1.
			Complex aIb = ib * Complex.FromPolarCoordinates(1, 2 * Math.PI / 3);
			Complex a2Ic = ic * Complex.FromPolarCoordinates(1, 4 * Math.PI / 3);
			Complex result = ia + aIb + a2Ic;

			return MakeDataPointComplex(values, correctedName + "Ia", result / 3);
		}

		#endregion
	}
}
