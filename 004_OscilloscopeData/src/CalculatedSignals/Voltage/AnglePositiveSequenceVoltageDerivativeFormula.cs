/*
 * Measures how fast the positive sequence voltage magnitude changes between successive calls and
 * reports that slope as an angle in degrees. Each call recomputes the positive sequence from the
 * section's Ua, Ub and Uc and compares its magnitude with the one kept from the previous call. The
 * scaled difference is then converted with the arctangent. The instance keeps the previous
 * magnitude and a call counter, so calls must arrive in sample order and one instance serves one
 * signal.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    // Формула для расчёта угла производной прямой последовательности напряжения
    public class AnglePositiveSequenceVoltageDerivativeFormula : PositiveSequenceVoltageFormula
    {
        #region Fields
        private readonly int mPointCount;
        private readonly int mCountPointPeriod;
        private readonly double mFrequency;

        /// <summary>
        /// Magnitude from the previous call; it is overwritten on every valid call, warm-up calls
        /// included.
        /// </summary>
        private double mPointMemory;
        private int xLimitIndex;

        private readonly string mFormulaImageLatex; // Формула в латеховском виде

        private readonly string[] CorrectNameInputValue = new string[] { ValueName.Ua, ValueName.Ub, ValueName.Uc };
        #endregion

        #region Constructors
        /// <summary>
        /// The base receives no section. mSectionName, declared protected and writable in the base,
        /// is set right after, so the inherited field carries this section. The display flags are
        /// switched off for this derived signal.
        /// </summary>
        public AnglePositiveSequenceVoltageDerivativeFormula(string sectionName = null, bool conjugate = false, int pointCount = 0, int countPointPeriod = 32, int frequency = 50)
            : base(null, false)
        {
            mSectionName = sectionName;
            mShowRms = false;
            mShowA1 = false;
            mDisplayOnVectorChart = false;

            mPointCount = pointCount;
            mCountPointPeriod = countPointPeriod;
            mFrequency = frequency;

            mUnit = Resources.AnglePositiveSequenceVoltageDerivativeFormulaUnit;
            mFriendlyName = Resources.AnglePositiveSequenceVoltageDerivativeFormulaFriendlyName;
            mShortName = Resources.AnglePositiveSequenceVoltageDerivativeFormulaShortName;
            mFormulaImageName = Resources.AnglePositiveSequenceVoltageDerivativeFormulaImageName;

            mFormulaImageLatex = "\\varphi \\frac{{d{U_1}}}{{dt}} = arctg(\\frac{{{U_{1,n + 1}} - {U_{1,n}}}}{{{t_{n + 1}} - {t_n}}})";
        }
        #endregion

        #region CalculatedSignalFormula methods
        // Рассчитать
        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            String keyForResult = mSectionName;
            if (String.IsNullOrEmpty(keyForResult))
                keyForResult = String.Empty;
            else
                keyForResult += ".";

            // Если неправильно задано имя, то выходим из функции
            if (!IsInputDataCorrect(keyForResult, values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }
            mErorInputValue = false;

            // xLimitIndex counts calls; after mPointCount calls it wraps to 0 and the stored
            // previous magnitude is cleared, so each sweep starts fresh. A pointCount of 0 never
            // wraps it.
            xLimitIndex++;
            if (mPointCount > 0 && xLimitIndex >= mPointCount)
            {
                xLimitIndex = 0;
                mPointMemory = 0;
            }

            // A new positive sequence instance reads the same section's Ua, Ub, Uc.
            double positiveSequence = new PositiveSequenceVoltageFormula(mSectionName, false).Calculate(values).A1.Magnitude;

            double delt = 0;
            // The counter starts at 0, so with the default 32 the first slope appears on the 33rd
            // call, when mPointMemory already holds the 32nd magnitude. The scale factor is
            // mCountPointPeriod * mFrequency / 1000, which is 1.6 for 32 and 50. A rise from 100
            // to 100.5 then gives delt 0.8 and an angle of about 38.7 degrees.
            if (xLimitIndex > mCountPointPeriod)
            {
                delt = (positiveSequence - mPointMemory) * mCountPointPeriod * mFrequency / 1000;
            }

            mPointMemory = positiveSequence;

            // The arctangent keeps the result between -90 and 90 degrees; warm-up calls give 0.
            double angle = Math.Atan(delt) * 180 / Math.PI;

            return MakeDataPointComplex(values, keyForResult + ValueName.Ua, angle);
        } 
        #endregion
    }
}
