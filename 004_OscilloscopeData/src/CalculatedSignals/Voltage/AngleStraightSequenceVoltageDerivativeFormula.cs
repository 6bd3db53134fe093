/*
 * Turns the rate of change of the positive-sequence voltage magnitude into an angle in degrees.
 * Each valid call computes the section's positive-sequence magnitude through a fresh
 * StraightSequenceVoltageFormula. It subtracts the magnitude kept from the previous call, scales
 * the difference and takes its arctangent. The previous magnitude and a call counter live in
 * fields, so calls must arrive in sample order, one per point. The output stays 0 for the first
 * countPointPeriod calls after construction or after a reset.
 */
using static Oscilloscope.Data.ChartData;
using System;
using System.Collections.Generic;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    public class AngleStraightSequenceVoltageDerivativeFormula: StraightSequenceVoltageFormula
    {
        #region Fields

        private readonly string mSectionName;
        /// <summary>
        /// Reset period counted in calls. A value of 0 or less disables resets.
        /// </summary>
        private readonly int mPointCount;
        private readonly int mCountPointPeriod;
        private readonly double mFrequency;
        /// <summary>
        /// Magnitude from the previous valid call. It is cleared to 0 on reset.
        /// </summary>
        private double mPointMemory;
        /// <summary>
        /// Counts valid calls, so the first call after construction makes it 1.
        /// </summary>
        private int xLimitIndex;
        private readonly string mFormulaImageLatex;

        #endregion Fields

        #region Input Values

        private readonly string[] CorrectNameInputValue = new[] { "Ua", "Ub", "Uc" };

        #endregion Input Values

        #region Constructors

        /// <summary>
        /// The base constructor is called with no section and no conjugation. The inner formula
        /// built in Calculate reads the same section's Ua, Ub, Uc, with no conjugation.
        /// </summary>
        public AngleStraightSequenceVoltageDerivativeFormula(string sectionName = null, bool conjugate = false, int pointCount = 0, int countPointPeriod = 32, int frequency = 50) : base(null, false)
        {
            mShowRms = false;
            mShowA1 = false;
            mDisplayOnVectorChart = false;
            mSectionName = sectionName;
            mPointCount = pointCount;
            mCountPointPeriod = countPointPeriod;
            mFrequency = frequency;
            mUnit = Resources.AngleStraightSequenceVoltageDerivativeFormulaUnit;
            mFriendlyName = Resources.AngleStraightSequenceVoltageDerivativeFormulaFriendlyName;
            mShortName = Resources.AngleStraightSequenceVoltageDerivativeFormulaShortName;
            mFormulaImageName = Resources.AngleStraightSequenceVoltageDerivativeFormulaImageName;
            mFormulaImageLatex = @"\varphi \frac{{d{U_1}}}{{dt}} = arctg(\frac{{{U_{1,n + 1}} - {U_{1,n}}}}{{{t_{n + 1}} - {t_n}}})";
        }

        #endregion Constructors

        #region Methods

        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            var sectionName = mSectionName;

            if (string.IsNullOrEmpty(sectionName))
            { sectionName = string.Empty; }
            else
            { sectionName += "."; }

            if (!IsInputDataCorrect(sectionName, values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }

            mErorInputValue = false;
            // The index is advanced once per valid call. When it reaches mPointCount, both the
            // index and the stored previous magnitude are reset. The default pointCount of 0
            // never resets them.
            xLimitIndex++;
            if (mPointCount > 0 && xLimitIndex >= mPointCount)
            {
                xLimitIndex = 0;
                mPointMemory = 0;
            }

            var f = new StraightSequenceVoltageFormula(mSectionName, false);
            var I1 = f.Calculate(values).A1.Magnitude;
            double a = 0;
            // The scale is countPointPeriod·frequency/1000, which is 1.6 with the defaults of 32
            // and 50. Example: a magnitude rising from 100 to 100.5 gives a = 0.8 and an angle of
            // about 38.7°. Calls whose index is at most mCountPointPeriod leave a at 0.
            if (xLimitIndex > mCountPointPeriod) { a = (I1 - mPointMemory) * mCountPointPeriod * mFrequency / 1000; }
            // Stored even while a is held at 0, so the first non-zero result already uses the
            // previous call's magnitude.
            mPointMemory = I1;

            // Atan keeps the result between −90° and 90°.
            var angle = Math.Atan(a) * 180 / Math.PI;
            return MakeDataPointComplex(values, sectionName + "Ua", angle);
        }

        #endregion Methods
    }
}
