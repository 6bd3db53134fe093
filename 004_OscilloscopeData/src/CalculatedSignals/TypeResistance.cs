/*
 * Selects which voltage and current ResistanceFormula divides, and each Description holds the
 * label of that pair. The members are numbered 1 to 11, so a value of 0 matches no member.
 */
using System.ComponentModel;

namespace Oscilloscope.Data.CalculatedSignals
{
    /// <summary>
    /// The voltage and current whose ratio ResistanceFormula gives.
    /// </summary>
    public enum TypeResistance
    {
        [Description("Uab/Iab")]
        UabIab = 1,
        [Description("Ubc/Ibc")]
        UbcIbc,
        [Description("Uca/Ica")]
        UcaIca,
        [Description("U1/I1")]
        U1I1,
        [Description("U2/I2")]
        U2I2,
        [Description("3U0/3I0")]
        Uo3Io3,
        [Description("U0/I0")]
        Uo3Io,
        [Description("Ua/Ia")]
        UaIa,
        [Description("Ub/Ib")]
        UbIb,
        [Description("Uc/Ic")]
        UcIc,
        [Description("U/I")]
        UI
    }
}
