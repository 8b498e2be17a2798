/*
 * Carries survey answers for XML serialization. Each property maps to a short element name through
 * XmlElement, so renaming a property leaves the XML unchanged, but changing an element string
 * means previously written files no longer fill that property. Choices are stored as ints, consent
 * flags as bools, and the country code and email as strings.
 */
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;

namespace RALNELIA
{
    public class SegmentationData
    {
        [XmlElement("LJUTCC")]
        public string LJUTCountryCode { get; set; }

        [XmlElement("LJUW")]
        public int LJUTWhere { get; set; }

        [XmlElement("LJUTPR")]
        public int LJUTPrinters { get; set; }

        [XmlElement("LJUTP")]
        public int LJUTPeople { get; set; }

        [XmlElement("LJUTU")]
        public int LJUTUsed { get; set; }

        [XmlElement("LJUTI")]
        public int LJUTIndustry { get; set; }

        [XmlElement("LJUTNT")]
        public bool LJUTNotifyTransmission { get; set; }

        [XmlElement("LJUTFP")]
        public bool LJUTFutureParticipate { get; set; }

        [XmlElement("LJUTFC")]
        public bool LJUTFutureContact { get; set; }

        [XmlElement("LJUTFA")]
        public bool LJUTFutureAssociate { get; set; }

        [XmlElement("OICE")]
        public string LJUTCustEmail { get; set; }

    }
}
