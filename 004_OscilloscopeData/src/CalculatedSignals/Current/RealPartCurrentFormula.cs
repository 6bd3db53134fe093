/*
 * Produces the real part of one chosen current phasor as a complex value whose imaginary part is
 * zero. Each call reads a type code from the real part of the "i.SectionCurrent" entry. It takes
 * the phasor from the negative-sequence formula, from the positive-sequence formula, or from the
 * section's "I" entry, and then drops the imaginary part. Both inner sequence formulas are created
 * once in the constructor and share its section and conjugation settings. A per-call counter runs
 * over the length of Points and swaps in a fresh array whenever it wraps.
 */
namespace Oscilloscope.Data.CalculatedSignals.Current
{
    using static Oscilloscope.Data.ChartData;
    using OxyPlot;
    using Oscilloscope.Common;
    using Oscilloscope.Data.Properties;
    using System.Collections.Generic;
    using System.Numerics;
    using System.ComponentModel;

    public class RealPartCurrentFormula : CalculatedSignalFormula
    {
        #region Fields

        /// <summary>
        /// Section prefix stored without the dot. Null or empty means keys with no prefix.
        /// </summary>
        private readonly string sectionName;

        private readonly bool mConjugate;
        /// <summary>
        /// Created once and reused. It reads the section's Ia, Ib and Ic and conjugates them when
        /// conjugate was passed as true.
        /// </summary>
        private readonly ReversedSequenceCurrentFormula reversedSequence;
        private readonly StraightSequenceCurrentFormula straightSequence;
        private readonly string mFormulaImageLatex;
        /// <summary>
        /// Swapped for a new array of the same length on each wrap of xLimitIndex.
        /// </summary>
        public DataPoint[] Points;
        #endregion Fields

        #region Input Values

        private readonly string[] CorrectNameInputValue = new[] { "Ia", "Ib", "Ic", "I" };

        #endregion Input Values

        /// <summary>
        /// Set to -1 so that the first increment lands on index 0.
        /// </summary>
        private int xLimitIndex = -1;

        #region Constructors

        public RealPartCurrentFormula(int pointCount, string sectionName = null, bool conjugate = false)
        {
            Points = new DataPoint[pointCount];
            this.sectionName = sectionName;
            mConjugate = conjugate;
            reversedSequence = new ReversedSequenceCurrentFormula(sectionName, conjugate);
            straightSequence = new StraightSequenceCurrentFormula(sectionName, conjugate);
            mUnit = Resources.RealPartCurrentFormulaUnit;
            mFriendlyName = Resources.RealPartCurrentFormulaFriendlyName;
            mShortName = Resources.RealPartCurrentFormulaShortName;
            mFormulaImageName = Resources.RealPartCurrentFormulaImageName;
            mFormulaImageLatex = @"{I_{{\mathop{\rm Re}\nolimits} }} = {\mathop{\rm Re}\nolimits} ({\mathop I\limits^ \cdot  _x})";
        }

        #endregion Constructors

        #region Methods

        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            // With pointCount 4, the indexes run 0, 1, 2, 3, then back to 0 with a new array. A
            // pointCount of 0 wraps on every call.
            xLimitIndex++;
            if (xLimitIndex >= Points.Length)
            {
                xLimitIndex = 0;
                Points = new DataPoint[Points.Length];
            }

            var sectionName = this.sectionName;

            if (string.IsNullOrEmpty(sectionName))
            { sectionName = string.Empty; }
            else
            { sectionName += "."; }

            // The "i.SectionCurrent" key is read without the section prefix, and is checked so.
            if (!IsInputDataCorrect(sectionName, values, CorrectNameInputValue) || !values.ContainsKey("i.SectionCurrent"))
            {
                mErorInputValue = true;
                return null;
            }
            mErorInputValue = false;
            // Truncating cast, so 3.5 selects the phase-current case.
            var sectionCurrentType = (int) values["i.SectionCurrent"].A1.Real;
            DataPointComplex dataPointComplex;
            // Stays 0 + 0j when the code is none of 1, 2 or 3, and the method then returns a zero
            // value rather than null.
            Complex complex = new Complex();
            switch (sectionCurrentType)
            {
                case (int) TypeCurrent.ReversedSequenceCurrent:
                    dataPointComplex = reversedSequence.Calculate(values);
                    if (dataPointComplex == null) return null;
                    complex = dataPointComplex.A1;
                    break;

                case (int) TypeCurrent.StraightSequence:
                    dataPointComplex = straightSequence.Calculate(values);
                    if (dataPointComplex == null) return null;
                    complex = dataPointComplex.A1;
                    break;

                case (int) TypeCurrent.Phase:
                    // Takes the section-prefixed "I" entry as is, without conjugation.
                    complex = values[sectionName + "I"].A1;
                    break;
            }

            // Only the real part is kept, so 3 + 4j becomes 3 + 0j.
            return MakeDataPointComplex(values, sectionName + "Ia", new Complex(complex.Real, 0));
        }

        public enum TypeBlock
        {
            [Description("Фазные токи")]
            Phases = 1,

            [Description("Сигнал")]
            Signal = 2
        }

        /// <summary>
        /// Member values 1, 2 and 3 are the codes matched against the "i.SectionCurrent" entry in
        /// the switch.
        /// </summary>
        public enum TypeCurrent
        {
            [Description("Обратная последовательность")]
            ReversedSequenceCurrent = 1,

            [Description("Прямая последовательность")]
            StraightSequence = 2,

            [Description("Фазный ток")]
            Phase = 3
        }

        #endregion Methods
    }
}
