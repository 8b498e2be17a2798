#region

using System.Xml.Serialization;
#endregion

namespace Com.HP.EVRARIA.HPLJUTSCH
{
    /// <summary>
    /// contains the segmentation data for users#this shouldn't get changed anymore#it should be a note to you to only use this to gather demographic data and nothing more.
    /// </summary>
    public class SegmentationData 
    { 
        /// <summary>get or set the LJUTCountryCode</summary> 
        [XmlElement("LJUTCC")]
        public string LJUTCountryCode { get; set; }
        
        /// <summary>get or set the LJUTWhere</summary> 
        [XmlElement("LJUW")]
        public int LJUTWhere { get; set; }
        
        /// <summary>get or set the LJUTPrinters</summary> 
        [XmlElement("LJUTPR")]
        public int LJUTPrinters { get; set; }
        
        /// <summary>get or set the LJUTPeople</summary> 
        [XmlElement("LJUTP")]
        public int LJUTPeople { get; set; }
        
        /// <summary>get or set the LJUTUsed</summary> 
        [XmlElement("LJUTU")]
        public int LJUTUsed { get; set; }

        /// <summary>get or set the LJUTIndustry</summary> 
        [XmlElement("LJUTI")]
        public int LJUTIndustry { get; set; }

        /// <summary>get or set the LJUTNotifyTransmission</summary> 
        [XmlElement("LJUTNT")]
        public bool LJUTNotifyTransmission { get; set; }
        
        /// <summary>get or set the LJUTFutureParticipate</summary> 
        [XmlElement("LJUTFP")]
        public bool LJUTFutureParticipate { get; set; }

        /// <summary>get or set the LJUTFutureContact</summary> 
        [XmlElement("LJUTFC")]
        public bool LJUTFutureContact { get; set; }
        
        /// <summary>get or set the LJUTFutureAssociate</summary> 
        [XmlElement("LJUTFA")]
        public bool LJUTFutureAssociate { get; set; }
        
        // OICE - Optin Customer Email
        [XmlElement("OICE")]
        public string LJUTCustEmail { get; set; }

    }

}
