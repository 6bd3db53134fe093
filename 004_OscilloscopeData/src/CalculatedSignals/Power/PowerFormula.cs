/*
 * Sums per-phase active or reactive power over phases a, b and c of an optional section.
 * HarmonicNumber picks the fundamental phasor A1 or the second one A2. An unprefixed RA entry, if
 * present, overrides the active/reactive choice made in the constructor. Each phase adds
 * |U|·|I|·cos or sin of the voltage phase minus the current phase.
 */
using System;
using System.Collections.Generic;
using Oscilloscope.Data.Properties;
using static Oscilloscope.Data.ChartData;

namespace Oscilloscope.Data.CalculatedSignals.Power
{
	public class PowerFormula : CalculatedSignalFormula
	{
		protected readonly bool mReactive;
		/// <summary>
		/// Set from the constructor but overwritten by every Calculate call from HarmonicNumber.
		/// </summary>
		protected bool mUseA2;

		private readonly string mSectionName;
		private readonly string mFormulaImageLatex;

		private readonly string[] CorrectNameInputValue = new string[] { "HarmonicNumber", "Ia", "Ib", "Ic", "Ua", "Ub", "Uc" };

		public PowerFormula(bool reactive, bool useA2 = false, string sectionName = null)
		{
			mShowRms = false;
			mShowA1 = false;
			mDisplayOnVectorChart = false;
			mSectionName = sectionName;
			mReactive = reactive;
			mUseA2 = useA2;
			mUnit = mReactive ? Resources.ReactivePowerFormulaUnit : Resources.ActivePowerFormulaUnit;
			mFriendlyName = mReactive ? Resources.ReactivePowerFormulaFriendlyName : Resources.ActivePowerFormulaFriendlyName;
			mShortName = mReactive ? Resources.ReactivePowerFormulaShortName : Resources.ActivePowerFormulaShortName;
			mFormulaImageName = mReactive ? Resources.ReactivePowerFormulaImageName : Resources.ActivePowerFormulaImageName;
			if (mReactive)
			{
				mFormulaImageLatex = @"{Q_\sum } = \sum\limits_{p = a,b,c} {{U_p} \cdot {I_p} \cdot \sin ({\varphi _p})}";
			}
			else
			{
				mFormulaImageLatex = @"{P_\sum } = \sum\limits_{p = a,b,c} {{U_p} \cdot {I_p} \cdot \cos ({\varphi _p})}";
			}
		}

		/// <summary>
		/// For example, with |U| = 100, |I| = 5 and a voltage leading by π/3, active power is 250
		/// and reactive power is about 433.
		/// </summary>
		private double CalcPhasePower(DataPointComplex u, DataPointComplex i, bool reactive)
		{
			if (reactive)
			{
				if (!mUseA2)
					return u.A1.Magnitude * i.A1.Magnitude * Math.Sin(u.A1.Phase - i.A1.Phase);
				else
					return u.A2.Magnitude * i.A2.Magnitude * Math.Sin(u.A2.Phase - i.A2.Phase);
			}
			else
			{
				if (!mUseA2)
					return u.A1.Magnitude * i.A1.Magnitude * Math.Cos(u.A1.Phase - i.A1.Phase);
				else
					return u.A2.Magnitude * i.A2.Magnitude * Math.Cos(u.A2.Phase - i.A2.Phase);
			}
		}

		public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
		{
			var sectionName = mSectionName;
			if (string.IsNullOrEmpty(sectionName))
				sectionName = string.Empty;
			else
				sectionName += ".";

			if (!IsInputDataCorrect(sectionName, values, CorrectNameInputValue))
			{
				mErorInputValue = true;
				return null;
			}
			mErorInputValue = false;

			// Only 2 selects the A2 phasors; 1 and every other value use A1.
			switch ((int)values[sectionName + "HarmonicNumber"].A1.Real)
			{
				case 1: mUseA2 = false; break;
				case 2: mUseA2 = true; break;
				default: mUseA2 = false; break;
			}

			var reactive = mReactive;
			// RA is looked up without the section prefix. A nonzero value makes the sum reactive,
			// and zero makes it active, regardless of the constructor argument.
			if (values.ContainsKey("RA"))
			{
				reactive = values["RA"].A1.Real != 0;
			}

			double retValue = CalcPhasePower(values[sectionName + "Ua"], values[sectionName + "Ia"], reactive) + CalcPhasePower(values[sectionName + "Ub"], values[sectionName + "Ib"], reactive) + CalcPhasePower(values[sectionName + "Uc"], values[sectionName + "Ic"], reactive);

			return MakeDataPointComplex(values, sectionName + "Ua", retValue);
		}
	}
}
