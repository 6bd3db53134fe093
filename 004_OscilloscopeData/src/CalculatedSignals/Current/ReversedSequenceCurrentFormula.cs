/*
 * Computes the negative-sequence component of a three-phase current set: one third of Ia, plus Ib
 * turned by −120°, plus Ic turned by −240°. Phase keys carry an optional section prefix followed
 * by a dot. When the conjugate option is set, each phasor is replaced by its conjugate before they
 * are combined. The result is passed to MakeDataPointComplex together with the section's Ia key.
 */
using static Oscilloscope.Data.ChartData;
using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;

namespace Oscilloscope.Data.CalculatedSignals.Current
{
    public class ReversedSequenceCurrentFormula: CalculatedSignalFormula
    {
        #region Fields

        private readonly string sectionName;
        private readonly bool mConjugate;
        private readonly string mFormulaImageLatex;
        #endregion Fields

        #region Input Values

        /// <summary>
        /// Bare names. The section prefix is supplied to the input check separately.
        /// </summary>
        private readonly string[] CorrectNameInputValue = new[] { "Ia", "Ib", "Ic" };

        #endregion Input Values

        #region Constructors

        public ReversedSequenceCurrentFormula(string sectionName = null, bool conjugate = false)
        {
            this.sectionName = sectionName;
            mConjugate = conjugate;
            mUnit = Resources.ReversedSequenceCurrentFormulaUnit;
            mFriendlyName = Resources.ReversedSequenceCurrentFormulaFriendlyName;
            mShortName = Resources.ReversedSequenceCurrentFormulaShortName;
            mFormulaImageName = Resources.ReversedSequenceCurrentFormulaImageName;
            mFormulaImageLatex = @"{\mathop I\limits^ \cdot  _2} = \frac{1}{3}({\mathop I\limits^ \cdot  _a} + {a^2} \cdot {\mathop I\limits^ \cdot  _b} + a \cdot {\mathop I\limits^ \cdot  _c})";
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

            // When IsInputDataCorrect rejects the prefixed keys, the error flag is set and null is
            // returned. AllegedPartCurrentFormula and RealPartCurrentFormula then return null as
            // well.
            if (!IsInputDataCorrect(sectionName, values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }

            mErorInputValue = false;

            var Ia = values[sectionName + "Ia"].A1;
            var Ib = values[sectionName + "Ib"].A1;
            var Ic = values[sectionName + "Ic"].A1;

            // Conjugating the inputs reverses their rotation. The positive-sequence set 1,
            // 1∠−120°, 1∠120° becomes 1, 1∠120°, 1∠−120°, which this formula maps to 1 instead of
            // 0.
            if (mConjugate)
            {
                Ia = Complex.Conjugate(Ia);
                Ib = Complex.Conjugate(Ib);
                Ic = Complex.Conjugate(Ic);
            }
            // The two rotations equal a² and a, where a = 1∠120°. For a balanced set Ia = 1, Ib =
            // 1∠120°, Ic = 1∠−120°, both rotated terms become 1, so the result is 3/3 = 1.
            var Ib1 = Ib*Complex.FromPolarCoordinates(1, -2*Math.PI/3);
            var Ic1 = Ic*Complex.FromPolarCoordinates(1, -4*Math.PI/3);
            var I = Ia + Ib1 + Ic1;

            return MakeDataPointComplex(values, sectionName + "Ia", I/3);
        }

        #endregion Methods
    }
}
