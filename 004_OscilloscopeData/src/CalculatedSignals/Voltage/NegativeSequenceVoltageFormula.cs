/*
 * Computes the negative sequence phasor of a three-phase voltage set from the A1 phasors of a
 * section's Ua, Ub and Uc. Ub is rotated by -120 degrees and Uc by -240 degrees, the three are
 * summed, and the sum is divided by three. The instance keeps no state between calls, so it can be
 * created anew for each sample, as ResistanceFormula does.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;
using System.Numerics;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    // Формула для расчёта обратной последовательности напряжения
    public class NegativeSequenceVoltageFormula : CalculatedSignalFormula
    {
        #region Fields
        private readonly string mSectionName; // Название секции на интерфейсе
        private readonly bool mConjugate; // Сопряжённый
        private readonly string mFormulaImageLatex; // Формула в латеховском виде

        private readonly string[] CorrectNameInputValue = new string[] { ValueName.Ua, ValueName.Ub, ValueName.Uc };
        #endregion

        #region Constructors
        public NegativeSequenceVoltageFormula(string sectionName = null, bool conjugate = false)
        {
            mSectionName = sectionName;
            mConjugate = conjugate;

            mUnit = Resources.NegativeSequenceVoltageFormulaUnit;
            mFriendlyName = Resources.NegativeSequenceVoltageFormulaFriendlyName;
            mShortName = Resources.NegativeSequenceVoltageFormulaShortName;
            mFormulaImageName = Resources.NegativeSequenceVoltageFormulaImageName;

            mFormulaImageLatex = "{\\mathop U\\limits^ \\cdot  _2} = \\frac{1}{3}({\\mathop U\\limits^ \\cdot  _a} + {a^2} \\cdot {\\mathop U\\limits^ \\cdot  _b} + a \\cdot {\\mathop U\\limits^ \\cdot  _c})";
        }
        #endregion

        #region CalculatedSignalFormula methods
        // Рассчитать
        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            // A section name becomes a key prefix, so section X reads X.Ua, X.Ub and X.Uc; null or
            // empty reads the bare keys.
            string keyForResult = mSectionName;

            if (String.IsNullOrEmpty(keyForResult))
            {
                keyForResult = string.Empty;
            }
            else
            {
                keyForResult += ".";
            }

            if (!IsInputDataCorrect(keyForResult, values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }
            mErorInputValue = false;

            Complex ua = values[keyForResult + ValueName.Ua].A1;
            Complex ub = values[keyForResult + ValueName.Ub].A1;
            Complex uc = values[keyForResult + ValueName.Uc].A1;

            // Если сопряжённость
            if (mConjugate)
            {
                // Conjugating the inputs before rotation yields the conjugate of the positive
                // sequence, because each rotation factor's conjugate is the other factor.
                ua = Complex.Conjugate(ua);
                ub = Complex.Conjugate(ub);
                uc = Complex.Conjugate(uc);
            }

            // Rotating by -240 degrees is the same as rotating by +120. Balanced example: Ua =
            // 1∠0, Ub = 1∠-120 and Uc = 1∠120 become 1∠0, 1∠120 and 1∠-120. These sum to zero, so
            // U2 = 0.
            Complex ub2 = ub * Complex.FromPolarCoordinates(1, (-2) * Math.PI / 3);
            Complex uc2 = uc * Complex.FromPolarCoordinates(1, (-4) * Math.PI / 3);

            Complex u2 = ua + ub2 + uc2;

            return MakeDataPointComplex(values, keyForResult + ValueName.Ua, u2 / 3);
        }
        #endregion
    }
}
