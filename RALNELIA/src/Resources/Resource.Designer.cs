namespace RALNELIA.Resources {
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RALNELIA.Resources.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string SelectText {
            get {
                return ResourceManager.GetString("SelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product study information.
        /// </summary>
        public static string ProdStudyInfo {
            get {
                return ResourceManager.GetString("ProdStudyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read more about the product study.
        /// </summary>
        public static string ReadMoreLink {
            get {
                return ResourceManager.GetString("ReadMoreLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy statement.
        /// </summary>
        public static string PrivacyLink {
            get {
                return ResourceManager.GetString("PrivacyLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue.
        /// </summary>
        public static string ContinueButton {
            get {
                return ResourceManager.GetString("ContinueButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, I want to take part in the product study.
        /// </summary>
        public static string ParticipateChoice {
            get {
                return ResourceManager.GetString("ParticipateChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, I do not want to take part.
        /// </summary>
        public static string DeclineChoice {
            get {
                return ResourceManager.GetString("DeclineChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I may take part in future studies.
        /// </summary>
        public static string FutureParticipate {
            get {
                return ResourceManager.GetString("FutureParticipate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You may contact me about the study.
        /// </summary>
        public static string FutureContact {
            get {
                return ResourceManager.GetString("FutureContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You may associate my answers with my e-mail address.
        /// </summary>
        public static string FutureAssociate {
            get {
                return ResourceManager.GetString("FutureAssociate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave the product study.
        /// </summary>
        public static string OptOutBanner {
            get {
                return ResourceManager.GetString("OptOutBanner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are taking part in the product study: this printer's usage data is sent regularly..
        /// </summary>
        public static string OptOut1 {
            get {
                return ResourceManager.GetString("OptOut1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop participating to end the study for this printer, or continue to keep taking part..
        /// </summary>
        public static string OptOut2 {
            get {
                return ResourceManager.GetString("OptOut2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop participating.
        /// </summary>
        public static string StopButton {
            get {
                return ResourceManager.GetString("StopButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product study survey.
        /// </summary>
        public static string OptInLabel {
            get {
                return ResourceManager.GetString("OptInLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thank you for taking part in the product study..
        /// </summary>
        public static string WelcomeParagraph01 {
            get {
                return ResourceManager.GetString("WelcomeParagraph01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Next to answer the questions, or Cancel to skip the survey..
        /// </summary>
        public static string WelcomeParagraph02 {
            get {
                return ResourceManager.GetString("WelcomeParagraph02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A few questions about where and how your printers are used help us understand the study's data..
        /// </summary>
        public static string WelcomeParagraph03 {
            get {
                return ResourceManager.GetString("WelcomeParagraph03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data transmission.
        /// </summary>
        public static string FutureBanner {
            get {
                return ResourceManager.GetString("FutureBanner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The study sends this printer's usage data regularly..
        /// </summary>
        public static string TransInfo {
            get {
                return ResourceManager.GetString("TransInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How do you want to be told about each transmission?.
        /// </summary>
        public static string TransConfirm {
            get {
                return ResourceManager.GetString("TransConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send the data without telling me.
        /// </summary>
        public static string TransYesNoShow {
            get {
                return ResourceManager.GetString("TransYesNoShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send the data and tell me each time.
        /// </summary>
        public static string TransYesShow {
            get {
                return ResourceManager.GetString("TransYesShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ask me before the data is sent.
        /// </summary>
        public static string TransNoShow {
            get {
                return ResourceManager.GetString("TransNoShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thank you.
        /// </summary>
        public static string ThanksBanner {
            get {
                return ResourceManager.GetString("ThanksBanner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are now taking part in the product study..
        /// </summary>
        public static string EnrolledBlock1 {
            get {
                return ResourceManager.GetString("EnrolledBlock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        public static string FinishedButton {
            get {
                return ResourceManager.GetString("FinishedButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Survey questions.
        /// </summary>
        public static string QuestionBanner {
            get {
                return ResourceManager.GetString("QuestionBanner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Answer each question, then select Submit..
        /// </summary>
        public static string QuestionDescription {
            get {
                return ResourceManager.GetString("QuestionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Where are you located?.
        /// </summary>
        public static string WhatIsLocationBlock1 {
            get {
                return ResourceManager.GetString("WhatIsLocationBlock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Where are your printers?.
        /// </summary>
        public static string WhereBlock1 {
            get {
                return ResourceManager.GetString("WhereBlock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How many printers do you support?.
        /// </summary>
        public static string PrintersBlock1 {
            get {
                return ResourceManager.GetString("PrintersBlock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How many people use these printers?.
        /// </summary>
        public static string PeopleBlock1 {
            get {
                return ResourceManager.GetString("PeopleBlock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How long have you supported printers?.
        /// </summary>
        public static string UsedBlock1 {
            get {
                return ResourceManager.GetString("UsedBlock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Which industry do you serve?.
        /// </summary>
        public static string IndustryBlock1 {
            get {
                return ResourceManager.GetString("IndustryBlock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data privacy notice.
        /// </summary>
        public static string DataPrivacyNotice {
            get {
                return ResourceManager.GetString("DataPrivacyNotice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit.
        /// </summary>
        public static string SubmitButton {
            get {
                return ResourceManager.GetString("SubmitButton", resourceCulture);
            }
        }
    }
}
