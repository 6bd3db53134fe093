/*
 * Computes the positive-sequence current relative to a voltage formed from both sections'
 * positive-sequence voltages. SectionNumber chooses the main section. kp scales the other
 * section's voltage. When dFi is 1 and the main voltage is large enough, that voltage is rotated
 * by half their phase difference. The output keeps the current's magnitude and sets its angle to
 * the current's phase minus the combined voltage's phase.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.CalculatedSignals.Current;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;
using System.Numerics;

namespace Oscilloscope.Data.CalculatedSignals.Power
{
	public class PDR_PositiveSequenceFormula : CalculatedSignalFormula
	{
		private readonly string mFormulaImageLatex;

		private readonly string[] CorrectNameInputValue = new[] { "SectionNumber", "Ia", "Ib", "Ic", "1.Ua", "1.Ub", "1.Uc", "2.Ua", "2.Ub", "2.Uc", "kp", "dFi" };

		public PDR_PositiveSequenceFormula()
		{
			mUnit = Resources.PDR_PositiveSequenceFormulaUnit;
			mFriendlyName = Resources.PDR_PositiveSequenceFormulaFriendlyName;
			mShortName = Resources.PDR_PositiveSequenceFormulaShortName;
			mFormulaImageName = Resources.PDR_PositiveSequenceFormulaImageName;
			mFormulaImageLatex = @"{\mathop {PDR}\limits^ _{1,\,1bus}} = \frac{{({{\mathop U\limits^ }_{1,\,1bus}} + {k_{connect}} \cdot {{\mathop U\limits^ }_{1,\,2bus}} \cdot {e^{j \cdot \frac{{\Delta \varphi }}{2}}}) \cdot {{\mathop I\limits^* }_{1,\,1bus}}}}{{\left| {{{\mathop U\limits^ }_{1,\,1bus}} + {k_p} \cdot {{\mathop U\limits^ }_{1,\,2bus}}} \right|}}";
		}

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			if (!IsInputDataCorrect(string.Empty, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

			// The voltages are the positive-sequence voltages of sections 1 and 2. The current comes
			// from the unprefixed Ia/Ib/Ic inputs.
			var uSection1 = new PositiveSequenceVoltageFormula("1").Calculate(values).A1;
			var uSection2 = new PositiveSequenceVoltageFormula("2").Calculate(values).A1;
			var I = new PositiveSequenceCurrentFormula().Calculate(values).A1;

			var sectionNumber = (int)values["SectionNumber"].A1.Real;
			var delta_fi = 0.0;

			// The test against 1 is exact, so any other dFi value, such as 0.999, skips the
			// correction.
			if (values["dFi"].A1.Real == 1)
			{
				if (sectionNumber == 1)
				{
					// Below 5% of the other section's voltage the phase of this section is not
					// used. For example, magnitudes 0.04 against 1.0 keep delta_fi at 0.
					if (uSection1.Magnitude > 0.05 * uSection2.Magnitude)
						delta_fi = ToCorrectAngleRange(uSection1.Phase - uSection2.Phase, +Math.PI, -Math.PI) / 2;
					else delta_fi = 0;
				}
				else if (sectionNumber == 2)
				{
					// Section 2 uses the same rule with the roles of the two sections swapped.
					if (uSection2.Magnitude > 0.05 * uSection1.Magnitude)
						delta_fi = ToCorrectAngleRange(uSection2.Phase - uSection1.Phase, +Math.PI, -Math.PI) / 2;
					else delta_fi = 0;
				}
			}

			var k = values["kp"].A1.Real;
			var U = Complex.Zero;

			// An unknown SectionNumber leaves U at zero, whose phase is 0. The result then carries
			// the current's own angle.
			if (delta_fi == 0)
				if (sectionNumber == 1) U = uSection1 + uSection2 * k;
				else if (sectionNumber == 2) U = uSection2 + uSection1 * k;

			// The other section's voltage is turned by e^(j·delta_fi) before adding. For example,
			// delta_fi = 0.1 rotates it by 0.1 rad.
			if ((delta_fi != 0) && (sectionNumber == 1))
				U = uSection1 + uSection2 * k * Complex.FromPolarCoordinates(1, delta_fi);
			else if ((delta_fi != 0) && (sectionNumber == 2))
				U = uSection2 + uSection1 * k * Complex.FromPolarCoordinates(1, delta_fi);

			// Keyed to the unprefixed Ia entry when building the result point.
			return MakeDataPointComplex(
				values,
				"Ia",
				Complex.FromPolarCoordinates(I.Magnitude, I.Phase - U.Phase));
		}
	}
}
