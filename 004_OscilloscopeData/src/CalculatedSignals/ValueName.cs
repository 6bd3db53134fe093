namespace Oscilloscope.Data.CalculatedSignals
{
    /// <summary>
    /// Names under which the formulas find their inputs; a section prefix such as "1." may stand
    /// before them.
    /// </summary>
    public static class ValueName
    {
        public const string Ua = "Ua";
        public const string Ub = "Ub";
        public const string Uc = "Uc";
        public const string Ia = "Ia";
        public const string Ib = "Ib";
        public const string Ic = "Ic";
        public const string U = "U";
        public const string I = "I";
        public const string _3U0 = "3U0";
        public const string _3I0 = "3I0";
        public const string SectionNumber = "SectionNumber";

        /// <summary>
        /// Which voltage and current ResistanceFormula divides, as a TypeResistance value.
        /// </summary>
        public const string ResistanceName = "ResistanceName";

        /// <summary>
        /// Which line voltage LineVoltageFormula gives, as a LineVoltageFormula.TypeLineVoltage
        /// value.
        /// </summary>
        public const string LineVoltageName = "LineVoltageName";
    }
}
