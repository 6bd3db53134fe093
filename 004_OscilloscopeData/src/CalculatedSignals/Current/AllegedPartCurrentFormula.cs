/*
 * Produces the imaginary part of one chosen current phasor as a complex value whose real part is
 * zero. Each call reads a type code from the real part of the "i.SectionCurrent" entry. It takes
 * the phasor from the negative-sequence formula, from the positive-sequence formula, or from the
 * section's "I" entry, and then drops the real part. Both inner sequence formulas are built once
 * in the constructor with the same section and conjugation settings. A per-call counter cycles
 * over the length of Points and replaces that array with a fresh one each time it wraps.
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

    public class AllegedPartCurrentFormula : CalculatedSignalFormula
    {
        #region Fields

        /// <summary>
        /// Section prefix stored without the dot. Null or empty means the keys are read with no
        /// prefix.
        /// </summary>
        private readonly string sectionName;

        private readonly bool mConjugate;
        /// <summary>
        /// Built once and reused on every call. It reads the same section's Ia, Ib and Ic,
        /// conjugated when mConjugate is set.
        /// </summary>
        private readonly ReversedSequenceCurrentFormula reversedSequence;
        private readonly StraightSequenceCurrentFormula straightSequence;
        private readonly string mFormulaImageLatex;
        /// <summary>
        /// Replaced by a new array of the same length whenever xLimitIndex wraps, so a reference
        /// taken earlier still points at the old array.
        /// </summary>
        public DataPoint[] Points;
        #endregion Fields

        #region Input Values

        private readonly string[] CorrectNameInputValue = new[] { "Ia", "Ib", "Ic", "I" };

        #endregion Input Values

        /// <summary>
        /// Starts at -1 so that the first call's increment makes it 0.
        /// </summary>
        private int xLimitIndex = -1;

        #region Constructors

        public AllegedPartCurrentFormula(int pointCount, string sectionName = null, bool conjugate = false)
        {
            Points = new DataPoint[pointCount];
            this.sectionName = sectionName;
            mConjugate = conjugate;
            reversedSequence = new ReversedSequenceCurrentFormula(sectionName, mConjugate);
            straightSequence = new StraightSequenceCurrentFormula(sectionName, mConjugate);
            mUnit = Resources.AllegedPartCurrentFormulaUnit;
            mFriendlyName = Resources.AllegedPartCurrentFormulaFriendlyName;
            mShortName = Resources.AllegedPartCurrentFormulaShortName;
            mFormulaImageName = Resources.AllegedPartCurrentFormulaImageName;
            mFormulaImageLatex = @"{I_{{\mathop{\rm Im}\nolimits} }} = {\mathop{\rm Im}\nolimits} ({\mathop I\limits^ \cdot  _x})";
        }

        #endregion Constructors

        #region Methods

        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            // Example with pointCount 3: calls give indexes 0, 1 and 2, then 0 again with a new
            // Points array. With pointCount 0, every call wraps.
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
            // The cast truncates toward zero, so a stored 2.9 selects case 2.
            var sectionCurrentType = (int) values["i.SectionCurrent"].A1.Real;
            DataPointComplex dataPointComplex;
            // A type code that matches no case leaves this at zero, so the result is 0 + 0j rather
            // than null.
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
                    // Reads the section-prefixed "I" entry directly, with no conjugation applied.
                    complex = values[sectionName + "I"].A1;
                    break;
            }

            // Only the imaginary part survives, so 3 + 4j becomes 0 + 4j.
            return MakeDataPointComplex(values, sectionName + "Ia", new Complex(0, complex.Imaginary));
        }

        public enum TypeBlock
        {
            [Description("Фазные токи")]
            Phases = 1,

            [Description("Сигнал")]
            Signal = 2
        }

        /// <summary>
        /// The numeric values of these members are the codes that the switch compares with the
        /// "i.SectionCurrent" entry.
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
