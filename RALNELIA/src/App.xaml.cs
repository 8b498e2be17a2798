/*
 * Runs once at start-up as a single-instance, dialog-only process: it sets the UI culture, takes a
 * named mutex, reads the command-line switches, shows the dialog those switches ask for and then
 * saves the answers. The dialogs hand their answers back through App's public static fields, and
 * Main reads them after each modal ShowDialog returns. SynchSegmentationData copies those fields
 * into a SegmentationData that is written as XML to a per-product folder under common application
 * data. Scheduler state is loaded from the /prodfile path and written back to it with
 * XmlSerializer. The application is shut down at the end of Main, so no main window ever stays
 * open.
 */
using System;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using RALNELIA.Resources;
using System.IO;
using System.Xml.Serialization;
using RALNELIA.UIData;
using Com.HP.EVRARIA.HPLJUTBES;
using Com.HP.App.HPTools;
using System.Windows.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

namespace RALNELIA
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        // flags on if user is opted in
        public static string typeCountryCode = "";
        /// <summary>
        /// These statics are the channel between the dialogs and Main; when the survey is not
        /// submitted, Main resets them to 0, false and empty before saving them.
        /// </summary>
        public static int typeWhere = 0;
        public static int typePrinters = 0;
        public static int typePeople = 0;
        public static int typeUsed = 0;
        public static int typeIndustry = 0;
        public static bool notifyTransmission = false;
        public static bool futureParticipate = false;
        public static bool futureContact = false;
        public static bool futureAssociate = false;
        public static string futureEmail = "";
        public static string product = "";
        public static bool optedIn = false;
        public static bool transmitApproved = true;
        public static bool preOptInSurvey = false;
        /// <summary>
        /// Main reads this after the survey to decide whether the survey answers are kept or reset.
        /// </summary>
        public static bool questionSubmitBtnClicked = false;
        /// <summary>
        /// Mirrors the /prodfile argument, so the windows can see it as well as Main.
        /// </summary>
        public static string prodFile = "";

        /// <summary>
        /// The locals product and prodFile hide the static fields of the same names, so Main sets
        /// the statics explicitly through App.product and App.prodFile.
        /// </summary>
        private void Main(object sender, StartupEventArgs e)
        {
            SegmentationData segData = new SegmentationData();
            SchedulerData schedulerData = new SchedulerData();
            string port = string.Empty;
            string product = string.Empty;
            string prodFile = string.Empty;
            string cultureChoice = string.Empty;
            Boolean optInOpt = false;
            Boolean optOutOpt = false;
            Boolean testUIOpt = false;
            string[] arguments = e.Args;
            int numArgs = arguments.Length;
            Trace.WriteLine(@"UI Main: Entering UI Main before args processing");

            /* We initialize the UI to the OS locale culture, but we expect a /culturetest argument from the LJUTScheduler.*/

            // Set culture to the user's default locale
            LanguageMap languageMap = new LanguageMap();
            // The OS UI culture's LCID goes through LanguageMap.MapLanguageID, and the result is
            // used to build the CultureInfo, so the UI starts in a mapped language rather than the
            // raw OS one.
            int mappedLangID = languageMap.MapLanguageID(Thread.CurrentThread.CurrentUICulture.LCID);
            Trace.WriteLine(@"UI Main: UI languageID: " + mappedLangID);
            // to convert mappedLangID integer into CultureInfo type
            CultureInfo cultureInfo = new CultureInfo(mappedLangID);
            Trace.WriteLine(@"UI Main: setting resource culture: " + cultureInfo.EnglishName + @"code:" + cultureInfo.LCID);
            // Resource.Culture and the thread's UI culture are set together so resource lookups
            // and formatting agree; a /culturetest value later replaces both.
            Resource.Culture = cultureInfo;
 
            Thread.CurrentThread.CurrentUICulture = cultureInfo;

            // only allow one instance of RALNELIA to run at any given time
            Boolean runFlag;
            // With initiallyOwned true, runFlag comes back true only when this process created the
            // named mutex and so owns it; a second launch gets false.
            System.Threading.Mutex programMutex = new System.Threading.Mutex(true, "RALNELIA.EXE", out runFlag);
            
            // if this is the only instance of RALNELIA.exe, then execute the code below
            if(runFlag == false)
            {
               Trace.WriteLine(@"UI Main: not first instance running, return");
               // This instance does not own the mutex, so it shuts down without releasing it.
               Application.Current.Shutdown();
               return;
            }
           
            if(arguments != null && arguments.Length > 0)
            {
               // The switches form an else-if chain checked in this order, so only the first match
               // acts; for example, "/optout /optin" runs the opt-in path.
               if(Array.IndexOf(arguments, "/optin") >= 0)
               {
                  optInOpt = true;
                  Trace.WriteLine("UI Main: /optin arg processed");
               }
               else if(Array.IndexOf(arguments, "/optout") >= 0)
               {
                  optOutOpt = true;
                  // optedIn starts as true, so the scheduler file keeps OptedIn true unless the
                  // opt-out dialog changes App.optedIn.
                  optedIn = true;
                  Trace.WriteLine(@"UI Main: /optout arg processed");
               }
               else if(Array.IndexOf(arguments, "/preoptinsurvey") >= 0)
               {
                  preOptInSurvey = true;
                  Trace.WriteLine(@"UI Main: /preoptinsurvey arg processed");
               }
               else if(Array.IndexOf(arguments, "/testui") >= 0)
               {
                  testUIOpt = true;
                  Trace.WriteLine(@"UI Main: /testui arg processed");
               }

               // Each valued switch takes the next argument; the +1 bound checks that the argument
               // exists. For example, args {"/prod"} gives prodIx 0, and 0+1<1 is false, so
               // product stays empty.
               int prodIx = Array.IndexOf(arguments, "/prod");
               int cultureTestIx = Array.IndexOf(arguments, "/culturetest");
               if(numArgs  > 0)
               {
                  if(prodIx >= 0 && prodIx < numArgs && prodIx + 1 < numArgs)
                  {
                     product = arguments[prodIx + 1];
                     Trace.WriteLine("UI Main: /prod passed in " + product);
                     App.product = product;
                  }

                  if (cultureTestIx >= 0 && cultureTestIx < numArgs && cultureTestIx + 1 < numArgs)
                  {
                      //sets the culture based on the culture arg passed by the scheduler
                      cultureChoice = arguments[cultureTestIx + 1];
                      Trace.Write("LJUTScheduler: args culture = " + cultureChoice);
                      // An unknown culture name makes CultureInfo throw, and nothing in Main
                      // catches it.
                      Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureChoice);
                      Resource.Culture = Thread.CurrentThread.CurrentUICulture;
                  }
               }

               int portIx = Array.IndexOf(arguments, "/port");
               if (numArgs > 0 && portIx >= 0 && portIx < numArgs && portIx + 1 < numArgs)
               {
                  port = arguments[portIx + 1];
                  Trace.WriteLine("UI Main: /port passed in " + port);
               }

               // if /prodfile arg is used, store the prodfile path
               int prodfileIx = Array.IndexOf(arguments, "/prodfile");
               if (numArgs > 0 && prodfileIx >= 0 && prodfileIx < numArgs && prodfileIx + 1 < numArgs)
               {
                   prodFile = arguments[prodfileIx + 1];
                   App.prodFile = prodFile;
                   Trace.WriteLine("UI Main: /prodfile passed in " + prodFile);
               }

               // /testui only shows the opt-in window. The else-if chain means no save branch
               // below runs for it, although the scheduler file is still loaded.
               if(testUIOpt)
               {
                  OptIn newOptIn = new OptIn();
                  newOptIn.ShowDialog();
               }

               // Loaded before any branch, so the values read from the file that the dialogs do
               // not change are written back unchanged.
               schedulerData = LoadSchedulerData(prodFile);

               if(optInOpt)
               {// re-prompt OPTIN dialog
                  Trace.WriteLine(@"UI Main: Calling ReOptIn");
                  OptIn newOptIn = new OptIn();
                  // OptIn's Continue sets App.optedIn and, if the user takes part, runs the
                  // notice, survey and thank-you windows before this call returns.
                  newOptIn.ShowDialog();

                  // Write scheduler data to the XML file
                  schedulerData.OptedIn = optedIn;
                  Trace.WriteLine(@"UI Main: Setting OptedIn to " + schedulerData.OptedIn);

                  // SurveyScreenDisplayed is only ever set to true here; declining keeps the value
                  // loaded from the file.
                  if (optedIn) // if user opts in, we need to mark the SS_Displayed flag
                  {
                     schedulerData.SurveyScreenDisplayed = true;
                     Trace.WriteLine(@"UI Main: Setting SegmentationData.SurveyScreenDisplayed flag to true");
                  }

                  UpdateScheduleKeeper(prodFile, schedulerData);

                  if (optedIn)
                  {
                      if (questionSubmitBtnClicked)
                      {
                          Trace.WriteLine(@"UI Main: User submitted the survey data");
                      }
                      else
                      {
                          Trace.WriteLine(@"UI Main: User skipped the survey questions");

                          // if user opts in and survey is skipped, set all default values to 0
                          typeCountryCode = futureEmail = "";
                          typeIndustry = typeUsed = typePeople = typePrinters = typeWhere = 0;
                          futureAssociate = futureContact = futureParticipate = notifyTransmission = false;
                      }

                      // Builds the folder as common application data, then the fixed vendor
                      // subfolder, then the product; with no /prod, Path.Combine with an empty
                      // product leaves the base folder.
                      string ljutCommonAppDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"HP" + Path.DirectorySeparatorChar + @"HPLJUT");
                      string ljutProductID = Path.Combine(ljutCommonAppDir, product);
                      // Create the target directory if it does not exist.
                      if (!Directory.Exists(ljutProductID))
                      {
                          Directory.CreateDirectory(ljutProductID);
                          // Access rules are added only when this code creates the folder; a
                          // folder that already exists keeps its own rules.
                          OSUtils.AddDirectorySecurity(ljutProductID, FileSystemRights.FullControl, AccessControlType.Allow);
                      }
                      // The variable now holds the file path: port "USB1" gives
                      // "<folder>\USB1SD.xml", and no /port gives "SD.xml".
                      ljutCommonAppDir = ljutProductID + Path.DirectorySeparatorChar + port + "SD.xml";

                      // Taken after the possible reset above, so a skipped survey saves zeros and
                      // empty strings.
                      segData = SynchSegmentationData();
                      WriteSegmentationData(segData, ljutCommonAppDir);
                  }
               }
               else if(optOutOpt)
               {// launch the OPTOUT dialog
                  Trace.WriteLine(@"UI Main: Calling Opt Out");

                  // Write scheduler data to the XML file
                  OptOut newOptOut = new OptOut();
                  // The opt-out dialog reports its result only through App.optedIn, which is read
                  // on the next line.
                  newOptOut.ShowDialog();

                  schedulerData.OptedIn = optedIn;
                  Trace.WriteLine(@"UI Main: Setting OptedIn to " + schedulerData.OptedIn);


                  UpdateScheduleKeeper(prodFile, schedulerData);
               }
               else if(preOptInSurvey)
               {// for pre-Opt in Survey
                  Trace.WriteLine(@"UI Main: calling Survey Welcome page (pre-opt in)");
                  // The pre-opt-in survey saves segmentation data and marks the survey as shown,
                  // but never touches OptedIn in the scheduler file.
                  SurveyWelcome swPage = new SurveyWelcome();
                  swPage.ShowDialog();

                  // set to true when the survey was submitted, otherwise it's false
                  if (questionSubmitBtnClicked) 
                  {
                      Trace.WriteLine(@"UI Main: User submitted the survey data");
                  }
                  else 
                  {
                      Trace.WriteLine(@"UI Main: User skipped the survey questions");

                      // if user opts in and survey is skipped, set all default values to 0
                      typeCountryCode = futureEmail = "";
                      typeIndustry = typeUsed = typePeople = typePrinters = typeWhere = 0;
                      futureAssociate = futureContact = futureParticipate = notifyTransmission = false;
                  }

                  string ljutCommonAppDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"HP" + Path.DirectorySeparatorChar + @"HPLJUT");
                  string ljutProductID = Path.Combine(ljutCommonAppDir, product);

                  // Create the target directory if it does not exist.
                  if (!Directory.Exists(ljutProductID))
                  {
                      Directory.CreateDirectory(ljutProductID);
                      OSUtils.AddDirectorySecurity(ljutProductID, FileSystemRights.FullControl, AccessControlType.Allow);
                  }

                  ljutCommonAppDir =  ljutProductID + Path.DirectorySeparatorChar + port + "SD.xml";

                  segData = SynchSegmentationData();
                  WriteSegmentationData(segData, ljutCommonAppDir);

                  schedulerData.SurveyScreenDisplayed = true;
                  Trace.WriteLine(@"UI Main: Setting SegmentationData.SurveyScreenDisplayed flag to true");

                  // Write scheduler data to the XML file
                  UpdateScheduleKeeper(prodFile, schedulerData);
               }
               Trace.WriteLine(@"UI Main: Exiting UI Main");
            } //end if(numArgs>0)

            // if this is a new instance of RALNELIA.exe, then release the mutex
            if(runFlag)
            {
               Trace.WriteLine(@"UI Main: release the mutex of RALNELIA.exe");
               programMutex.ReleaseMutex();
            }

            // All dialogs were modal and have closed by now, so shutting down ends the process
            // once the saves are done.
            Application.Current.Shutdown();
        }//end Main


        /// <summary>
        /// Copies each static answer field to the matching SegmentationData property, giving a
        /// snapshot to serialize; it reads the statics and never changes them.
        /// </summary>
        private SegmentationData SynchSegmentationData()
        {
            SegmentationData data = new SegmentationData();

            data.LJUTCountryCode = App.typeCountryCode;
            data.LJUTWhere = App.typeWhere;
            data.LJUTPrinters = App.typePrinters;
            data.LJUTPeople = App.typePeople;
            data.LJUTUsed = App.typeUsed;
            data.LJUTIndustry = App.typeIndustry;
            data.LJUTNotifyTransmission = App.notifyTransmission;
            data.LJUTFutureParticipate = App.futureParticipate;
            data.LJUTFutureContact = App.futureContact;
            data.LJUTFutureAssociate = App.futureAssociate;
            data.LJUTCustEmail = App.futureEmail;

            return data;
        } //end SynchSegmentationData


        /// <summary>
        /// StreamWriter creates or truncates the file, so each call replaces the whole file. Any
        /// exception, including one from AddEveryoneAccess, is traced and turned into false.
        /// </summary>
        private bool WriteSegmentationData(SegmentationData data, string segFilename)
        {
            try
            {
                XmlSerializer SerializeObj = new XmlSerializer(typeof(SegmentationData));
                // The writer is closed before the access change on the next steps, so the file is
                // no longer held open when its ACL is read and set.
                TextWriter WriteFileStream = new StreamWriter(segFilename);

                // Serializes the segment object data by writing it to an XML file
                SerializeObj.Serialize(WriteFileStream, data);
                WriteFileStream.Close();

                AddEveryoneAccess(segFilename);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(@"UI WriteSegmentationData: App.xaml.cs error:" + ex.Message);
                return false;
            }

            Trace.WriteLine(@"UI WriteSegmentationData: is successful");
            return true;
        }//end WriteSegmentationData

        /// <summary>
        /// Adds a FullControl Allow rule for the world SID to the file's ACL. It returns false when
        /// the name lookup gives no NTAccount or when the ACL calls throw.
        /// </summary>
        private bool AddEveryoneAccess(string filePath)
        {
           SecurityIdentifier everyoneSID;
           everyoneSID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
           if(everyoneSID != null)
           {
              // Translate gives the group's name as the local system spells it. A failure here is
              // outside the try below, so it reaches WriteSegmentationData's catch.
              NTAccount everyoneAccount = everyoneSID.Translate(typeof(NTAccount)) as NTAccount;
              if(everyoneAccount != null)
              {
                 var everyoneNTAccount = everyoneAccount.ToString();

                 try
                 {
                    FileSecurity fileSecurity;
                    fileSecurity = File.GetAccessControl(filePath);
                    // AddAccessRule only changes the in-memory FileSecurity; the rule takes effect
                    // when SetAccessControl writes it back.
                    fileSecurity.AddAccessRule(new FileSystemAccessRule(everyoneNTAccount, FileSystemRights.FullControl, AccessControlType.Allow));
                    File.SetAccessControl(filePath, fileSecurity);
                    Trace.WriteLine("AddEveryoneAccess: Finished setting file access rights for: " + filePath);
                    return true;
                 }
                 catch(Exception ex)
                 {
                    Trace.WriteLine(@"AddEveryoneAccess: Setting file access exception error: " + ex.Message);
                    return false;
                 }//end try-catch
              }
           }
           return false;
        }

        // Load the schedulerData
        private SchedulerData LoadSchedulerData(string dataPath)
        {
            // A missing file or a failed read gives a new default SchedulerData instead of an
            // exception, so the switches still run on a first launch or with a damaged file.
            Trace.WriteLine(@"UI LoadSchedulerData: ScheduleKeeper file is: " + dataPath);

            SchedulerData returnData = new SchedulerData();
            if(File.Exists(dataPath) == true)
            {
                try
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(SchedulerData));
                    using (TextReader readFileStream = new StreamReader(dataPath))
                    {
                        // The using block closes the reader even when Deserialize throws, so the
                        // file is not held open when the later save writes to the same path.
                        returnData = (SchedulerData)deserializer.Deserialize(readFileStream);
                    }

                    Trace.WriteLine("UI LoadSchedulerData: finished loading file into schedulerData");
                }
                catch(Exception ex)
                {
                    Trace.WriteLine("UI LoadSchedulerData: exception error is " + ex.Message);
                }
            }

            return returnData;
        }

        // Write out the schedulerData
        private void UpdateScheduleKeeper(string updateFile, SchedulerData updateData)
        {
            // Overwrites the whole scheduler file with updateData. Errors, such as an empty path
            // when /prodfile was not given, are only traced, so the caller does not learn that the
            // save failed.
            Trace.WriteLine(@"UI UpdateScheduleKeeper: entering");
            try
            {
                XmlSerializer serializeObj = new XmlSerializer(typeof(SchedulerData));
                TextWriter writeFileStream = new StreamWriter(updateFile);

                // Serializes our schedulerData to the schedule keeper file
                serializeObj.Serialize(writeFileStream, updateData);
                writeFileStream.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("UI UpdateScheduleKeeper: exception error is " + ex.Message);
            }
            return;
        }
    }//end class
}//end namespace
