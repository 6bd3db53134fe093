/*
 * Computes the positive-sequence current of a three-phase set from the A1 complex values of phases
 * Ia, Ib and Ic, as one third of Ia plus Ib rotated by 120 degrees plus Ic rotated by 240 degrees.
 * The input keys may carry a section prefix, and the phases can be conjugated before the rotation.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Current
{
    public class StraightSequenceCurrentFormula : CalculatedSignalFormula
    {

        private readonly string mSectionName;
        private readonly bool mConjugate;
        private readonly string mFormulaImageLatex;

        public StraightSequenceCurrentFormula(string sectionName = null, bool conjugate = false)
        {
            mSectionName = sectionName;
            mConjugate = conjugate;

            mUnit = Resources.StraightSequenceCurrentFormulaUnit;
            mFriendlyName = Resources.StraightSequenceCurrentFormulaFriendlyName;
            mShortName = Resources.StraightSequenceCurrentFormulaShortName;
            mFormulaImageName = Resources.StraightSequenceCurrentFormulaImageName;
            mFormulaImageLatex = "{\\mathop I\\limits^ \\cdot  _1} = \\frac{1}{3}({\\mathop I\\limits^ \\cdot  _a} + a \\cdot {\\mathop I\\limits^ \\cdot  _b} + {a^2} \\cdot {\\mathop I\\limits^ \\cdot  _c})";
        }

        private readonly String[] CorrectNameInputValue = { "Ia", "Ib", "Ic" };

        public override DataPointComplex Calculate(Dictionary<String, DataPointComplex> values)
        {
            // With section "L1" the keys become "L1.Ia" and so on; a null or empty section uses
            // bare "Ia".
            var correctValuePrefix = mSectionName;
            if (String.IsNullOrEmpty(correctValuePrefix))
                correctValuePrefix = String.Empty;
            else
                correctValuePrefix += ".";

            #region Check correct input values

            // A failed check sets the error flag and returns null. A passing check clears the
            // flag, so an error from an earlier call does not remain.
            if (!IsInputDataCorrect(correctValuePrefix, values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }
            else
                mErorInputValue = false;

            #endregion

            Complex ia = values[correctValuePrefix + "Ia"].A1;
            Complex ib = values[correctValuePrefix + "Ib"].A1;
            Complex ic = values[correctValuePrefix + "Ic"].A1;

            if (mConjugate)
            {
                ia = Complex.Conjugate(ia);
                ib = Complex.Conjugate(ib);
                ic = Complex.Conjugate(ic);
            }

            // This is the unit operator a = 1∠120°, and mult2key is a² = 1∠240°.
            var mult1key = Complex.FromPolarCoordinates(1, 2 * Math.PI / 3);
            var mult1 = ib * mult1key;

            var mult2key = Complex.FromPolarCoordinates(1, 4 * Math.PI / 3);
            var mult2 = ic * mult2key;

            // For the balanced set Ia=1∠0°, Ib=1∠-120° and Ic=1∠120°, both rotated terms become
            // 1∠0°. The sum is 3, so the result is 1.
            var summ = ia + mult1 + mult2;
            return MakeDataPointComplex(values, correctValuePrefix + "Ia", summ / 3.0);
        }
    }
}
