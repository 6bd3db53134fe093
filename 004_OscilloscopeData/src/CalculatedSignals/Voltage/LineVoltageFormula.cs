/*
 * Builds a line voltage waveform from two phase voltages of a section and passes a sliding buffer
 * of it to OscMath.FourierCalculation. Each call subtracts the instantaneous sample of one phase
 * from another, chosen by an input LineVoltageName value or else by the LineVoltage property. The
 * difference is stored in a per-instance point buffer, and once enough points exist two complex
 * values are computed from it with the coefficient table given to the constructor. The buffer and
 * counter persist between calls, so one instance must receive one signal's samples in order.
 */
using static Oscilloscope.Data.ChartData;
using OxyPlot;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Numerics;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    // Формула для расчёта линейного напряжения (разность фазных)
    public class LineVoltageFormula : CalculatedSignalFormula
    {
        #region enums
        public enum TypeBlock
        {
            [Description("Фазные напряжения")]
            Phases = 1,
            [Description("Сигнал")]
            Signal = 2,
        }

        /// <summary>
        /// The codes 1 to 3 are read from LineVoltageName or LineVoltage and matched by the switch
        /// in Calculate.
        /// </summary>
        public enum TypeLineVoltage
        {
            [Description("Uab")]
            Uab = 1,
            [Description("Ubc")]
            Ubc = 2,
            [Description("Uca")]
            Uca = 3,
        }
        #endregion

        #region Fields
        private readonly string mSectionName; // Название секции на интерфейсе
        private readonly bool mConjugate; // Сопряжённый
        private readonly string mFormulaImageLatex; // Формула в латеховском виде
        /// <summary>
        /// Fallback selector, used only when the input dictionary has no LineVoltageName entry.
        /// </summary>
        private int mTypeLineVoltage = (int)TypeLineVoltage.Uab;

        private int mCountPointPeriod;
        private int mPointCount;
        /// <summary>
        /// Holds mPointCount line voltage samples indexed by mIteration; it is replaced with an
        /// empty array on each wrap.
        /// </summary>
        private DataPoint[] mPoints;
        private int mIteration;

        /// <summary>
        /// Keys of the phase to subtract from and the phase subtracted. They persist between calls,
        /// so a selector that matches no case reuses the previous pair, starting from Ua minus Ub.
        /// </summary>
        private String key_1 = ValueName.Ua;
        private String key_2 = ValueName.Ub;

        private readonly string[] CorrectNameInputValue = new string[] { ValueName.Ua, ValueName.Ub, ValueName.Uc };

        private double[,,] mCoefficientDFT;
        #endregion

        #region Properties
        public int LineVoltage
        {
            get { return mTypeLineVoltage; }
            set { mTypeLineVoltage = value; }
        }
        #endregion

        #region Constructors
        public LineVoltageFormula(int countPointPeriod, int pointCount, double[,,] coefficientDFT, int typeLineVoltage = (int)TypeLineVoltage.Uab, string sectionName = null, bool conjugate = false)
        {
            mSectionName = sectionName;
            mConjugate = conjugate;
            mTypeLineVoltage = typeLineVoltage;

            mCountPointPeriod = countPointPeriod;
            mPointCount = pointCount;
            mPoints = new DataPoint[pointCount];
            mCoefficientDFT = coefficientDFT;

            mUnit = Resources.LineVoltageFormulaUnit;
            mFriendlyName = Resources.LineVoltageFormulaFriendlyName;
            mShortName = Resources.LineVoltageFormulaShortName;
            mFormulaImageName = Resources.LineVoltageFormulalaImageName;

            mFormulaImageLatex = "{\\mathop U\\limits^ \\cdot  _{mn}} = {\\mathop U\\limits^ \\cdot  _m} - {\\mathop U\\limits^ \\cdot  _n}";
        }
        #endregion

        #region CalculatedSignalFormula methods
        // Рассчитать
        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            // The counter advances before the input check, so a call that returns null still uses
            // up a slot. It starts at 0, so the first sweep writes from index 1; after a wrap it
            // restarts at 0 with a fresh buffer.
            mIteration++;
            if (mIteration >= mPointCount)
            {
                mIteration = 0;
                mPoints = new DataPoint[mPointCount];
            }

            String keyForResult = mSectionName;
            if (String.IsNullOrEmpty(keyForResult))
                keyForResult = String.Empty;
            else
                keyForResult += ".";

            // Если неправильно заданы имена, то выходим из функции
            if (!IsInputDataCorrect(keyForResult, values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }
            mErorInputValue = false;

            int typeLineVoltage;
            if (values.ContainsKey(ValueName.LineVoltageName))
            {
                typeLineVoltage = (int)values[ValueName.LineVoltageName].A1.Real;
            }
            else
            {
                typeLineVoltage = LineVoltage;
            }

            switch (typeLineVoltage)
            {
                case (int)TypeLineVoltage.Uab:
                    key_1 = ValueName.Ua;
                    key_2 = ValueName.Ub;
                    break;
                case (int)TypeLineVoltage.Ubc:
                    key_1 = ValueName.Ub;
                    key_2 = ValueName.Uc;
                    break;
                case (int)TypeLineVoltage.Uca:
                    key_1 = ValueName.Uc;
                    key_2 = ValueName.Ua;
                    break;
            }

            // Instantaneous samples are subtracted, not phasors, and for Uca the order is Uc minus
            // Ua. Example: Ua.Y = 150 and Ub.Y = -60 give 210 for Uab.
            DataPoint um = values[keyForResult + key_1].Point;
            DataPoint un = values[keyForResult + key_2].Point;

            double umn = um.Y - un.Y;

            // Добавляем точку, что-то считаем и выводим
            mPoints[mIteration] = new DataPoint(um.X, umn);
            Complex value1, value2;

            // Until mIteration reaches mCountPointPeriod, both complex outputs are NaN. After that
            // they are computed over the buffer, with 1 and 2 as the fourth argument.
            if (mIteration < mCountPointPeriod)
            {
                value1 = new Complex(Double.NaN, Double.NaN);
                value2 = new Complex(Double.NaN, Double.NaN);
            }
            else
            {
                value1 = OscMath.FourierCalculation(mPoints, mIteration, mCountPointPeriod, 1, mCoefficientDFT);
                value2 = OscMath.FourierCalculation(mPoints, mIteration, mCountPointPeriod, 2, mCoefficientDFT);
            }

            // The result is stored under the section's Ua key, together with the line sample and
            // the two complex values.
            return MakeDataPointComplex(values, keyForResult + ValueName.Ua, umn, value1, value2);
        } 
        #endregion
    }
}
