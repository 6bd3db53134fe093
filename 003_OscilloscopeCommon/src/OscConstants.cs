namespace Oscilloscope.Common
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Media;

    /// <summary>Статический класс - содержит глобальные константы список которых может расширяться в будующем.</summary>
    public static class OscConstants
    {
        /// <summary> Короткое имя Физической величины - "напряжение"</summary>
        public const char CharVoltage = 'U';

        /// <summary> Короткое имя Физической величины - "ток"</summary>
        public const char CharCurrent = 'I';

        #region Unit

        /// <summary> Наименование единицы измерения напряжение - "V" </summary>
        public const string UnitVoltage = "V";

        /// <summary> Наименование единицы измерения напряжение в версии ЭКРА (латиница) - "B" </summary>
        public const string UnitVoltageEKRA = "B";

        /// <summary> Наименование единицы измерения тока - "A" </summary>
        public const string UnitCurrent = "A";

        /// <summary> Наименование единицы измерения мощности - "W" </summary>
        public const string UnitPower = "W";

        /// <summary> Наименование единицы измерения реактивной мощности - "var" </summary>
        public const string UnitReactivePower = "var";

        /// <summary> Наименование единицы измерения полной мощности - "VA" </summary>
        public const string UnitFullPower = "VA";

        /// <summary> Наименование единицы измерения сопротивления - "Ohm" </summary>
        public const string UnitResistance = "Ohm";

        /// <summary> Наименование единицы измерения угла - "°" </summary>
        public const string UnitDegree = "°";

        /// <summary> Наименование единицы измерения напряжение (кирилица) - "В" </summary>
        public const string UnitVoltageRus = "В";

        /// <summary> Наименование единицы измерения тока (кирилица) - "А" </summary>
        public const string UnitCurrentRus = "А";

        /// <summary> Наименование единицы измерения мощности (кирилица) - "Вт" </summary>
        public const string UnitPowerRus = "Вт";

        /// <summary> Наименование единицы измерения реактивной мощности (кирилица) - "вар" </summary>
        public const string UnitReactivePowerRus = "вар";

        /// <summary> Наименование единицы измерения полной мощности (кирилица) - "ВА" </summary>
        public const string UnitFullPowerRus = "ВА";

        /// <summary> Наименование единицы измерения сопротивления (кирилица) - "Ом" </summary>
        public const string UnitResistanceRus = "Ом";

        /// <summary> Наименование единицы измерения угла(кирилица) - "°" </summary>
        public const string UnitDegreeRus = "°";

        /// <summary> Наименование кратной единицы измерения смещения "нано" для английского текста - "n" </summary>
        public const string UnitNano = "n";

        /// <summary> Наименование кратной единицы измерения смещения "микро" (греческая мю) для английского текста - "µ" </summary>
        public const string UnitMicro = "µ";
        /// <summary>
        /// Latin 'u' is accepted as micro when a prefix is stripped, but the prefixes written back
        /// always use UnitMicro.
        /// </summary>
        public const string UnitMicro_v2 = "u";

        /// <summary> Наименование кратной единицы измерения смещения "милли" для английского текста - "m" </summary>
        public const string UnitMilli = "m";

        /// <summary> Наименование кратной единицы измерения смещения "кило" для английского текста - "k" </summary>
        public const string UnitKilo = "k";

        /// <summary> Наименование кратной единицы измерения смещения "мега" для английского текста - "M" </summary>
        public const string UnitMega = "M";

        /// <summary> Наименование кратной единицы измерения смещения "гига" для английского текста - "G" </summary>
        public const string UnitGiga = "G";

        /// <summary> Наименование кратной единицы измерения смещения "нано" для русского текста - "н" </summary>
        public const string UnitNanoRus = "н";

        /// <summary> Наименование кратной единицы измерения смещения "микро" для русского текста - "мк" </summary>
        public const string UnitMicroRus = "мк";

        /// <summary> Наименование кратной единицы измерения смещения "милли" для русского текста - "м" </summary>
        public const string UnitMilliRus = "м";

        /// <summary> Наименование кратной единицы измерения смещения "кило" для русского текста - "к" </summary>
        public const string UnitKiloRus = "к";

        /// <summary> Наименование кратной единицы измерения смещения "мега" для русского текста - "М" </summary>
        public const string UnitMegaRus = "М";

        /// <summary> Наименование кратной единицы измерения смещения "гига" для русского текста - "Г" </summary>
        public const string UnitGigaRus = "Г";

        /// <summary> Порог многократной меньшей единицы "микро"  </summary>
        public const double UnitMicroThreshold = 0.000001;

        /// <summary> Порог многократной меньшей единицы "милли" </summary>
        public const double UnitMilliThreshold = 0.001;

        /// <summary> Порог многократной большей единицы "кило"  </summary>
        public const double UnitKiloThreshold = 1000;

        /// <summary> Порог многократной большей единицы "мега" </summary>
        public const double UnitMegaThreshold = 1000000;

        /// <summary> Порог многократной большей единицы "гига" </summary>
        public const double UnitGigaThreshold = 1000000000;

        /// <summary> определяет есть ли в строке русские буквы </summary>
        /// <param name="text"> проверяемая строка</param>
        /// <returns> true - если является русским </returns>
        private static bool IsRussian(string text)
        {
            // True when any character lies in U+0400–U+052F, which covers the Cyrillic and
            // Cyrillic Supplement blocks. One Cyrillic letter is enough, so mixed strings count as
            // Russian.
            return text.Any(c => c >= 0x0400 && c <= 0x052F);
        }
        #endregion

        #region ElectricPhase

        /// <summary> Перечень электрических фаз измерения. </summary>
        public enum ElectricPhase
        {
            /// <summary> Пустая. </summary>
            None,

            /// <summary> Фаза A. </summary>
            A,

            /// <summary> Фаза B. </summary>
            B,

            /// <summary> Фаза C. </summary>
            C,

            /// <summary> Фаза AB. </summary>
            AB,

            /// <summary> Фаза BC. </summary>
            BC,

            /// <summary> Фаза CA. </summary>
            CA,

            /// <summary> Фаза N. </summary>
            N
        }
        #endregion

        #region PhaseColor Colors

        /// <summary> Цвет фазы A </summary>
        public static readonly Color PhaseAColor = Colors.Orange;

        /// <summary> Цвет фазы B </summary>
        public static readonly Color PhaseBColor = Colors.Green;

        /// <summary> Цвет фазы C </summary>
        public static readonly Color PhaseCColor = Colors.Red;

        /// <summary> Цвет фазы AB </summary>
        public static readonly Color PhaseABColor = Colors.Orange;

        /// <summary> Цвет фазы BC </summary>
        public static readonly Color PhaseBCColor = Colors.Green;

        /// <summary> Цвет фазы CA </summary>
        public static readonly Color PhaseCAColor = Colors.Red;

        /// <summary> Цвет фазы N </summary>
        public static readonly Color PhaseNColor = Colors.DarkBlue;

        /// <summary> Цвет при отсутствии фазы </summary>
        public static readonly Color PhaseNoneColor = Colors.Black;
        #endregion

        #region SignalFunctionType

        /// <summary>
        /// Members carry explicit values. Undefined is 0, which is the default for the type and
        /// what DetermeSignalFunctionType returns when nothing matches.
        /// </summary>
        public enum SignalFunctionType
        {
            Undefined = 0,

            //2.Пуски / сработки
            PDR = 1,
            StartFABT = 2,
            OperationFABT = 3,
            StartOscilloscope = 4,
            OperationAngle = 5,
            AdaptiveAngleThreshold = 6,
            AdaptivePDRThreshold_FiMaxSensitivity = 7,
            AdaptivePDRThreshold_Alpha = 8,
            AdaptivePDRThreshold_Current = 9,
            OperationLowerVoltage = 10,

            // 3.Функции 27
            // 3.I.Функции 27 БК (НО) выключателя
            RDI_CB_CLOSED_1VV = 11,
            RDI_CB_CLOSED_2VV = 12,
            RDI_CB_CLOSED_SV = 13,

            // 3.II.Функции 27 БК (НЗ) выключателя
            RDI_CB_OPEN_1VV = 14,
            RDI_CB_OPEN_2VV = 15,
            RDI_CB_OPEN_SV = 16,

            // 4.Функции 27ВКЛ
            // 4.I.Ввод в работу
            V_COMM_ON_1VV = 17,
            V_COMM_ON_2VV = 18,
            V_COMM_ON_SV = 19,

            // 4.II.Вывод из работы
            V_COMM_OFF_1VV = 20,
            V_COMM_OFF_2VV = 21,
            V_COMM_OFF_SV = 22,
        }

        #endregion

        #region UnitType

        /// <summary> Перечень типов единицы измерения. </summary>
        public enum UnitType
        {
            /// <summary> Не определено. </summary>
            Undefined = 0,

            /// <summary> Единица измерения - "V". </summary>
            Voltage = 1,

            /// <summary> Единица измерения - "А". </summary>
            Current = 2,

            /// <summary> Единица измерения - "Вт". </summary>
            Power = 3,

            /// <summary> Единица измерения - "вар". </summary>
            ReactivePower = 4,

            /// <summary> Единица измерения - "ВА". </summary>
            FullPower = 5,

            /// <summary> Единица измерения - "Ом". </summary>
            Resistance = 6,

            /// <summary> Единица измерения - "°". </summary>
            Degree = 7
        }

        public enum LocationType
        {
            Undefined = 0,
            BusbarSection = 1,
            CableLine = 2,
        }

        #endregion

        #region Расчет одно кратных единиц измерения

        /// <summary>
        /// Получает из строки (которая содержит запись формата SCADA) тип физической величины как  UnitType.Voltage = 'U' иликак UnitType.Current = 'I'.
        /// </summary>
        /// <param name="str">Строка в формате SCADA</param>
        /// <returns>физическая величина как  "U", "I" или String.Empty</returns>
        public static string GetPhysicalQuantity(string str)
        {
            // A null or blank string returns String.Empty.
            if (!string.IsNullOrWhiteSpace(str))
            {
                var match = Regex.Match(str, @"\b([UI])", RegexOptions.IgnoreCase);

                if (match.Success)
                {
                    if (match.Groups.Count > 1)
                    {
                        var s = match.Groups[1].Value;
                        if (!string.IsNullOrEmpty(s))
                        {
                            return s.ToUpper();
                        }
                    }
                   
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Получает наименование единицы измерения по виду физической величины.
        /// </summary>
        /// <param name="physicalQuantity">Вид физической величины: U - напряжение, I - ток;</param>
        /// <returns>наименование единицы измерения или String.Empty</returns>
        public static string GetUnit(string physicalQuantity)
        {
            if (string.IsNullOrEmpty(physicalQuantity))
            {
                return String.Empty;
            }

            // Only the first character counts, and case matters: 'U' gives "V", 'I' gives "A", and
            // a lowercase letter or anything else gives String.Empty. The result is always the
            // Latin unit.
            switch (physicalQuantity[0])
            {
                case CharCurrent:
                   return OscConstants.UnitCurrent;
                case CharVoltage:
                    return OscConstants.UnitVoltage;
            }

            return String.Empty;
        }

        /// <summary>
        /// Rescales v to an engineering prefix and rewrites unit to match. A leading prefix letter
        /// in unit is first folded into v, so the input and output prefixes are independent: 1500
        /// with "mV" becomes 1.5 "V", and 0.5 with "kA" becomes 500 "A". A NaN v is returned
        /// unchanged and unit is left untouched.
        /// </summary>
        public static double GetMultipleUnit(double v, ref string unit)
        {
            // проверяем на NaN
            if (!Double.IsNaN(v))
            {
                if (unit.Length > 0)
                {
                    // Only the first character is read, and case matters: 'M' and 'М' mean mega,
                    // while 'm' and 'м' mean milli. Any unit whose first character is one of these
                    // letters is treated as prefixed.
                    switch (unit[0])
                    {
                        case 'n':
                            v *= Math.Pow(10, -9);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'н':
                            v *= Math.Pow(10, -9);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'u':
                            v *= Math.Pow(10, -6);
                            unit = unit.Remove(0, 1);

                            break;

                        case 'µ':
                             v *= Math.Pow(10, -6);
                            unit = unit.Remove(0, 1);

                            break;

                        case 'м':
                            
                            // The Cyrillic micro prefix "мк" takes two characters. "мкА" gives
                            // ×1e-6 and "А"; a single 'м', as in "мВ", gives ×1e-3 and "В".
                            if (unit.Length > 1 && unit[1] == 'к')
                            {
                                v *= Math.Pow(10, -6);
                                unit = unit.Remove(0, 2);
                            }
                            else
                            {
                                v *= Math.Pow(10, -3);
                                unit = unit.Remove(0, 1);
                            }

                            break;
                        case 'm':
                            v *= Math.Pow(10, -3);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'k':
                            v *= Math.Pow(10, +3);
                            unit = unit.Remove(0, 1);
                            break;
                        case 'к':
                            v *= Math.Pow(10, +3);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'M':
                            v *= Math.Pow(10, +6);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'М':
                            v *= Math.Pow(10, +6);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'G':
                            v *= Math.Pow(10, +9);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'Г':
                            v *= Math.Pow(10, +9);
                            unit = unit.Remove(0, 1);
                            break;
                    }
                }

                int pow = 0;

                // Bands use the magnitude, so sign does not matter, and each band includes its
                // lower edge. 1000 gives k while 999.9 stays unprefixed; -2500 "V" becomes -2.5
                // "kV"; 0.00042 "A" becomes 420 "µA".
                double absV = Math.Abs(v);
                if (absV >= OscConstants.UnitGigaThreshold)
                {
                    // Positive and negative infinity also land here; they stay infinite and get
                    // the giga prefix.
                    pow = 9;
                }
                else if (absV >= OscConstants.UnitMegaThreshold)
                {
                    pow = 6;
                }
                else if (absV >= OscConstants.UnitKiloThreshold)
                {
                    pow = 3;
                }
                else if (absV >= 1)
                {
                    pow = 0;
                }
                else if (absV >= OscConstants.UnitMilliThreshold)
                {
                    pow = -3;
                }
                else if (absV >= OscConstants.UnitMicroThreshold)
                {
                    pow = -6;
                }
                else
                {
                    // Everything below the micro threshold lands here, zero included, so 0 "V"
                    // comes back as 0 "nV".
                    pow = -9;
                }


                // pow 0 means 1 ≤ |v| < 1000, so v and the stripped base unit are returned as they
                // are.
                if (pow != 0)
                {
                    // Multiplies by 10^-pow: pow 6 scales by 1e-6 and pow -3 scales by 1e3.
                    v *= Math.Pow(10, -pow);
                    // v has already been rescaled even when unit is blank; in that case no prefix
                    // is written, so the number returned carries a scale that the unit does not
                    // show.
                    if (!string.IsNullOrWhiteSpace(unit))
                    {
                        // The prefix alphabet follows the base unit left after stripping: "В" gets
                        // "к" and "V" gets "k". A unit with no Cyrillic letter, such as "°", takes
                        // Latin prefixes.
                        if (IsRussian(unit))
                        {
                            if (pow == 9)
                            {
                                unit = OscConstants.UnitGigaRus + unit;
                            }
                            else if (pow == 6)
                            {
                                unit = OscConstants.UnitMegaRus + unit;
                            }
                            else if (pow == 3)
                            {
                                unit = OscConstants.UnitKiloRus + unit;
                            }
                            else if (pow == -3)
                            {
                                unit = UnitMilliRus + unit;
                            }
                            else if (pow == -6)
                            {
                                unit = UnitMicroRus + unit;
                            }
                            else if (pow == -9)
                            {
                                unit = UnitNanoRus + unit;
                            }
                        }
                        else
                        {
                            if (pow == 9)
                            {
                                unit = OscConstants.UnitGiga + unit;
                            }
                            else if (pow == 6)
                            {
                                unit = OscConstants.UnitMega + unit;
                            }
                            else if (pow == 3)
                            {
                                unit = OscConstants.UnitKilo + unit;
                            }
                            else if (pow == -3)
                            {
                                unit = UnitMilli + unit;
                            }
                            else if (pow == -6)
                            {
                                unit = UnitMicro + unit;
                            }
                            else if (pow == -9)
                            {
                                unit = UnitNano + unit;
                            }
                        }

                    }

                }
            }

            return v;
        }

        /// <summary>
        /// Time variant of GetMultipleUnit. Only the n, µ/u, m and мк/м prefixes are stripped, and
        /// only sub-unit prefixes are added, so values of 1 or more keep the base unit. 0.0025 "s"
        /// becomes 2.5 "ms", while 120 "s" stays 120 "s".
        /// </summary>
        public static double GetMultiplTimeUnit(double v, ref string unit)
        {
            if (!Double.IsNaN(v))
            {
                if (unit.Length > 0)
                {
                    switch (unit[0])
                    {
                        case 'n':
                            v *= Math.Pow(10, -9);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'н':
                            v *= Math.Pow(10, -9);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'u':
                            v *= Math.Pow(10, -6);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'µ':
                            v *= Math.Pow(10, -6);
                            unit = unit.Remove(0, 1);
                            break;

                        case 'м':
                            if (unit.Length > 1 && unit[1] == 'к')
                            {
                                v *= Math.Pow(10, -6);
                                unit = unit.Remove(0, 2);
                            }
                            else
                            {
                                v *= Math.Pow(10, -3);
                                unit = unit.Remove(0, 1);
                            }

                            break;

                        case 'm':
                            v *= Math.Pow(10, -3);
                            unit = unit.Remove(0, 1);
                            break;
                    }
                }

                // pow only ever holds the whole values 0, -3, -6 or -9, so the equality tests
                // below are exact even though it is a double.
                double pow = 0; 

                double absV = Math.Abs(v);
                 if (absV >= 1)
                {
                    pow = 0;
                }
                else if (absV >= OscConstants.UnitMilliThreshold)
                {
                    pow = -3;
                }
                else if (absV >= OscConstants.UnitMicroThreshold)
                {
                    pow = -6;
                }
                else
                {
                    // As in GetMultipleUnit, zero and anything below the micro threshold get the
                    // nano prefix.
                    pow = -9;
                }


                if (pow != 0)
                {
                    v *= Math.Pow(10, -pow);
                    if (!string.IsNullOrWhiteSpace(unit))
                    {
                        if (IsRussian(unit))
                        {
                            if (pow == -3)
                            {
                                unit = UnitMilliRus + unit;
                            }
                            else if (pow == -6)
                            {
                                unit = UnitMicroRus + unit;
                            }
                            else if (pow == -9)
                            {
                                unit = UnitNanoRus + unit;
                            }
                        }
                        else
                        {
                            if (pow == -3)
                            {
                                unit = UnitMilli + unit;
                            }
                            else if (pow == -6)
                            {
                                unit = UnitMicro + unit;
                            }
                            else if (pow == -9)
                            {
                                unit = UnitNano + unit;
                            }
                        }

                    }

                }
            }

            return v;
        }


        #endregion

        /// <summary>
        /// Получает тип единицы измерения UnitType по коду единицы измерения
        /// </summary>
        /// <param name="unit">код единицы измерения</param>
        /// <returns>тип единицы измерения UnitType</returns>
        public static UnitType GetUnitType(string unit)
        {
            UnitType result = UnitType.Undefined;

            if (!string.IsNullOrWhiteSpace(unit))
            {
                // Matches the whole string, ignoring case in the current culture. A prefixed unit
                // such as "kV" therefore gives Undefined and must have its prefix stripped first.
                // Latin "B" is also read as voltage.
                if (UnitVoltage.Equals(unit, StringComparison.CurrentCultureIgnoreCase)
                    || UnitVoltageRus.Equals(unit, StringComparison.CurrentCultureIgnoreCase)
                    || UnitVoltageEKRA.Equals(unit, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = UnitType.Voltage;
                }
                else if (UnitCurrent.Equals(unit, StringComparison.CurrentCultureIgnoreCase)
                    || UnitCurrentRus.Equals(unit, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = UnitType.Current;
                }
                else if (UnitPower.Equals(unit, StringComparison.CurrentCultureIgnoreCase)
                    || UnitPowerRus.Equals(unit, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = UnitType.Power;
                }
                else if (UnitReactivePower.Equals(unit, StringComparison.CurrentCultureIgnoreCase)
                    || UnitReactivePowerRus.Equals(unit, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = UnitType.ReactivePower;
                }
                else if (UnitFullPower.Equals(unit, StringComparison.CurrentCultureIgnoreCase)
                    || UnitFullPowerRus.Equals(unit, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = UnitType.FullPower;
                }
                else if (UnitResistance.Equals(unit, StringComparison.CurrentCultureIgnoreCase)
                    || UnitResistanceRus.Equals(unit, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = UnitType.Resistance;
                }
                else if (UnitDegree.Equals(unit, StringComparison.CurrentCultureIgnoreCase)
                    || UnitDegreeRus.Equals(unit, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = UnitType.Degree;
                }
            }

            return result;
        }

        /// <summary>
        /// определяет фазу из строки наименования сигнала - "A", "B", "C", "AB", "BC", "CA", "N"
        /// </summary>
        /// <param name="phaseName">название сигнала</param>
        /// <returns>определенная фаза</returns>
        public static ElectricPhase TestPhase(string phaseName)
        {
            // ToUpper uses the current culture and folds both Latin and Cyrillic case, so
            // lowercase names match the upper-case patterns below. A null name stays null and
            // yields None.
            phaseName = phaseName?.ToUpper();
            ElectricPhase result = ElectricPhase.None;

            if (!string.IsNullOrWhiteSpace(phaseName))
            {
                // Checks run in a fixed order and the first hit wins. N is tested first, so any
                // name containing the letter N after upper-casing is N even if it also names a
                // phase: "UAN" gives N. Line-to-line pairs come before single letters, and each
                // pair accepts Latin and Cyrillic look-alikes for A, B and C.
                if (phaseName.Contains("Н-К") || phaseName.Contains("N"))
                {
                    result = ElectricPhase.N;
                }
                else if (phaseName.Contains("AB") || phaseName.Contains("AВ") || phaseName.Contains("АВ") || phaseName.Contains("АB"))
                {
                    result = ElectricPhase.AB;
                }
                else if (phaseName.Contains("BC") || phaseName.Contains("BС") || phaseName.Contains("ВС") || phaseName.Contains("ВC"))
                {
                    result = ElectricPhase.BC;
                }
                else if (phaseName.Contains("CA") || phaseName.Contains("CА") || phaseName.Contains("СА") || phaseName.Contains("СA"))
                {
                    result = ElectricPhase.CA;
                }
                else if (phaseName.Contains("A"))
                {
                    // From here on only Latin letters are tested, in the order A, B, C, so
                    // reversed pairs fall through. "UBA" and "UAC" both give A, and "UCB" gives B.
                    result = ElectricPhase.A;
                }
                else if (phaseName.Contains("B"))
                {
                    result = ElectricPhase.B;
                }
                else if (phaseName.Contains("C"))
                {
                    result = ElectricPhase.C;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a channel name to a SignalFunctionType by fixed substrings. A null, blank or
        /// unmatched name gives Undefined.
        /// </summary>
        public static SignalFunctionType DetermeSignalFunctionType(string name)
        {
            SignalFunctionType result = SignalFunctionType.Undefined;

            name = name?.ToUpper();

            if (!string.IsNullOrWhiteSpace(name))
            {
                // Substring tests on the upper-cased name, run in order, where the first match
                // wins. Any name containing "РНМ" is PDR whatever else it holds, and the "БАВР"
                // tests come before the oscilloscope "ПУСК" test.
                if (name.Contains("РНМ"))
                {
                    result = SignalFunctionType.PDR;
                }
                else if (name.Contains("ПУСК") && name.Contains("БАВР"))
                {
                    result = SignalFunctionType.StartFABT;
                }
                else if (name.Contains("СРАБ") && name.Contains("БАВР"))
                {
                    result = SignalFunctionType.OperationFABT;
                }
                else if (name.Contains("ПУСК") && name.Contains("ОСЦИЛЛОГРАФА"))
                {
                    result = SignalFunctionType.StartOscilloscope;
                }
                else if (name.Contains("ПУСК_ПО_DFI") && name.Contains(" DFI<")
                    || name.Contains("ПУСК_ПО_УГЛУ FI") && name.Contains("FI")
                    || name.Contains("СРАБ") && name.Contains("ПО УГЛУ"))
                {
                    // && binds tighter than ||, so each of the three && pairs above is tested on
                    // its own, and any one of them is enough.
                    result = SignalFunctionType.OperationAngle;
                }
                else if (name.Contains("АДАП. УСТ. ПО УГЛУ"))
                {
                    result = SignalFunctionType.AdaptiveAngleThreshold;
                }
                else if (name.Contains("АДАПТИВНЫЙ ФИМЧ"))
                {
                    result = SignalFunctionType.AdaptivePDRThreshold_FiMaxSensitivity;
                }
                else if (name.Contains("УГОЛ АЛЬФА"))
                {
                    result = SignalFunctionType.AdaptivePDRThreshold_Alpha;
                }
                else if (name.Contains("АДАП. УСТ. ПО ТОКУ"))
                {
                    result = SignalFunctionType.AdaptivePDRThreshold_Current;
                }
                else if (name.Contains("РН МИН") && name.Contains("СРАБ") || name.Contains("27/27S") && name.Contains("СРАБ"))
                {
                    result = SignalFunctionType.OperationLowerVoltage;
                }
                else if (name.Contains("ВЫКЛЮЧАТЕЛЬ ВКЛЮЧЕН (БК НО) 1ВВ"))
                {
                    result = SignalFunctionType.RDI_CB_CLOSED_1VV;
                }
                else if (name.Contains("ВЫКЛЮЧАТЕЛЬ ВКЛЮЧЕН (БК НО) 2ВВ"))
                {
                    result = SignalFunctionType.RDI_CB_CLOSED_2VV;
                }
                else if (name.Contains("ВЫКЛЮЧАТЕЛЬ ВКЛЮЧЕН (БК НО) СВ"))
                {
                    result = SignalFunctionType.RDI_CB_CLOSED_SV;
                }
                else if (name.Contains("ВЫКЛЮЧАТЕЛЬ ОТКЛЮЧЕН (БК НЗ) 1ВВ"))
                {
                    result = SignalFunctionType.RDI_CB_OPEN_1VV;
                }
                else if (name.Contains("ВЫКЛЮЧАТЕЛЬ ОТКЛЮЧЕН (БК НЗ) 2ВВ"))
                {
                    result = SignalFunctionType.RDI_CB_OPEN_2VV;
                }
                else if (name.Contains("ВЫКЛЮЧАТЕЛЬ ОТКЛЮЧЕН (БК НЗ) СВ"))
                {
                    result = SignalFunctionType.RDI_CB_OPEN_SV;
                }
                else if (name.Contains("ВКЛЮЧЕНИЕ 1ВВ"))
                {
                    result = SignalFunctionType.V_COMM_ON_1VV;
                }
                else if (name.Contains("ВКЛЮЧЕНИЕ 2ВВ"))
                {
                    result = SignalFunctionType.V_COMM_ON_2VV;
                }
                else if (name.Contains("ВКЛЮЧЕНИЕ СВ") || name.Contains("ВКЛЮЧЕНИЕ CВ"))
                {
                    result = SignalFunctionType.V_COMM_ON_SV;
                }
                else if (name.Contains("ОТКЛЮЧЕНИЕ 1ВВ"))
                {
                    result = SignalFunctionType.V_COMM_OFF_1VV;
                }
                else if (name.Contains("ОТКЛЮЧЕНИЕ 2ВВ"))
                {
                    result = SignalFunctionType.V_COMM_OFF_2VV;
                }
                else if (name.Contains("ОТКЛЮЧЕНИЕ СВ"))
                {
                    result = SignalFunctionType.V_COMM_OFF_SV;
                }
            }

            return result;
        }

        public static Color PhaseNameToPhaseColor(string phaseName)
        {
            // A name with no recognised phase, a null name included, gives Colors.Transparent.
            Color result = Colors.Transparent;

            var el = TestPhase(phaseName);
            if (el == ElectricPhase.A)
            {
                result = PhaseAColor;
            }
            else if (el == ElectricPhase.B)
            {
                result = PhaseBColor;
            }
            else if (el == ElectricPhase.C)
            {
                result = PhaseCColor;
            }
            else if (el == ElectricPhase.AB)
            {
                result = PhaseABColor;
            }
            else if (el == ElectricPhase.BC)
            {
                result = PhaseBCColor;
            }
            else if (el == ElectricPhase.CA)
            {
                result = PhaseCAColor;
            }
            else if(el == ElectricPhase.N)
            {
                result = PhaseNColor;
            }

            return result;
        }
    }
}
