/*
 * Computes the negative-sequence component of a three-phase voltage set: one third of Ua, plus Ub
 * turned by −120°, plus Uc turned by −240°. Keys take the optional section name plus a dot, so
 * section "1" reads "1.Ua", "1.Ub" and "1.Uc", which is how PDR_ReverseSequenceFormula uses it.
 * When conjugate is set, each phasor is conjugated before the combination.
 */
using static Oscilloscope.Data.ChartData;
using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    public class ReversedSequenceVoltageFormula: CalculatedSignalFormula
    {
        #region Fields

        private readonly string mSectionName;
        private readonly bool mConjugate;
        private readonly string mFormulaImageLatex;

        #endregion Fields

        #region Input Values

        private readonly string[] CorrectNameInputValue = new[] { "Ua", "Ub", "Uc" };

        #endregion Input Values

        #region Constructors

        public ReversedSequenceVoltageFormula(string sectionName = null, bool conjugate = false)
        {
            mSectionName = sectionName;
            mConjugate = conjugate;
            mUnit = Resources.ReversedSequenceVoltageFormulaUnit;
            mFriendlyName = Resources.ReversedSequenceVoltageFormulaFriendlyName;
            mShortName = Resources.ReversedSequenceVoltageFormulaShortName;
            mFormulaImageName = Resources.ReversedSequenceVoltageFormulaImageName;
            mFormulaImageLatex = @"{\mathop U\limits^ \cdot  _2} = \frac{1}{3}({\mathop U\limits^ \cdot  _a} + {a^2} \cdot {\mathop U\limits^ \cdot  _b} + a \cdot {\mathop U\limits^ \cdot  _c})";
        }

        #endregion Constructors

        #region Methods

        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            string sectionName = mSectionName;

            if (string.IsNullOrEmpty(sectionName))
            { sectionName = string.Empty; }
            else
            { sectionName += "."; }

            // If the input check fails, the error flag is set and null is returned before any
            // entry is read.
            if (!IsInputDataCorrect(sectionName, values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }

            mErorInputValue = false;

            var Ua = values[sectionName + "Ua"].A1;
            var Ub = values[sectionName + "Ub"].A1;
            var Uc = values[sectionName + "Uc"].A1;

            if (mConjugate)
            {
                Ua = Complex.Conjugate(Ua);
                Ub = Complex.Conjugate(Ub);
                Uc = Complex.Conjugate(Uc);
            }

            // An equal set Ua = Ub = Uc = 1 gives 1 + 1∠−120° + 1∠−240° = 0, so a pure
            // zero-sequence input yields 0.
            var Ub1 = Ub*Complex.FromPolarCoordinates(1, -2*Math.PI/3);
            var Uc1 = Uc*Complex.FromPolarCoordinates(1, -4*Math.PI/3);
            var U = Ua + Ub1 + Uc1;

            // Dividing by 3 makes a balanced negative-sequence set return its phase-a phasor; for
            // example, Ua = 1 returns 1.
            return MakeDataPointComplex(values, sectionName + "Ua", U/3);
        }

        #endregion Methods
    }
}
