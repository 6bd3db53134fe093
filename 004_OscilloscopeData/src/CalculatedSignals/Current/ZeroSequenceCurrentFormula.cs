/*
 * Computes the zero-sequence phasor I0 as the average of the first-harmonic phasors of Ia, Ib and
 * Ic, read under an optional section prefix, with no state kept.
 */
using System.Collections.Generic;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Current
{
	public class ZeroSequenceCurrentFormula : CalculatedSignalFormula
	{
		#region Константы

		private readonly string mSectionName;
		private readonly string[] CorrectNameInputValue = { "Ia", "Ib", "Ic" };
		private readonly string mFormulaImageLatex = "{\\mathop I\\limits^ \\cdot  _0} = \\frac{1}{3}({\\mathop I\\limits^ \\cdot  _a} + {\\mathop I\\limits^ \\cdot  _b} + {\\mathop I\\limits^ \\cdot  _c})";

		#endregion

		#region Конструкторы

		public ZeroSequenceCurrentFormula(string sectionName = null)
		{
			mSectionName = sectionName;
			mUnit = Resources.ZeroSequenceCurrentFormulaUnit;
			mFriendlyName = Resources.ZeroSequenceCurrentFormulaFriendlyName;
			mShortName = Resources.ZeroSequenceCurrentFormulaShortName;
			mFormulaImageName = Resources.ZeroSequenceCurrentFormulaImageName;
			//
			// Формула: ([{\mathop I\limits^ \cdot  _0}= \frac{1}{3}({\mathop I\limits^ \cdot  _a} + {\mathop I\limits^ \cdot  _b} + {\mathop I\limits^ \cdot  _c})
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
			// Balanced three-phase currents cancel to 0, while three equal phasors return that
			// same phasor.
			return MakeDataPointComplex(values, correctedName + "Ia", (values[correctedName + "Ia"].A1 + values[correctedName + "Ib"].A1 + values[correctedName + "Ic"].A1) / 3);
		}

		#endregion
	}
}
