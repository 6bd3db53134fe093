/*
 * Computes the current of one chosen phase relative to the opposite line voltage, combined across
 * two sections. PhasePowerPDR picks the pair: 1 gives Ia with BC, 2 gives Ib with CA, 3 gives Ic
 * with AB. This matches the TypePhasePDR values. Six LineVoltageFormula instances are built once
 * in the constructor and reused on every call. The combining of the two sections by kp and dFi
 * follows the sequence-based PDR formulas. The result keeps the current's magnitude, and its angle
 * is measured from the combined voltage and shifted back by 90°.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.CalculatedSignals.Current;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Numerics;

namespace Oscilloscope.Data.CalculatedSignals.Power
{
	public class PDR_PhaseFormula : CalculatedSignalFormula
	{
		public enum TypeBlock
		{
			[Description("Фазные напряжения")]
			Phases = 1,
			[Description("Сигнал")]
			Signal
		}

		/// <summary>
		/// The numeric values 1–3 are the ones the switch in Calculate reads from PhasePowerPDR.
		/// </summary>
		public enum TypePhasePDR
		{
			[Description("A/BC")]
			A_BC = 1,
			[Description("B/CA")]
			B_CA,
			[Description("C/AB")]
			C_AB
		}

		private readonly string mFormulaImageLatex;

		private int mCountPointPeriod;
		private int mPointCount;
		private double[,,] mCoefficientDFT;

		private readonly string[] CorrectNameInputValue = new[] { "PhasePowerPDR", "SectionNumber", "Ia", "Ib", "Ic", "1.Ua", "1.Ub", "1.Uc", "2.Ua", "2.Ub", "2.Uc", "kp", "dFi" };

		/// <summary>
		/// The six line voltages are fixed after construction. Ulin_1 and Ulin_2 are reassigned by
		/// each call to the pair chosen by the phase.
		/// </summary>
		private CalculatedSignalFormula Uab_1, Ubc_1, Uca_1, Uab_2, Ubc_2, Uca_2, Ulin_1, Ulin_2;

		public PDR_PhaseFormula(int countPointPeriod, int pointCount, double[,,] coefficientDFT)
		{
			mCountPointPeriod = countPointPeriod;
			mPointCount = pointCount;
			mCoefficientDFT = coefficientDFT;

			// The third argument is 1 for the fields named Uab, 2 for Ubc and 3 for Uca. The last
			// argument is the section prefix.
			Uab_1 = new LineVoltageFormula(mCountPointPeriod, mPointCount, mCoefficientDFT, 1, "1");
			Ubc_1 = new LineVoltageFormula(mCountPointPeriod, mPointCount, mCoefficientDFT, 2, "1");
			Uca_1 = new LineVoltageFormula(mCountPointPeriod, mPointCount, mCoefficientDFT, 3, "1");
			Uab_2 = new LineVoltageFormula(mCountPointPeriod, mPointCount, mCoefficientDFT, 1, "2");
			Ubc_2 = new LineVoltageFormula(mCountPointPeriod, mPointCount, mCoefficientDFT, 2, "2");
			Uca_2 = new LineVoltageFormula(mCountPointPeriod, mPointCount, mCoefficientDFT, 3, "2");

			mUnit = Resources.PDR_PhaseFormulaUnit;
			mFriendlyName = Resources.PDR_PhaseFormulaFriendlyName;
			mShortName = Resources.PDR_PhaseFormulaShortName;
			mFormulaImageName = Resources.PDR_PhaseFormulaImageName;
			mFormulaImageLatex = @"{\mathop {PDR}\limits^ \cdot  _{A,\,1bus}} = \frac{{({{\mathop U\limits^ }_{BC,\,1bus}} + {k_{connect}} \cdot {{\mathop U\limits^ }_{BC,\,2bus}} \cdot {e^{j \cdot \frac{{\Delta \varphi }}{2}}}) \cdot {{\mathop I\limits^* }_{A,\,1bus}} \cdot {e^{ - {{90}^^\circ }}}}}{{\left| {{{\mathop U\limits^ }_{BC,\,1bus}} + {k_p} \cdot {{\mathop U\limits^ }_{BC,\,2bus}}} \right|}}";
		}

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			if (!IsInputDataCorrect(string.Empty, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

			var phase = (int)values["PhasePowerPDR"].A1.Real;
			var I = values["Ia"].A1;
			switch (phase)
			{
				case 1: I = values["Ia"].A1;
					Ulin_1 = Ubc_1;
					Ulin_2 = Ubc_2;
					break;
				case 2: I = values["Ib"].A1;
					Ulin_1 = Uca_1;
					Ulin_2 = Uca_2;
					break;
				case 3: I = values["Ic"].A1;
					Ulin_1 = Uab_1;
					Ulin_2 = Uab_2;
					break;
			}

			var uSection1 = Ulin_1.Calculate(values).A1;
			var uSection2 = Ulin_2.Calculate(values).A1;

			var sectionNumber = (int)values["SectionNumber"].A1.Real;
			var delta_fi = 0.0;

			// The half-angle correction is used only when dFi equals 1 and the chosen section's
			// voltage is over 5% of the other's.
			if (values["dFi"].A1.Real == 1)
			{
				if (sectionNumber == 1)
				{
					if (uSection1.Magnitude > 0.05 * uSection2.Magnitude)
						delta_fi = ToCorrectAngleRange(uSection1.Phase - uSection2.Phase, +Math.PI, -Math.PI) / 2;
					else delta_fi = 0;
				}
				else if (sectionNumber == 2)
				{
					if (uSection2.Magnitude > 0.05 * uSection1.Magnitude)
						delta_fi = ToCorrectAngleRange(uSection2.Phase - uSection1.Phase, +Math.PI, -Math.PI) / 2;
					else delta_fi = 0;
				}
			}

			var k = values["kp"].A1.Real;
			var U = Complex.Zero;

			// With SectionNumber other than 1 or 2, U stays zero and its phase counts as 0.
			if (delta_fi == 0)
				if (sectionNumber == 1) U = uSection1 + uSection2 * k;
				else if (sectionNumber == 2) U = uSection2 + uSection1 * k;

			if ((delta_fi != 0) && (sectionNumber == 1))
				U = uSection1 + uSection2 * k * Complex.FromPolarCoordinates(1, delta_fi);
			else if ((delta_fi != 0) && (sectionNumber == 2))
				U = uSection2 + uSection1 * k * Complex.FromPolarCoordinates(1, delta_fi);

			// For example, a current at 0 rad against a combined voltage at 0 rad comes out at
			// -π/2, matching the e^(-90°) factor in the formula image.
			return MakeDataPointComplex(
				values,
				"Ia",
				Complex.FromPolarCoordinates(I.Magnitude, I.Phase - U.Phase - (Math.PI / 2)));
		}
	}
}
