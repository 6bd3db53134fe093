/*
 * Computes a directional quantity from positive-sequence components (first class) and from
 * negative-sequence components (second class). Each call builds fresh sequence formulas for the
 * bus voltages prefixed "1" and "2" and for the unprefixed phase currents. It then blends the two
 * bus voltages with the kp coefficient. The returned phasor has the current's magnitude, and its
 * angle is the current's angle minus the blended voltage's angle minus Fm. The two classes differ
 * only in which sequence formulas they build and in their resource strings.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.CalculatedSignals.Current;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;

namespace Oscilloscope.Data.CalculatedSignals.Power
{
	public class PDR_StraightSequenceFormula : CalculatedSignalFormula
	{
		#region Fields

		private readonly string mFormulaImageLatex;

        #endregion Fields

		#region Input Values

		/// <summary>
		/// Checked with an empty prefix, so these exact keys must be present, including the phase
		/// voltages of both buses.
		/// </summary>
		private readonly string[] CorrectNameInputValue = new[] { "SectionNumber", "Ia", "Ib", "Ic", "1.Ua", "1.Ub", "1.Uc", "2.Ua", "2.Ub", "2.Uc", "kp", "Fm" };

		#endregion Input Values

		#region Constructors

		public PDR_StraightSequenceFormula()
		{
			mUnit = Resources.PDR_StraightSequenceFormulaUnit;
			mFriendlyName = Resources.PDR_StraightSequenceFormulaFriendlyName;
			mShortName = Resources.PDR_StraightSequenceFormulaShortName;
            mFormulaImageName = Resources.PDR_StraightSequenceFormulaImageName;
            mFormulaImageLatex = @"/{\mathop {PDR}\limits^ \cdot  _{1,\,1bus}} = \frac{{({{\mathop U\limits^ \cdot  }_{1,\,1bus}} + {k_{conenct}} \cdot {{\mathop U\limits^ \cdot  }_{1,\,2bus}}) \cdot {{\mathop I\limits^ \cdot  }_{1,\,1bus}} \cdot {e^{ - j \cdot {\varphi _{\max Sens}}}}}}{{\left| {{{\mathop U\limits^ \cdot  }_{1,\,1bus}} + {k_p} \cdot {{\mathop U\limits^ \cdot  }_{1,\,2bus}}} \right|}}";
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

			// Positive-sequence voltages of buses "1" and "2", with no conjugation.
			var formulaU1 = new  Voltage.StraightSequenceVoltageFormula("1");
			var formulaU2 = new StraightSequenceVoltageFormula("2");
			var formulaI = new StraightSequenceCurrentFormula();

            Complex U1 = formulaU1.Calculate(values).A1;
            Complex U2 = formulaU2.Calculate(values).A1;
            Complex I = formulaI.Calculate(values).A1;

			// The cast truncates. Any value other than 2, such as 1 or 0, selects the blend based
			// on bus 1 below.
			var sectionNumber = (int)values["SectionNumber"].A1.Real;
			var kp = values["kp"].A1.Real;
			// Fm arrives in degrees and is converted to radians; for example, 90 becomes π/2.
			var Fm = values["Fm"].A1.Real / 180 * Math.PI;

			// For section 2 the blend is U2 + kp·U1, otherwise U1 + kp·U2. Only the real part of
			// kp is used, so it scales without rotating.
			var newU = sectionNumber == 2 ? U2 + U1 * kp : U1 + U2 * kp;

			// Only the voltage's angle enters, not its magnitude. Example: I = 2∠30°, a blended
			// voltage at 10° and Fm = 20° give 2∠0°.
			var result = Complex.FromPolarCoordinates(I.Magnitude, I.Phase - newU.Phase - Fm);
			return MakeDataPointComplex(values, "1.Ua", result);
		}

		#endregion Methods
	}

	public class PDR_ReverseSequenceFormula : CalculatedSignalFormula
	{
		#region Fields

		private readonly string mFormulaImageLatex;

        #endregion Fields

		#region Input Values

		private readonly string[] CorrectNameInputValue = new[] { "SectionNumber", "Ia", "Ib", "Ic", "1.Ua", "1.Ub", "1.Uc", "2.Ua", "2.Ub", "2.Uc", "kp", "Fm" };

		#endregion Input Values

		#region Constructors

		public PDR_ReverseSequenceFormula()
		{
			mUnit = Resources.PDR_ReverseSequenceFormulaUnit;
			mFriendlyName = Resources.PDR_ReverseSequenceFormulaFriendlyName;
			mShortName = Resources.PDR_ReverseSequenceFormulaShortName;
            mFormulaImageName = Resources.PDR_ReverseSequenceFormulaImageName;
            mFormulaImageLatex = @"{\mathop {PDR}\limits^ \cdot  _{2,\,1bus}} = \frac{{({{\mathop U\limits^ \cdot  }_{2,\,1bus}} + {k_{connect}} \cdot {{\mathop U\limits^ \cdot  }_{2,\,2bus}}) \cdot {{\mathop I\limits^* }_{2,\,1bus}} \cdot {e^{ - j \cdot {\varphi _{\max Sens}}}}}}{{\left| {{{\mathop U\limits^ \cdot  }_{2,\,1bus}} + {k_p} \cdot {{\mathop U\limits^ \cdot  }_{2,\,2bus}}} \right|}}";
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

			// Negative-sequence voltages of buses "1" and "2", and the negative-sequence current
			// from the unprefixed Ia, Ib and Ic; none of them are conjugated.
			var formulaU1 = new  Voltage.ReversedSequenceVoltageFormula("1");
			var formulaU2 = new Voltage.ReversedSequenceVoltageFormula("2");
			var formulaI = new ReversedSequenceCurrentFormula();

            Complex U1 = formulaU1.Calculate(values).A1;
            Complex U2 = formulaU2.Calculate(values).A1;
            Complex I = formulaI.Calculate(values).A1;

			var sectionNumber = (int)values["SectionNumber"].A1.Real;
			var kp = values["kp"].A1.Real;
			var Fm = values["Fm"].A1.Real / 180 * Math.PI;

			var newU = sectionNumber == 2 ? U2 + U1 * kp : U1 + U2 * kp;

			// Same angle arithmetic as the positive-sequence class, applied here to
			// negative-sequence phasors.
			var result = Complex.FromPolarCoordinates(I.Magnitude, I.Phase - newU.Phase - Fm);
			return MakeDataPointComplex(values, "1.Ua", result);
		}

		#endregion Methods
	}
}
