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
			Complex i0 = values[correctedName + "Ia"].A1;
			Complex i1 = values[correctedName + "Ib"].A1;
			Complex i2 = values[correctedName + "Ic"].A1;
			// With conjugation the phasor rotation sense flips, which swaps which operator picks
			// out the negative sequence.
			if (mConjugate)
			{
				i0 = Complex.Conjugate(i0);
				i1 = Complex.Conjugate(i1);
				i2 = Complex.Conjugate(i2);
			}

			// Multiplying by a² (angle -120°, equal to +240°) and by a (angle -240°, equal to
			// +120°) gives the negative-sequence sum Ia + a²Ib + aIc.
			Complex i1M = i1 * Complex.FromPolarCoordinates(1, -2.0943951023931953);
			Complex i2M = i2 * Complex.FromPolarCoordinates(1, -4.1887902047863905);
			Complex result = i0 + i1M + i2M;

			// The result is divided by 3, so a balanced system with Ia = 1∠0 gives 0 and a pure
			// negative-sequence set gives Ia.
			return MakeDataPointComplex(values, correctedName + "Ia", result / 3);
		}

		#endregion
	}
}
