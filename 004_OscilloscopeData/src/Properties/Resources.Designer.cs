namespace Oscilloscope.Data.Properties {
    
    
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически с помощью StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Oscilloscope.Data.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на P(Вт).
        /// </summary>
        internal static string ActivePowerFormulaFriendlyName {
            get {
                return ResourceManager.GetString("ActivePowerFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на P.
        /// </summary>
        internal static string ActivePowerFormulaImageName {
            get {
                return ResourceManager.GetString("ActivePowerFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на P.
        /// </summary>
        internal static string ActivePowerFormulaShortName {
            get {
                return ResourceManager.GetString("ActivePowerFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вт.
        /// </summary>
        internal static string ActivePowerFormulaUnit {
            get {
                return ResourceManager.GetString("ActivePowerFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Điset(А).
        /// </summary>
        internal static string AdaptivPDRCurrentSetpointFormulaFriendlyName {
            get {
                return ResourceManager.GetString("AdaptivPDRCurrentSetpointFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Điset.
        /// </summary>
        internal static string AdaptivPDRCurrentSetpointFormulaImageName {
            get {
                return ResourceManager.GetString("AdaptivPDRCurrentSetpointFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Điset.
        /// </summary>
        internal static string AdaptivPDRCurrentSetpointFormulaShortName {
            get {
                return ResourceManager.GetString("AdaptivPDRCurrentSetpointFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string AdaptivPDRCurrentSetpointFormulaUnit {
            get {
                return ResourceManager.GetString("AdaptivPDRCurrentSetpointFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ<0x2098>(°).
        /// </summary>
        internal static string AdaptivPDRMaxSensAngleFormulaFriendlyName {
            get {
                return ResourceManager.GetString("AdaptivPDRMaxSensAngleFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ<0x2098>.
        /// </summary>
        internal static string AdaptivPDRMaxSensAngleFormulaImageName {
            get {
                return ResourceManager.GetString("AdaptivPDRMaxSensAngleFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ<0x2098>.
        /// </summary>
        internal static string AdaptivPDRMaxSensAngleFormulaShortName {
            get {
                return ResourceManager.GetString("AdaptivPDRMaxSensAngleFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на °.
        /// </summary>
        internal static string AdaptivPDRMaxSensAngleFormulaUnit {
            get {
                return ResourceManager.GetString("AdaptivPDRMaxSensAngleFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ(°).
        /// </summary>
        internal static string AdaptivPDRWidthZoneFormulaFriendlyName {
            get {
                return ResourceManager.GetString("AdaptivPDRWidthZoneFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ.
        /// </summary>
        internal static string AdaptivPDRWidthZoneFormulaImageName {
            get {
                return ResourceManager.GetString("AdaptivPDRWidthZoneFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ.
        /// </summary>
        internal static string AdaptivPDRWidthZoneFormulaShortName {
            get {
                return ResourceManager.GetString("AdaptivPDRWidthZoneFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на °.
        /// </summary>
        internal static string AdaptivPDRWidthZoneFormulaUnit {
            get {
                return ResourceManager.GetString("AdaptivPDRWidthZoneFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ψ(°).
        /// </summary>
        internal static string AnglePositiveSequenceVoltageDerivativeFormulaFriendlyName {
            get {
                return ResourceManager.GetString("AnglePositiveSequenceVoltageDerivativeFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ψ.
        /// </summary>
        internal static string AnglePositiveSequenceVoltageDerivativeFormulaImageName {
            get {
                return ResourceManager.GetString("AnglePositiveSequenceVoltageDerivativeFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ψ.
        /// </summary>
        internal static string AnglePositiveSequenceVoltageDerivativeFormulaShortName {
            get {
                return ResourceManager.GetString("AnglePositiveSequenceVoltageDerivativeFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на °.
        /// </summary>
        internal static string AnglePositiveSequenceVoltageDerivativeFormulaUnit {
            get {
                return ResourceManager.GetString("AnglePositiveSequenceVoltageDerivativeFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ(°).
        /// </summary>
        internal static string AngleSignalFormulaFriendlyName {
            get {
                return ResourceManager.GetString("AngleSignalFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ.
        /// </summary>
        internal static string AngleSignalFormulaImageName {
            get {
                return ResourceManager.GetString("AngleSignalFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ.
        /// </summary>
        internal static string AngleSignalFormulaShortName {
            get {
                return ResourceManager.GetString("AngleSignalFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на °.
        /// </summary>
        internal static string AngleSignalFormulaUnit {
            get {
                return ResourceManager.GetString("AngleSignalFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İb(А).
        /// </summary>
        internal static string CalculatedPhaseBCurrentFormulaFriendlyName {
            get {
                return ResourceManager.GetString("CalculatedPhaseBCurrentFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İb.
        /// </summary>
        internal static string CalculatedPhaseBCurrentFormulaImageName {
            get {
                return ResourceManager.GetString("CalculatedPhaseBCurrentFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İb.
        /// </summary>
        internal static string CalculatedPhaseBCurrentFormulaShortName {
            get {
                return ResourceManager.GetString("CalculatedPhaseBCurrentFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string CalculatedPhaseBCurrentFormulaUnit {
            get {
                return ResourceManager.GetString("CalculatedPhaseBCurrentFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не задан параметр графика.
        /// </summary>
        internal static string ChartData_PhysicalParameter_ChartName_Empty {
            get {
                return ResourceManager.GetString("ChartData_PhysicalParameter_ChartName_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметр графика указан неверно.
        /// </summary>
        internal static string ChartData_PhysicalParameter_ChartName_Invalid {
            get {
                return ResourceManager.GetString("ChartData_PhysicalParameter_ChartName_Invalid", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на cos φ.
        /// </summary>
        internal static string CosinePhiFormulaFrendlyName {
            get {
                return ResourceManager.GetString("CosinePhiFormulaFrendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на cos φ.
        /// </summary>
        internal static string CosinePhiFormulaImageName {
            get {
                return ResourceManager.GetString("CosinePhiFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на cosφ.
        /// </summary>
        internal static string CosinePhiFormulaShortName {
            get {
                return ResourceManager.GetString("CosinePhiFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на б/р.
        /// </summary>
        internal static string CosinePhiFormulaUnit {
            get {
                return ResourceManager.GetString("CosinePhiFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string CurrentDerivativeFormulaUnit {
            get {
                return ResourceManager.GetString("CurrentDerivativeFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string CurrentFormulaUnit {
            get {
                return ResourceManager.GetString("CurrentFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на f'(Гц).
        /// </summary>
        internal static string DerivativeFrequencyValueFormulaFriendlyName {
            get {
                return ResourceManager.GetString("DerivativeFrequencyValueFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на dF/dt.
        /// </summary>
        internal static string DerivativeFrequencyValueFormulaImageName {
            get {
                return ResourceManager.GetString("DerivativeFrequencyValueFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на f&apos;.
        /// </summary>
        internal static string DerivativeFrequencyValueFormulaShortName {
            get {
                return ResourceManager.GetString("DerivativeFrequencyValueFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Гц/с.
        /// </summary>
        internal static string DerivativeFrequencyValueFormulaUnit {
            get {
                return ResourceManager.GetString("DerivativeFrequencyValueFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на dF/dt.
        /// </summary>
        internal static string DerivativeFreqValueFormulaImageName {
            get {
                return ResourceManager.GetString("DerivativeFreqValueFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Іp(А).
        /// </summary>
        internal static string DifferentialCurrentFormulaFriendlyName {
            get {
                return ResourceManager.GetString("DifferentialCurrentFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İp.
        /// </summary>
        internal static string DifferentialCurrentFormulaImageName {
            get {
                return ResourceManager.GetString("DifferentialCurrentFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İp.
        /// </summary>
        internal static string DifferentialCurrentFormulaShortName {
            get {
                return ResourceManager.GetString("DifferentialCurrentFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string DifferentialCurrentFormulaUnit {
            get {
                return ResourceManager.GetString("DifferentialCurrentFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İdis(А).
        /// </summary>
        internal static string DisbalanceVoltageFormulaFriendlyName {
            get {
                return ResourceManager.GetString("DisbalanceVoltageFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İdis.
        /// </summary>
        internal static string DisbalanceVoltageFormulaImageName {
            get {
                return ResourceManager.GetString("DisbalanceVoltageFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İdis.
        /// </summary>
        internal static string DisbalanceVoltageFormulaShortName {
            get {
                return ResourceManager.GetString("DisbalanceVoltageFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string DisbalanceVoltageFormulaUnit {
            get {
                return ResourceManager.GetString("DisbalanceVoltageFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на f(Гц).
        /// </summary>
        internal static string FrequencyValueFormulaFriendlyName {
            get {
                return ResourceManager.GetString("FrequencyValueFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на F.
        /// </summary>
        internal static string FrequencyValueFormulaImageName {
            get {
                return ResourceManager.GetString("FrequencyValueFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на f.
        /// </summary>
        internal static string FrequencyValueFormulaShortName {
            get {
                return ResourceManager.GetString("FrequencyValueFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Гц.
        /// </summary>
        internal static string FrequencyValueFormulaUnit {
            get {
                return ResourceManager.GetString("FrequencyValueFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на P(В·А).
        /// </summary>
        internal static string FullPowerFormulaFrendlyName {
            get {
                return ResourceManager.GetString("FullPowerFormulaFrendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на P.
        /// </summary>
        internal static string FullPowerFormulaImageName {
            get {
                return ResourceManager.GetString("FullPowerFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Р.
        /// </summary>
        internal static string FullPowerFormulaShortName {
            get {
                return ResourceManager.GetString("FullPowerFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В·А.
        /// </summary>
        internal static string FullPowerFormulaUnit {
            get {
                return ResourceManager.GetString("FullPowerFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U (В).
        /// </summary>
        internal static string LineVoltageFormulaFriendlyName {
            get {
                return ResourceManager.GetString("LineVoltageFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U.
        /// </summary>
        internal static string LineVoltageFormulalaImageName {
            get {
                return ResourceManager.GetString("LineVoltageFormulalaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U.
        /// </summary>
        internal static string LineVoltageFormulaShortName {
            get {
                return ResourceManager.GetString("LineVoltageFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В.
        /// </summary>
        internal static string LineVoltageFormulaUnit {
            get {
                return ResourceManager.GetString("LineVoltageFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ2 (А).
        /// </summary>
        internal static string NegativeSequenceCurrentFormulaFriendlyName {
            get {
                return ResourceManager.GetString("NegativeSequenceCurrentFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ2.
        /// </summary>
        internal static string NegativeSequenceCurrentFormulaImageName {
            get {
                return ResourceManager.GetString("NegativeSequenceCurrentFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ2.
        /// </summary>
        internal static string NegativeSequenceCurrentFormulaShortName {
            get {
                return ResourceManager.GetString("NegativeSequenceCurrentFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string NegativeSequenceCurrentFormulaUnit {
            get {
                return ResourceManager.GetString("NegativeSequenceCurrentFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U2 (В).
        /// </summary>
        internal static string NegativeSequenceVoltageFormulaFriendlyName {
            get {
                return ResourceManager.GetString("NegativeSequenceVoltageFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U2.
        /// </summary>
        internal static string NegativeSequenceVoltageFormulaImageName {
            get {
                return ResourceManager.GetString("NegativeSequenceVoltageFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U2.
        /// </summary>
        internal static string NegativeSequenceVoltageFormulaShortName {
            get {
                return ResourceManager.GetString("NegativeSequenceVoltageFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  В.
        /// </summary>
        internal static string NegativeSequenceVoltageFormulaUnit {
            get {
                return ResourceManager.GetString("NegativeSequenceVoltageFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ2(А).
        /// </summary>
        internal static string PDR_NegativeSequenceFormulaFriendlyName {
            get {
                return ResourceManager.GetString("PDR_NegativeSequenceFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ2.
        /// </summary>
        internal static string PDR_NegativeSequenceFormulaImageName {
            get {
                return ResourceManager.GetString("PDR_NegativeSequenceFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ2.
        /// </summary>
        internal static string PDR_NegativeSequenceFormulaShortName {
            get {
                return ResourceManager.GetString("PDR_NegativeSequenceFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string PDR_NegativeSequenceFormulaUnit {
            get {
                return ResourceManager.GetString("PDR_NegativeSequenceFormulaUnit", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на cos φ.
        /// </summary>
        internal static string PDR_PhaseFormulaFriendlyName {
            get {
                return ResourceManager.GetString("PDR_PhaseFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ.
        /// </summary>
        internal static string PDR_PhaseFormulaImageName {
            get {
                return ResourceManager.GetString("PDR_PhaseFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ.
        /// </summary>
        internal static string PDR_PhaseFormulaShortName {
            get {
                return ResourceManager.GetString("PDR_PhaseFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на °.
        /// </summary>
        internal static string PDR_PhaseFormulaUnit {
            get {
                return ResourceManager.GetString("PDR_PhaseFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ1(А).
        /// </summary>
        internal static string PDR_PositiveSequenceFormulaFriendlyName {
            get {
                return ResourceManager.GetString("PDR_PositiveSequenceFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ1.
        /// </summary>
        internal static string PDR_PositiveSequenceFormulaImageName {
            get {
                return ResourceManager.GetString("PDR_PositiveSequenceFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ1.
        /// </summary>
        internal static string PDR_PositiveSequenceFormulaShortName {
            get {
                return ResourceManager.GetString("PDR_PositiveSequenceFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string PDR_PositiveSequenceFormulaUnit {
            get {
                return ResourceManager.GetString("PDR_PositiveSequenceFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ1 (А).
        /// </summary>
        internal static string PositiveSequenceCurrentFormulaFriendlyName {
            get {
                return ResourceManager.GetString("PositiveSequenceCurrentFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ1.
        /// </summary>
        internal static string PositiveSequenceCurrentFormulaImageName {
            get {
                return ResourceManager.GetString("PositiveSequenceCurrentFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ1.
        /// </summary>
        internal static string PositiveSequenceCurrentFormulaShortName {
            get {
                return ResourceManager.GetString("PositiveSequenceCurrentFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string PositiveSequenceCurrentFormulaUnit {
            get {
                return ResourceManager.GetString("PositiveSequenceCurrentFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на P1(В·A).
        /// </summary>
        internal static string PositiveSequencePowerFormulaFriendlyName {
            get {
                return ResourceManager.GetString("PositiveSequencePowerFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на P1.
        /// </summary>
        internal static string PositiveSequencePowerFormulaImageName {
            get {
                return ResourceManager.GetString("PositiveSequencePowerFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на P1.
        /// </summary>
        internal static string PositiveSequencePowerFormulaShortName {
            get {
                return ResourceManager.GetString("PositiveSequencePowerFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В·А.
        /// </summary>
        internal static string PositiveSequencePowerFormulaUnit {
            get {
                return ResourceManager.GetString("PositiveSequencePowerFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ψ.
        /// </summary>
        internal static string PositiveSequenceVoltageDerivativeFormulaImageName {
            get {
                return ResourceManager.GetString("PositiveSequenceVoltageDerivativeFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ψ(°).
        /// </summary>
        internal static string PositiveSequenceVoltageDerivativeFormulaName {
            get {
                return ResourceManager.GetString("PositiveSequenceVoltageDerivativeFormulaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ψ.
        /// </summary>
        internal static string PositiveSequenceVoltageDerivativeFormulaShortName {
            get {
                return ResourceManager.GetString("PositiveSequenceVoltageDerivativeFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на °.
        /// </summary>
        internal static string PositiveSequenceVoltageDerivativeFormulaUnit {
            get {
                return ResourceManager.GetString("PositiveSequenceVoltageDerivativeFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U1(В).
        /// </summary>
        internal static string PositiveSequenceVoltageFormulaFriendlyName {
            get {
                return ResourceManager.GetString("PositiveSequenceVoltageFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U1.
        /// </summary>
        internal static string PositiveSequenceVoltageFormulaImageName {
            get {
                return ResourceManager.GetString("PositiveSequenceVoltageFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U1.
        /// </summary>
        internal static string PositiveSequenceVoltageFormulaShortName {
            get {
                return ResourceManager.GetString("PositiveSequenceVoltageFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В.
        /// </summary>
        internal static string PositiveSequenceVoltageFormulaUnit {
            get {
                return ResourceManager.GetString("PositiveSequenceVoltageFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Q(В·А·р).
        /// </summary>
        internal static string ReactivePowerFormulaFriendlyName {
            get {
                return ResourceManager.GetString("ReactivePowerFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Q.
        /// </summary>
        internal static string ReactivePowerFormulaImageName {
            get {
                return ResourceManager.GetString("ReactivePowerFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Q.
        /// </summary>
        internal static string ReactivePowerFormulaShortName {
            get {
                return ResourceManager.GetString("ReactivePowerFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В·А·р.
        /// </summary>
        internal static string ReactivePowerFormulaUnit {
            get {
                return ResourceManager.GetString("ReactivePowerFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string RealPartCurrentFormulaUnit {
            get {
                return ResourceManager.GetString("RealPartCurrentFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R(Ом).
        /// </summary>
        internal static string ResistanceFormulaFriendlyName {
            get {
                return ResourceManager.GetString("ResistanceFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R.
        /// </summary>
        internal static string ResistanceFormulaImageName {
            get {
                return ResourceManager.GetString("ResistanceFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R.
        /// </summary>
        internal static string ResistanceFormulaShortName {
            get {
                return ResourceManager.GetString("ResistanceFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ом.
        /// </summary>
        internal static string ResistanceFormulaUnit {
            get {
                return ResourceManager.GetString("ResistanceFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на y&apos;(t)  (В).
        /// </summary>
        internal static string SignalAveragingFormulaFriendlyName {
            get {
                return ResourceManager.GetString("SignalAveragingFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Y(t)&lt;sub&gt;avg&lt;/sub&gt;.
        /// </summary>
        internal static string SignalAveragingFormulaImageName {
            get {
                return ResourceManager.GetString("SignalAveragingFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на avg Y.
        /// </summary>
        internal static string SignalAveragingFormulaShortName {
            get {
                return ResourceManager.GetString("SignalAveragingFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В.
        /// </summary>
        internal static string SignalAveragingFormulaUnit {
            get {
                return ResourceManager.GetString("SignalAveragingFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Y&apos;(t) (В).
        /// </summary>
        internal static string SignalDerivativeFormulaFriendlyName {
            get {
                return ResourceManager.GetString("SignalDerivativeFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на d&lt;sup&gt;1&lt;/sup&gt;Y/dt.
        /// </summary>
        internal static string SignalDerivativeFormulaImageName {
            get {
                return ResourceManager.GetString("SignalDerivativeFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Y&apos;.
        /// </summary>
        internal static string SignalDerivativeFormulaShortName {
            get {
                return ResourceManager.GetString("SignalDerivativeFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В.
        /// </summary>
        internal static string SignalDerivativeFormulaUnit {
            get {
                return ResourceManager.GetString("SignalDerivativeFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 3U&lt;sub&gt;0&lt;/sub&gt;(В).
        /// </summary>
        internal static string ThreeZeroSequenceVoltageFormulaFriendlyName {
            get {
                return ResourceManager.GetString("ThreeZeroSequenceVoltageFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 3U&lt;sub&gt;0&lt;/sub&gt;.
        /// </summary>
        internal static string ThreeZeroSequenceVoltageFormulaImageName {
            get {
                return ResourceManager.GetString("ThreeZeroSequenceVoltageFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 3U0.
        /// </summary>
        internal static string ThreeZeroSequenceVoltageFormulaShortName {
            get {
                return ResourceManager.GetString("ThreeZeroSequenceVoltageFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В.
        /// </summary>
        internal static string ThreeZeroSequenceVoltageFormulaUnit {
            get {
                return ResourceManager.GetString("ThreeZeroSequenceVoltageFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на f&lt;sub&gt;F&lt;/sub&gt;(Гц).
        /// </summary>
        internal static string TwoHarmonicValueFormulaFriendlyName {
            get {
                return ResourceManager.GetString("TwoHarmonicValueFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на f&lt;sub&gt;F&lt;/sub&gt;.
        /// </summary>
        internal static string TwoHarmonicValueFormulaImageName {
            get {
                return ResourceManager.GetString("TwoHarmonicValueFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на f&lt;sub&gt;F&lt;/sub&gt;.
        /// </summary>
        internal static string TwoHarmonicValueFormulaShortName {
            get {
                return ResourceManager.GetString("TwoHarmonicValueFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Гц.
        /// </summary>
        internal static string TwoHarmonicValueFormulaUnit {
            get {
                return ResourceManager.GetString("TwoHarmonicValueFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ(°).
        /// </summary>
        internal static string TwoSignalsAngleFormulaFriendlyName {
            get {
                return ResourceManager.GetString("TwoSignalsAngleFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Φ(t).
        /// </summary>
        internal static string TwoSignalsAngleFormulaImageName {
            get {
                return ResourceManager.GetString("TwoSignalsAngleFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на φ.
        /// </summary>
        internal static string TwoSignalsAngleFormulaShortName {
            get {
                return ResourceManager.GetString("TwoSignalsAngleFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на °.
        /// </summary>
        internal static string TwoSignalsAngleFormulaUnit {
            get {
                return ResourceManager.GetString("TwoSignalsAngleFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Y&lt;sub&gt;1&lt;/sub&gt; – Y&lt;sub&gt;2&lt;/sub&gt; (В).
        /// </summary>
        internal static string VoltageDifferenceFormulaFriendlyName {
            get {
                return ResourceManager.GetString("VoltageDifferenceFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Y&lt;sub&gt;1&lt;/sub&gt; – Y&lt;sub&gt;2&lt;/sub&gt;.
        /// </summary>
        internal static string VoltageDifferenceFormulaImageName {
            get {
                return ResourceManager.GetString("VoltageDifferenceFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на dY.
        /// </summary>
        internal static string VoltageDifferenceFormulaShortName {
            get {
                return ResourceManager.GetString("VoltageDifferenceFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В.
        /// </summary>
        internal static string VoltageDifferenceFormulaUnit {
            get {
                return ResourceManager.GetString("VoltageDifferenceFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В.
        /// </summary>
        internal static string VoltageFormulaUnit {
            get {
                return ResourceManager.GetString("VoltageFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ0 (А).
        /// </summary>
        internal static string ZeroSequenceCurrentFormulaFriendlyName {
            get {
                return ResourceManager.GetString("ZeroSequenceCurrentFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ0.
        /// </summary>
        internal static string ZeroSequenceCurrentFormulaImageName {
            get {
                return ResourceManager.GetString("ZeroSequenceCurrentFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на İ0.
        /// </summary>
        internal static string ZeroSequenceCurrentFormulaShortName {
            get {
                return ResourceManager.GetString("ZeroSequenceCurrentFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на А.
        /// </summary>
        internal static string ZeroSequenceCurrentFormulaUnit {
            get {
                return ResourceManager.GetString("ZeroSequenceCurrentFormulaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U0 (В).
        /// </summary>
        internal static string ZeroSequenceVoltageFormulaFriendlyName {
            get {
                return ResourceManager.GetString("ZeroSequenceVoltageFormulaFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U0.
        /// </summary>
        internal static string ZeroSequenceVoltageFormulaImageName {
            get {
                return ResourceManager.GetString("ZeroSequenceVoltageFormulaImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на U0.
        /// </summary>
        internal static string ZeroSequenceVoltageFormulaShortName {
            get {
                return ResourceManager.GetString("ZeroSequenceVoltageFormulaShortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В.
        /// </summary>
        internal static string ZeroSequenceVoltageFormulaUnit {
            get {
                return ResourceManager.GetString("ZeroSequenceVoltageFormulaUnit", resourceCulture);
            }
        }
    }
}
