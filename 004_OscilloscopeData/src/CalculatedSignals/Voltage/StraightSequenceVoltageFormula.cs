/*
 * Computes the positive-sequence component of a three-phase voltage set: one third of Ua, plus Ub
 * turned by +120°, plus Uc turned by +240°. Keys take the optional section name plus a dot. The
 * conjugate option replaces each phasor by its conjugate first.
 * AngleStraightSequenceVoltageDerivativeFormula derives from this class, and the PDR and power
 * formulas build instances of it on each call.
 */
using static Oscilloscope.Data.ChartData;
using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    public class StraightSequenceVoltageFormula: CalculatedSignalFormula
    {
        #region Fields

        /// <summary>
        /// Stored without the dot. Calculate appends the dot on every call.
        /// </summary>
        protected readonly string sectionName;
        protected readonly bool mConjugate;
        private readonly string mFormulaImageLatex;

        #endregion Fields

        #region Input Values

        /// <summary>
        /// Bare names. The section prefix is passed to the input check separately.
        /// </summary>
        private readonly string[] CorrectNameInputValue = new[] { "Ua", "Ub", "Uc" };

        #endregion Input Values

        #region Constructors

        public StraightSequenceVoltageFormula(string sectionName = null, bool conjugate = false)
        {
            this.sectionName = sectionName;
            mConjugate = conjugate;
            mUnit = Resources.StraightSequenceVoltageFormulaUnit;
            mFriendlyName = Resources.StraightSequenceVoltageFormulaFriendlyName;
            mShortName = Resources.StraightSequenceVoltageFormulaShortName;
            mFormulaImageName = Resources.StraightSequenceVoltageFormulaImageName;
            mFormulaImageLatex = @"{\mathop U\limits^ \cdot  _1} = \frac{1}{3}({\mathop U\limits^ \cdot  _a} + a \cdot {\mathop U\limits^ \cdot  _b} + {a^2} \cdot {\mathop U\limits^ \cdot  _c})";
        }

        #endregion Constructors

        #region Methods

        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            var sectionName = this.sectionName;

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

            var Ua = values[sectionName + "Ua"].A1;
            var Ub = values[sectionName + "Ub"].A1;
            var Uc = values[sectionName + "Uc"].A1;

            if (mConjugate)
            {
                Ua = Complex.Conjugate(Ua);
                Ub = Complex.Conjugate(Ub);
                Uc = Complex.Conjugate(Uc);
            }

            // Rotating by +120° and +240° lines up a positive-sequence set. Ua = 1, Ub = 1∠−120°,
            // Uc = 1∠120° give three terms of 1 each, so U/3 = 1, while a negative-sequence set
            // sums to 0.
            var Ub1 = Ub*Complex.FromPolarCoordinates(1, 2*Math.PI/3);
            var Uc1 = Uc*Complex.FromPolarCoordinates(1, 4*Math.PI/3);
            var U = Ua + Ub1 + Uc1;

            return MakeDataPointComplex(values, sectionName + "Ua", U/3);
        }

        #endregion Methods
    }
}
