using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Oscilloscope.Common;
using OxyPlot;
using static Oscilloscope.Data.ChartData;

namespace Oscilloscope.Data.CalculatedSignals
{
    /// <summary>
    /// Base of the calculated-signal formulas. Each formula reads its inputs, keyed by name, from
    /// one sample of the source charts and returns the result for that sample, placed at the time
    /// of one of the inputs.
    /// </summary>
    public abstract class CalculatedSignalFormula
    {
        protected string mUnit;
        protected string mFriendlyName;
        protected string mShortName;
        protected string mFormulaImageName;

        protected bool mShowRms = true;
        protected bool mShowA1 = true;
        protected bool mDisplayOnVectorChart = true;
        protected bool mUseMultipleUnit = true;
        protected bool mUseComplexChartFormula;
        protected bool mUsePointValues;

        /// <summary>
        /// Set when the last Calculate call lacked an expected input and returned null.
        /// </summary>
        protected bool mErorInputValue;

        public string Unit => mUnit;
        public string FriendlyName => mFriendlyName;
        public string ShortName => mShortName;
        public string FormulaImageName => mFormulaImageName;
        public bool ShowRms => mShowRms;
        public bool ShowA1 => mShowA1;
        public bool DisplayOnVectorChart => mDisplayOnVectorChart;
        public bool UseMultipleUnit => mUseMultipleUnit;
        public bool UseComplexChartFormula => mUseComplexChartFormula;
        public bool ErorInputValue => mErorInputValue;

        public bool UsePointValues
        {
            get { return mUsePointValues; }
            set { mUsePointValues = value; }
        }

        /// <summary>
        /// Returns null, with the error flag set, when an expected input is missing.
        /// </summary>
        public abstract DataPointComplex Calculate(Dictionary<string, DataPointComplex> values);

        /// <summary>
        /// The value drawn on the complex chart; unless a formula has its own, the same as
        /// Calculate.
        /// </summary>
        public virtual DataPointComplex ComplexChartFormula(Dictionary<string, DataPointComplex> values)
        {
            return Calculate(values);
        }

        /// <summary>
        /// True when every expected name, with the prefix put before it, is a key of values.
        /// </summary>
        protected bool IsInputDataCorrect(string prefix, Dictionary<string, DataPointComplex> values, string[] names)
        {
            return values != null && names.All(name => values.ContainsKey(prefix + name));
        }

        /// <summary>
        /// Folds an angle into the range (min, max] by whole turns of max - min.
        /// </summary>
        protected static double ToCorrectAngleRange(double value, double max, double min)
        {
            double below = (max - value) % (max - min);
            return max - (below < 0 ? below + (max - min) : below);
        }

        /// <summary>
        /// A plain value at the time of the named input; its harmonics are left unset (NaN).
        /// </summary>
        protected static DataPointComplex MakeDataPointComplex(Dictionary<string, DataPointComplex> values, string key, double value)
        {
            return new DataPointComplex(new DataPoint(values[key].Point.X, value));
        }

        /// <summary>
        /// A phasor at the time of the named input, as its first harmonic; the point holds its
        /// instantaneous value.
        /// </summary>
        protected static DataPointComplex MakeDataPointComplex(Dictionary<string, DataPointComplex> values, string key, Complex value)
        {
            return new DataPointComplex(new DataPoint(values[key].Point.X, OscMath.ComplexToInstantaneous(value)), value);
        }

        /// <summary>
        /// A value and its first and second harmonics at the time of the named input.
        /// </summary>
        protected static DataPointComplex MakeDataPointComplex(Dictionary<string, DataPointComplex> values, string key, double value, Complex a1, Complex a2)
        {
            return new DataPointComplex(new DataPoint(values[key].Point.X, value), a1, a2);
        }
    }
}
