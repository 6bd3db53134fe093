/*
 * Computes positive-sequence complex power as the product of the positive-sequence voltage and the
 * conjugate of the positive-sequence current. Both are taken from unprefixed phase entries. This
 * formula's own mUsePointValues setting is copied to both inner formulas before they run.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.CalculatedSignals.Current;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Properties;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;

namespace Oscilloscope.Data.CalculatedSignals.Power
{
	public class StraightSequencePowerFormula: CalculatedSignalFormula
	{
		#region Fields

		private readonly string mFormulaImageLatex;

        #endregion Fields

		#region Input Values

		/// <summary>
		/// Checked with an empty prefix, so the unprefixed current and voltage keys must all be
		/// present.
		/// </summary>
		private readonly string[] CorrectNameInputValue = new[] { "Ia", "Ib", "Ic", "Ua", "Ub", "Uc" };

		#endregion Input Values

		#region Constructors

		public StraightSequencePowerFormula()
		{
			mUnit = Resources.StraightSequencePowerFormulaUnit;
			mFriendlyName = Resources.StraightSequencePowerFormulaFriendlyName;
			mShortName = Resources.StraightSequencePowerFormulaShortName;
            mFormulaImageName = Resources.StraightSequencePowerFormulaImageName;
            mFormulaImageLatex = @"{S_1} = {\mathop U\limits^ \cdot  _1} \cdot {\mathop I\limits^* _1}";
		}

		#endregion Constructors

		#region Methods

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			if (!IsInputDataCorrect("", values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
            mErorInputValue = false;

            // a is 1 exactly when mUsePointValues is true, so each inner formula gets the same
            // flag as this one.
            int a = mUsePointValues ? 1 : 0;
			var formulaU = new  Voltage.StraightSequenceVoltageFormula { UsePointValues = (a == 1) };
			Complex U = formulaU.Calculate(values).A1;
			a = mUsePointValues ? 1 : 0;
			var formulaI = new StraightSequenceCurrentFormula { UsePointValues = (a == 1) };
			// Conjugating the current makes the product U·I*. For U = 1∠0° and I = 1∠−30°, S =
			// 1∠30°, about 0.866 + 0.5j.
			Complex I = Complex.Conjugate(formulaI.Calculate(values).A1);

			return MakeDataPointComplex(values, "Ua", U*I);
		}

		#endregion Methods
	}
}
