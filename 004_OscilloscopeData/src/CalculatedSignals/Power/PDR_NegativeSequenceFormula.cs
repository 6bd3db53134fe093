/*
 * Computes the negative-sequence current of one section relative to a voltage that combines both
 * sections' negative-sequence voltages. SectionNumber selects which section's voltage is the main
 * one. The kp factor scales the other section's voltage, and dFi = 1 allows a half-angle
 * correction between the two. The result has the current's magnitude and its angle measured from
 * the combined voltage.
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
	public class PDR_NegativeSequenceFormula : CalculatedSignalFormula
	{
		private readonly string mFormulaImageLatex;

		/// <summary>
		/// Voltages use the section prefixes "1." and "2."; the currents are unprefixed.
		/// </summary>
		private readonly string[] CorrectNameInputValue = new[] { "SectionNumber", "Ia", "Ib", "Ic", "1.Ua", "1.Ub", "1.Uc", "2.Ua", "2.Ub", "2.Uc", "kp", "dFi" };

		public PDR_NegativeSequenceFormula()
		{
			mUnit = Resources.PDR_NegativeSequenceFormulaUnit;
			mFriendlyName = Resources.PDR_NegativeSequenceFormulaFriendlyName;
			mShortName = Resources.PDR_NegativeSequenceFormulaShortName;
			mFormulaImageName = Resources.PDR_NegativeSequenceFormulaImageName;
			mFormulaImageLatex = @"{\mathop {PDR}\limits^ _{2,\,1bus}} = \frac{{({{\mathop U\limits^ }_{2,\,1bus}} + {k_{connect}} \cdot {{\mathop U\limits^ }_{2,\,2bus}} \cdot {e^{j \cdot \frac{{\Delta \varphi }}{2}}}) \cdot {{\mathop I\limits^* }_{2,\,1bus}}}}{{\left| {{{\mathop U\limits^ }_{2,\,1bus}} + {k_p} \cdot {{\mathop U\limits^ }_{2,\,2bus}}} \right|}}";

		}

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			if (!IsInputDataCorrect(string.Empty, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

			var uSection1 = new NegativeSequenceVoltageFormula("1").Calculate(values).A1;
			var uSection2 = new NegativeSequenceVoltageFormula("2").Calculate(values).A1;
			var I = new NegativeSequenceCurrentFormula().Calculate(values).A1;

			var sectionNumber = (int)values["SectionNumber"].A1.Real;
			var delta_fi = 0.0;

			// The correction applies only when dFi is exactly 1. It also needs the selected
			// section's voltage to be over 5% of the other's. For example, phases of 0.4 and 0.2
			// give delta_fi = 0.1.
			if (values["dFi"].A1.Real == 1)
			{
				if (sectionNumber == 1)
				{
					if (uSection1.Magnitude > 0.05*uSection2.Magnitude)
						delta_fi = ToCorrectAngleRange(uSection1.Phase-uSection2.Phase, +Math.PI, -Math.PI)/2;
					else delta_fi = 0;
				}
				else if (sectionNumber == 2)
				{
					if (uSection2.Magnitude > 0.05 * uSection1.Magnitude)
						delta_fi = ToCorrectAngleRange(uSection2.Phase - uSection1.Phase, +Math.PI, -Math.PI)/2;
					else delta_fi = 0;
				}
			}

			var k = values["kp"].A1.Real;
			var U = Complex.Zero;

			// When no correction applies, the other section's voltage is just scaled by k. If
			// SectionNumber is neither 1 nor 2, U stays zero, its phase is 0, and the result angle
			// is the current's own.
			if (delta_fi == 0)
				if (sectionNumber == 1) U = uSection1 + uSection2*k;
				else if (sectionNumber == 2) U = uSection2 + uSection1*k;

			if ((delta_fi != 0) && (sectionNumber == 1))
				U = uSection1 + uSection2*k*Complex.FromPolarCoordinates(1,delta_fi);
			else if ((delta_fi != 0) && (sectionNumber == 2))
				U = uSection2 + uSection1*k*Complex.FromPolarCoordinates(1,delta_fi);

			// Only the angle changes: the current phasor is rotated so that U lies at angle 0.
			return MakeDataPointComplex(
				values,
				"Ia",
				Complex.FromPolarCoordinates(I.Magnitude, I.Phase-U.Phase));
		}
	}
}
