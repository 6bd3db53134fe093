/*
 * Forms the sum of a section's three instantaneous phase voltages, three times the zero sequence,
 * as a waveform. It uses the same buffering as LineVoltageFormula: each call stores the sum in a
 * per-instance array at the counter position. Once the counter reaches mCountPointPeriod, it calls
 * OscMath.FourierCalculation with the coefficient table given to the constructor. The counter and
 * buffer persist between calls, so samples must arrive in order on one instance.
 */
using static Oscilloscope.Data.ChartData;
using OxyPlot;
using Oscilloscope.Common;
using Oscilloscope.Data.Properties;
using System;
using System.Collections.Generic;
using System.Numerics;

namespace Oscilloscope.Data.CalculatedSignals.Voltage
{
    // Формула для расчёта утроенной нулевой последовательности напряжения
    public class ThreeZeroSequenceVoltageFormula : CalculatedSignalFormula
    {
        #region Fields
        private readonly string mSectionName; // Название секции на интерфейсе
        private readonly string mFormulaImageLatex; // Формула в латеховском виде

        private int mCountPointPeriod;
        private int mPointCount;
        /// <summary>
        /// The first sweep fills positions 1 to mPointCount-1; after a wrap, filling starts from 0.
        /// The array is replaced with a new one on each wrap.
        /// </summary>
        private DataPoint[] mPoints;
        private int mIteration;
        private readonly string[] CorrectNameInputValue = new string[] { ValueName.Ua, ValueName.Ub, ValueName.Uc };

        private double[,,] mCoefficientDFT;
        #endregion

        #region Constructors
        public ThreeZeroSequenceVoltageFormula(int countPointPeriod, int pointCount,
                                               double[,,] coefficientDFT, string sectionName = null)
        {
            mSectionName = sectionName;

            mCountPointPeriod = countPointPeriod;
            mPointCount = pointCount;
            mPoints = new DataPoint[pointCount];
            mCoefficientDFT = coefficientDFT;

            mUnit = Resources.ThreeZeroSequenceVoltageFormulaUnit;
            mFriendlyName = Resources.ThreeZeroSequenceVoltageFormulaFriendlyName;
            mShortName = Resources.ThreeZeroSequenceVoltageFormulaShortName;
            mFormulaImageName = Resources.ThreeZeroSequenceVoltageFormulaImageName;

            mFormulaImageLatex = "3{\\mathop U\\limits^ \\cdot  _0} = {\\mathop U\\limits^ \\cdot  _a} + {\\mathop U\\limits^ \\cdot  _b} + {\\mathop U\\limits^ \\cdot  _c}";
        }
        #endregion

        #region CalculatedSignalFormula methods
        // Рассчитать
        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            // Advanced before the input check, so invalid calls also use up a position.
            mIteration++;
            if (mIteration >= mPointCount)
            {
                mIteration = 0;
                mPoints = new DataPoint[mPointCount];
            }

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

            // The X coordinate of the stored point is taken from the Ua sample.
            DataPoint ua = values[keyForResult + ValueName.Ua].Point;
            DataPoint ub = values[keyForResult + ValueName.Ub].Point;
            DataPoint uc = values[keyForResult + ValueName.Uc].Point;

            // The samples are added without dividing by three. Example: 100, -50 and -50 give 0,
            // while 100, 100 and 100 give 300.
            double u0 = ua.Y + ub.Y + uc.Y;

            // Добавляем точку, что-то считаем и выводим
            mPoints[mIteration] = new DataPoint(ua.X, u0);
            Complex value1, value2;

            // Until the counter reaches mCountPointPeriod, both complex outputs are NaN.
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

            // Stored under the section's Ua key, together with the sum sample and the two complex
            // values.
            return MakeDataPointComplex(values, keyForResult + ValueName.Ua, u0, value1, value2);
        } 
        #endregion
    }
}
