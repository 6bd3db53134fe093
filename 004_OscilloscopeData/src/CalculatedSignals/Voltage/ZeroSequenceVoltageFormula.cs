/*
 * Computes the zero sequence voltage phasor as one third of the sum of a section's Ua, Ub and Uc
 * A1 phasors. It keeps no state between calls, and ResistanceFormula creates a fresh one per
 * sample.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;
using System.Numerics;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    // Формула для расчёта нулевой последовательности напряжения
    public class ZeroSequenceVoltageFormula : CalculatedSignalFormula
    {
        #region Fields
        private readonly string mSectionName; // Название секции на интерфейсе
        private readonly string mFormulaImageLatex; // Формула в латеховском виде

        private readonly string[] CorrectNameInputValue = new string[] { ValueName.Ua, ValueName.Ub, ValueName.Uc };
        #endregion

        #region Constructors
        public ZeroSequenceVoltageFormula(string sectionName = null)
        {
            mSectionName = sectionName;

            mUnit = Resources.ZeroSequenceVoltageFormulaUnit;
            mFriendlyName = Resources.ZeroSequenceVoltageFormulaFriendlyName;
            mShortName = Resources.ZeroSequenceVoltageFormulaShortName;
            mFormulaImageName = Resources.ZeroSequenceVoltageFormulaImageName;

            mFormulaImageLatex = "{\\mathop U\\limits^ \\cdot  _0} = \\frac{1}{3}({\\mathop U\\limits^ \\cdot  _a} + {\\mathop U\\limits^ \\cdot  _b} + {\\mathop U\\limits^ \\cdot  _c})";
        }
        #endregion

        #region CalculatedSignalFormula methods
        // Рассчитать
        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            // A non-empty section name becomes a prefix with a dot, as in X.Ua; null or empty
            // reads the bare keys.
            String keyForResult = mSectionName;
            if (String.IsNullOrEmpty(keyForResult))
            {
                keyForResult = String.Empty;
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

            // Unlike ThreeZeroSequenceVoltageFormula, this divides by three and uses phasors
            // rather than instantaneous samples. Example: the balanced set 1∠0, 1∠-120 and 1∠120
            // sums to zero, while three equal phasors of 10 give 10.
            return MakeDataPointComplex(values, keyForResult + ValueName.Ua, (values[keyForResult + ValueName.Ua].A1 +
                                                               values[keyForResult + ValueName.Ub].A1 +
                                                               values[keyForResult + ValueName.Uc].A1) / 3);
        } 
        #endregion
    }
}
