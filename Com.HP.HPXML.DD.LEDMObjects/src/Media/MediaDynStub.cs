using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;

namespace Com.HP.HPXML.DD.LEDMObjects.Media 
{    
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="ExtendedPrintModeOptimizeSettings", Namespace="http://www.hp.com/schemas/imaging/con/ledm/mediadyn/2009/05/21")]
    [XmlRootAttribute("ExtendedPrintModeOptimizeSettings", Namespace="http://www.hp.com/schemas/imaging/con/ledm/mediadyn/2009/05/21", IsNullable=false)]
    public class ExtendedPrintModeOptimizeSettings2 : ExtendedPrintModeOptimizeSettings {
        
        private EnableDisable caCO3PaperOptimizationField;
        
        private bool caCO3PaperOptimizationFieldSpecified;
        
        private EnableDisable thinTransparencyOptimizationField;
        
        private bool thinTransparencyOptimizationFieldSpecified;
        
        private EnableDisable humidGlossFilmOptimizationField;
        
        private bool humidGlossFilmOptimizationFieldSpecified;
        
        private EnableDisable humidTransparencyOptimizationField;
        
        private bool humidTransparencyOptimizationFieldSpecified;
        
        private EnableDisable envelopeWrinkleReductionField;
        
        private bool envelopeWrinkleReductionFieldSpecified;
        
        private EnableDisable backgroundTonerReductionField;
        
        private bool backgroundTonerReductionFieldSpecified;
        
        private EnableDisable backgroundFineStreakReductionField;
        
        private bool backgroundFineStreakReductionFieldSpecified;
        
        private EnableDisable colorRegistrationOptimizationField;
        
        private bool colorRegistrationOptimizationFieldSpecified;
        
        private EnableDisable drumBanding75mmReductionField;
        
        private bool drumBanding75mmReductionFieldSpecified;
        
        private EnableDisable retransferReductionField;
        
        private bool retransferReductionFieldSpecified;
        
        private EnableDisable tray1ContaminationReductionField;
        
        private bool tray1ContaminationReductionFieldSpecified;
        
        private EnableDisable glossStabilityOptimizationField;
        
        private bool glossStabilityOptimizationFieldSpecified;
        
        private EnableDisable lowLineVoltageOptimizationField;
        
        private bool lowLineVoltageOptimizationFieldSpecified;
        
        private EnableDisable lowTemperatureEnvironmentOptimizationField;
        
        private bool lowTemperatureEnvironmentOptimizationFieldSpecified;
        
        private EnableDisable lightPaperWrapJamReductionField;
        
        private bool lightPaperWrapJamReductionFieldSpecified;
        
        private EnableDisable glossPaperTransparencyWrapJamReductionField;
        
        private bool glossPaperTransparencyWrapJamReductionFieldSpecified;
        
        private EnableDisable lowCoverageDrumCleaningOptimizationField;
        
        private bool lowCoverageDrumCleaningOptimizationFieldSpecified;
        
        private EnableDisable monochromeBandingReductionField;
        
        private bool monochromeBandingReductionFieldSpecified;
        
        private EnableDisable transferMottleReductionField;
        
        private bool transferMottleReductionFieldSpecified;
        
        private EnableDisable highCoverageContinuousPrintOptimizationField;
        
        private bool highCoverageContinuousPrintOptimizationFieldSpecified;
        
        private EnableDisable duplexCondensationReductionField;
        
        private bool duplexCondensationReductionFieldSpecified;
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable CaCO3PaperOptimization {
            get {
                return this.caCO3PaperOptimizationField;
            }
            set {
                this.caCO3PaperOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool CaCO3PaperOptimizationSpecified {
            get {
                return this.caCO3PaperOptimizationFieldSpecified;
            }
            set {
                this.caCO3PaperOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable ThinTransparencyOptimization {
            get {
                return this.thinTransparencyOptimizationField;
            }
            set {
                this.thinTransparencyOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ThinTransparencyOptimizationSpecified {
            get {
                return this.thinTransparencyOptimizationFieldSpecified;
            }
            set {
                this.thinTransparencyOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable HumidGlossFilmOptimization {
            get {
                return this.humidGlossFilmOptimizationField;
            }
            set {
                this.humidGlossFilmOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool HumidGlossFilmOptimizationSpecified {
            get {
                return this.humidGlossFilmOptimizationFieldSpecified;
            }
            set {
                this.humidGlossFilmOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable HumidTransparencyOptimization {
            get {
                return this.humidTransparencyOptimizationField;
            }
            set {
                this.humidTransparencyOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool HumidTransparencyOptimizationSpecified {
            get {
                return this.humidTransparencyOptimizationFieldSpecified;
            }
            set {
                this.humidTransparencyOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable EnvelopeWrinkleReduction {
            get {
                return this.envelopeWrinkleReductionField;
            }
            set {
                this.envelopeWrinkleReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool EnvelopeWrinkleReductionSpecified {
            get {
                return this.envelopeWrinkleReductionFieldSpecified;
            }
            set {
                this.envelopeWrinkleReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable BackgroundTonerReduction {
            get {
                return this.backgroundTonerReductionField;
            }
            set {
                this.backgroundTonerReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool BackgroundTonerReductionSpecified {
            get {
                return this.backgroundTonerReductionFieldSpecified;
            }
            set {
                this.backgroundTonerReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable BackgroundFineStreakReduction {
            get {
                return this.backgroundFineStreakReductionField;
            }
            set {
                this.backgroundFineStreakReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool BackgroundFineStreakReductionSpecified {
            get {
                return this.backgroundFineStreakReductionFieldSpecified;
            }
            set {
                this.backgroundFineStreakReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable ColorRegistrationOptimization {
            get {
                return this.colorRegistrationOptimizationField;
            }
            set {
                this.colorRegistrationOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ColorRegistrationOptimizationSpecified {
            get {
                return this.colorRegistrationOptimizationFieldSpecified;
            }
            set {
                this.colorRegistrationOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable DrumBanding75mmReduction {
            get {
                return this.drumBanding75mmReductionField;
            }
            set {
                this.drumBanding75mmReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool DrumBanding75mmReductionSpecified {
            get {
                return this.drumBanding75mmReductionFieldSpecified;
            }
            set {
                this.drumBanding75mmReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable RetransferReduction {
            get {
                return this.retransferReductionField;
            }
            set {
                this.retransferReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool RetransferReductionSpecified {
            get {
                return this.retransferReductionFieldSpecified;
            }
            set {
                this.retransferReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable Tray1ContaminationReduction {
            get {
                return this.tray1ContaminationReductionField;
            }
            set {
                this.tray1ContaminationReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool Tray1ContaminationReductionSpecified {
            get {
                return this.tray1ContaminationReductionFieldSpecified;
            }
            set {
                this.tray1ContaminationReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable GlossStabilityOptimization {
            get {
                return this.glossStabilityOptimizationField;
            }
            set {
                this.glossStabilityOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool GlossStabilityOptimizationSpecified {
            get {
                return this.glossStabilityOptimizationFieldSpecified;
            }
            set {
                this.glossStabilityOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable LowLineVoltageOptimization {
            get {
                return this.lowLineVoltageOptimizationField;
            }
            set {
                this.lowLineVoltageOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool LowLineVoltageOptimizationSpecified {
            get {
                return this.lowLineVoltageOptimizationFieldSpecified;
            }
            set {
                this.lowLineVoltageOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable LowTemperatureEnvironmentOptimization {
            get {
                return this.lowTemperatureEnvironmentOptimizationField;
            }
            set {
                this.lowTemperatureEnvironmentOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool LowTemperatureEnvironmentOptimizationSpecified {
            get {
                return this.lowTemperatureEnvironmentOptimizationFieldSpecified;
            }
            set {
                this.lowTemperatureEnvironmentOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable LightPaperWrapJamReduction {
            get {
                return this.lightPaperWrapJamReductionField;
            }
            set {
                this.lightPaperWrapJamReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool LightPaperWrapJamReductionSpecified {
            get {
                return this.lightPaperWrapJamReductionFieldSpecified;
            }
            set {
                this.lightPaperWrapJamReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable GlossPaperTransparencyWrapJamReduction {
            get {
                return this.glossPaperTransparencyWrapJamReductionField;
            }
            set {
                this.glossPaperTransparencyWrapJamReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool GlossPaperTransparencyWrapJamReductionSpecified {
            get {
                return this.glossPaperTransparencyWrapJamReductionFieldSpecified;
            }
            set {
                this.glossPaperTransparencyWrapJamReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable LowCoverageDrumCleaningOptimization {
            get {
                return this.lowCoverageDrumCleaningOptimizationField;
            }
            set {
                this.lowCoverageDrumCleaningOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool LowCoverageDrumCleaningOptimizationSpecified {
            get {
                return this.lowCoverageDrumCleaningOptimizationFieldSpecified;
            }
            set {
                this.lowCoverageDrumCleaningOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable MonochromeBandingReduction {
            get {
                return this.monochromeBandingReductionField;
            }
            set {
                this.monochromeBandingReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool MonochromeBandingReductionSpecified {
            get {
                return this.monochromeBandingReductionFieldSpecified;
            }
            set {
                this.monochromeBandingReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable TransferMottleReduction {
            get {
                return this.transferMottleReductionField;
            }
            set {
                this.transferMottleReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool TransferMottleReductionSpecified {
            get {
                return this.transferMottleReductionFieldSpecified;
            }
            set {
                this.transferMottleReductionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable HighCoverageContinuousPrintOptimization {
            get {
                return this.highCoverageContinuousPrintOptimizationField;
            }
            set {
                this.highCoverageContinuousPrintOptimizationField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool HighCoverageContinuousPrintOptimizationSpecified {
            get {
                return this.highCoverageContinuousPrintOptimizationFieldSpecified;
            }
            set {
                this.highCoverageContinuousPrintOptimizationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://www.hp.com/schemas/imaging/con/dictionaries/1.0/")]
        public EnableDisable DuplexCondensationReduction {
            get {
                return this.duplexCondensationReductionField;
            }
            set {
                this.duplexCondensationReductionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool DuplexCondensationReductionSpecified {
            get {
                return this.duplexCondensationReductionFieldSpecified;
            }
            set {
                this.duplexCondensationReductionFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="MediaDyn", Namespace="http://www.hp.com/schemas/imaging/con/ledm/mediadyn/2009/05/21")]
    [XmlRootAttribute("MediaDyn", Namespace="http://www.hp.com/schemas/imaging/con/ledm/mediadyn/2009/05/21", IsNullable=false)]
    public class MediaDyn2 : MediaDyn {
        
        private ExtendedPrintModeOptimizeSettings2 extendedPrintModeOptimizeSettingsField;
        
        [XmlElementAttribute("ExtendedPrintModeOptimizeSettings")]
        public ExtendedPrintModeOptimizeSettings2 ExtendedPrintModeOptimizeSettings2 {
            get {
                return this.extendedPrintModeOptimizeSettingsField;
            }
            set {
                this.extendedPrintModeOptimizeSettingsField = value;
            }
        }
    }
}
