/*
 * Computes the positive sequence phasor of a three-phase voltage set from the A1 phasors of a
 * section's Ua, Ub and Uc. Ub is rotated by +120 degrees and Uc by +240 degrees, then both are
 * summed with Ua and divided by three. It keeps no state between calls.
 * AnglePositiveSequenceVoltageDerivativeFormula derives from it, and ResistanceFormula creates new
 * instances of it per sample.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    // Формула для расчёта прямой последовательности напряжения
    public class PositiveSequenceVoltageFormula : CalculatedSignalFormula
    {
        #region Fields
        /// <summary>
        /// Protected and writable so a derived class can set the section after calling this
        /// constructor with none.
        /// </summary>
        protected string mSectionName; // Название секции на интерфейсе
        protected readonly bool mConjugate; // Сопряжённый
        private readonly string mFormulaImageLatex; // Формула в латеховском виде

        private readonly string[] CorrectNameInputValue = new string[] { ValueName.Ua, ValueName.Ub, ValueName.Uc };
        #endregion

        #region Constructors
        public PositiveSequenceVoltageFormula(string sectionName = null, bool conjugate = false)
        {
            mSectionName = sectionName;
            mConjugate = conjugate;

            mUnit = Resources.PositiveSequenceVoltageFormulaUnit;
            mFriendlyName = Resources.PositiveSequenceVoltageFormulaFriendlyName;
            mShortName = Resources.PositiveSequenceVoltageFormulaShortName;
            mFormulaImageName = Resources.PositiveSequenceVoltageFormulaImageName;

            mFormulaImageLatex = "{\\mathop U\\limits^ \\cdot  _1} = \\frac{1}{3}({\\mathop U\\limits^ \\cdot  _a} + a \\cdot {\\mathop U\\limits^ \\cdot  _b} + {a^2} \\cdot {\\mathop U\\limits^ \\cdot  _c})";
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

            Complex ua = values[keyForResult + ValueName.Ua].A1;
            Complex ub = values[keyForResult + ValueName.Ub].A1;
            Complex uc = values[keyForResult + ValueName.Uc].A1;

            // Если сопряжённость
            if (mConjugate)
            {
                // Conjugating before rotation gives the conjugate of the negative sequence result,
                // since each rotation factor's conjugate is the other factor.
                ua = Complex.Conjugate(ua);
                ub = Complex.Conjugate(ub);
                uc = Complex.Conjugate(uc);
            }

            // Balanced example: Ua = 1∠0, Ub = 1∠-120 and Uc = 1∠120 all turn into 1∠0. The sum is
            // 3 and the result is 1∠0.
            Complex ub2 = ub * Complex.FromPolarCoordinates(1, 2 * Math.PI / 3);
            Complex uc2 = uc * Complex.FromPolarCoordinates(1, 4 * Math.PI / 3);

            // Three times the positive sequence value until the division below.
            Complex u1 = ua + ub2 + uc2;

            // return value
            return MakeDataPointComplex(values, keyForResult + ValueName.Ua, u1 / 3);
        } 
        #endregion
    }
}
