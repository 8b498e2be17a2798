using System.Xml.Serialization;

namespace Com.HP.EVRARIA.HPLJUTBES
{
    public class SchedulerData
    {
        // Initial installation date
        [XmlElement("FID")]
        public string FirstInstallDate { get; set; }

        // If the user opted in to data transmission
        [XmlElement("OI")]
        public bool OptedIn { get; set; }

        // Date the data was last sent for transmission
        [XmlElement("OITD")]
        public string OptInTransmissionDate { get; set; }

        // Flag that the survey screen was displayed to the user
        [XmlElement("SSD")]
        public bool SurveyScreenDisplayed { get; set; }

        // Date the survey screen was displayed to the user
        [XmlElement("SSDD")]
        public string SurveyScreenDisplayDate { get; set; }
    }
}
