/*
 * Computes a complex impedance for each incoming sample by dividing a chosen voltage phasor by a
 * chosen current phasor. The input ResistanceName value picks the pair: phase differences, single
 * phases, a generic U and I, 3U0 and 3I0, or sequence components. The sequence components come
 * from running the sequence formulas on the same values dictionary. A call counter kept across
 * calls holds the output at zero for the first mCountPointPeriod calls of each sweep, so one
 * instance must receive its samples in order.
 */
using static Oscilloscope.Data.ChartData;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using Oscilloscope.Data.CalculatedSignals.Current;
using Oscilloscope.Data.Properties;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Common;

namespace Oscilloscope.Data.CalculatedSignals.Resistance
{
    // Формула для расчёта сопротивления
    public class ResistanceFormula : CalculatedSignalFormula
    {
        #region Fields
        /// <summary>
        /// When above zero, this is the number of calls after which xLimitIndex wraps back to 0 and
        /// the warm-up starts again.
        /// </summary>
        private readonly int mPointCount;
        private readonly string mFormulaImageLatex; // Формула в латеховском виде
        /// <summary>
        /// Number of calls after each wrap that return zero before any ratio is produced; the
        /// default is 32.
        /// </summary>
        private readonly int mCountPointPeriod;

        private readonly string[] CorrectNameInputValue = new string[] { ValueName.ResistanceName, ValueName.SectionNumber, ValueName.Ia, ValueName.Ib, ValueName.Ic, ValueName.Ua, ValueName.Ub, ValueName.Uc, ValueName._3U0, ValueName._3I0, ValueName.U, ValueName.I };
        /// <summary>
        /// Starts at -1 so the first call brings it to 0. With the default 32, calls 1 to 32 return
        /// zero and the 33rd call is the first to produce a ratio.
        /// </summary>
        private int xLimitIndex = -1;
        #endregion

        #region Constructors
        public ResistanceFormula(int pointCount = 0, int countPointPeriod = 32)
        {
            mPointCount = pointCount;
            mCountPointPeriod = countPointPeriod;

            mUnit = Resources.ResistanceFormulaUnit;
            mFriendlyName = Resources.ResistanceFormulaFriendlyName;
            mShortName = Resources.ResistanceFormulaShortName;
            mFormulaImageName = Resources.ResistanceFormulaImageName;

            mFormulaImageLatex = "Z = \\frac{{\\mathop U\\limits^ }}{{\\mathop I\\limits^ }}";
        }
        #endregion

        #region CalculatedSignalFormula methods
        // Рассчитать
        public override DataPointComplex Calculate(Dictionary<string, DataPointComplex> values)
        {
            if (!IsInputDataCorrect("", values, CorrectNameInputValue))
            {
                mErorInputValue = true;
                return null;
            }
            mErorInputValue = false;


            // A pointCount of 0 never wraps the index.
            xLimitIndex++;
            if (mPointCount > 0 && xLimitIndex >= mPointCount)
            {
                xLimitIndex = 0;
            }

            // The selector arrives as the real part of the ResistanceName phasor and is truncated
            // to int to match a TypeResistance value. A value that matches no case leaves both
            // operands at Complex.One, so the output becomes 1 once warm-up is over.
            int resistanceName = (int)values[ValueName.ResistanceName].A1.Real;

            Complex eC = Complex.One;
            Complex iC = Complex.One;
            Complex res;

            switch (resistanceName)
            {
                case (int)TypeResistance.UabIab:
                    eC = values[ValueName.Ua].A1 - values[ValueName.Ub].A1;
                    iC = values[ValueName.Ia].A1 - values[ValueName.Ib].A1;
                        
                    break;

                case (int)TypeResistance.UbcIbc:
                    eC = values[ValueName.Ub].A1 - values[ValueName.Uc].A1;
                    iC = values[ValueName.Ib].A1 - values[ValueName.Ic].A1;
                        
                    break;

                case (int)TypeResistance.UcaIca:
                    eC = values[ValueName.Uc].A1 - values[ValueName.Ua].A1;
                    iC = values[ValueName.Ic].A1 - values[ValueName.Ia].A1;
                        
                    break;

                case (int)TypeResistance.U1I1:
                    // The voltage sequence formulas are built with no section name, so they read
                    // the bare Ua, Ub and Uc keys. Fresh instances carry no state from one call to
                    // the next.
                    eC = new PositiveSequenceVoltageFormula().Calculate(values).A1;
                    iC = new PositiveSequenceCurrentFormula().Calculate(values).A1;
                        
                    break;

                case (int)TypeResistance.U2I2:
                    eC = new NegativeSequenceVoltageFormula().Calculate(values).A1;
                    iC = new NegativeSequenceCurrentFormula().Calculate(values).A1;
                        
                    break;

                case (int)TypeResistance.Uo3Io3:
                    // 3U0 and 3I0 are used as given. The Uo3Io case below instead takes U0 from
                    // ZeroSequenceVoltageFormula, which is one third of Ua+Ub+Uc.
                    eC = values[ValueName._3U0].A1;
                    iC = values[ValueName._3I0].A1;
                        
                    break;

                case (int)TypeResistance.Uo3Io:
                    eC = new ZeroSequenceVoltageFormula().Calculate(values).A1;
                    iC = new ZeroSequenceCurrentFormula().Calculate(values).A1;
                        
                    break;

                case (int)TypeResistance.UaIa:
                    eC = values[ValueName.Ua].A1;
                    iC = values[ValueName.Ia].A1;
                       
                    break;

                case (int)TypeResistance.UbIb:
                    eC = values[ValueName.Ub].A1;
                    iC = values[ValueName.Ib].A1;
                        
                    break;

                case (int)TypeResistance.UcIc:
                    eC = values[ValueName.Uc].A1;
                    iC = values[ValueName.Ic].A1;
                        
                    break;

                case (int)TypeResistance.UI:
                    eC = values[ValueName.U].A1;
                    iC = values[ValueName.I].A1;
                        
                    break;
            }

            res = Complex.Zero;

            // A zero current magnitude leaves the result at zero instead of dividing by it.
            // Example: Ua = 100 and Ia = 5+5i give 100/(5+5i) = 10-10i.
            if (xLimitIndex >= mCountPointPeriod && iC.Magnitude > 0)
            {
                res = eC / iC;
            }

            // The impedance is attached under the bare U key, whichever pair was chosen.
            return MakeDataPointComplex(values, ValueName.U, res);
        } 
        #endregion
    }
}
