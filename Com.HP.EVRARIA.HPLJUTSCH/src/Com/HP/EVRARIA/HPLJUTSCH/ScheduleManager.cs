using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools;
using Com.HP.EVRARIA.HPLJUTBES;

namespace Com.HP.EVRARIA.HPLJUTSCH
{
    public class ScheduleManager
    {
        // Days to delay the survey dialog since install
        private const int constDaysToDisplayOptIn = 14;
        private const int constDaysToDisplaySurvey = 14;

        // Days to remind users in the daily Session File
        private const int constDaysToRemind = 10;

        // Days Pending in the queue to upload a SessionFile
        private const int constDaysToUpload = 28;
        private const int constDaysToRetryUpload = 1;

        // Remove the printer from the Scheduler dataFile
        // when the printer as OptedIn but had not been seen in the
        // last 5 years (1826)
        private const int constDaysToOptOut = 1826;

        // Saved port name for use in tracing
        private string _portName = "";

        // Save product name for GotoPrinterTab
        private string _productName = "";

        // Is the Device networked
        private Boolean _isNetworked = false;

        private Com.HP.App.HPToolkit.HPDevice.ClientDevice _theDevice;

        // Fields related to use of QA testing server
        private Boolean _useTestServer = false;

        #region initialization
        /// <summary>
        /// always commit the update immediately so that a crash won't cause lost data or data corruption
        /// </summary>
        /// <param name="data">The ScheduleKeeper object to write to XMLfile</param>
        private Boolean WriteScheduleKeeper(Com.HP.EVRARIA.HPLJUTBES.SchedulerData data, string dataPath)
        {
            Trace.WriteLine("Enter WriteScheduleKeeper");

            try
            {
                XmlSerializer writer = new XmlSerializer(typeof(Com.HP.EVRARIA.HPLJUTBES.SchedulerData));
                StreamWriter file = new StreamWriter(dataPath);

                writer.Serialize(file, data);
                file.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine("WriteScheduleKeeper: exception is " + e.Message);
                return false;
            }

            Trace.WriteLine("Exit WriteScheduleKeeper");
            return true;
        }//WriteScheduleKeepr()

        /// <summary>
        /// Basic initial values for scheduler data. (Initially) used during install.
        /// </summary>
        /// <param name="InitData">The SchedulerData object to initialize with defaults</param>
        /// <param name="OptInFlag">OptedIn flag for initialization</param>
        private bool InitScheduleData(Com.HP.EVRARIA.HPLJUTBES.SchedulerData InitData, bool OptInFlag = false)
        {
            Trace.WriteLine("Entering InitScheduleData, setting OptedIn = " + OptInFlag);

            DateTime currentDate = System.DateTime.UtcNow;
            InitData.FirstInstallDate = currentDate.ToString();

            InitData.OptedIn = OptInFlag;

            InitData.OptInTransmissionDate = currentDate.ToString();

            InitData.SurveyScreenDisplayed = false;
            InitData.SurveyScreenDisplayDate = currentDate.ToString();

            return true;
        }

        /// <summary>
        /// Initializes scheduling infrastructure; called in main.
        /// </summary>
        /// <param name="dataPath">path to scheduling file</param>
        /// <param name="portName">printer's name for scheduling file</param>
        /// <param name="isNetworked">networked printer?</param>
        /// <param name="OptInFlag">OptedIn flag for initialization</param>
        public bool InitScheduler(string dataPath, string portName, bool isNetworked, bool OptInFlag = false)
        {
            Trace.WriteLine("InitScheduler: Enter");

            Com.HP.EVRARIA.HPLJUTBES.SchedulerData myData = new Com.HP.EVRARIA.HPLJUTBES.SchedulerData();

            InitScheduleData(myData, OptInFlag);

            if (!System.IO.Directory.Exists(dataPath))
            {
                System.IO.Directory.CreateDirectory(dataPath);
                OSUtils.AddDirectorySecurity(dataPath, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
            }

            string ScheduleKeeperFile = this.GetScheduleKeeperFile(dataPath, portName, isNetworked);
            Trace.WriteLine("InitScheduler: Schedulekeeperfile is: " + ScheduleKeeperFile);

            if (WriteScheduleKeeper(myData, ScheduleKeeperFile) == true)
            {
                Trace.WriteLine("InitScheduler: WriteScheduleKeeper a success, setting file access rights");
                HPLJUTHelper.AddEveryoneAccess(ScheduleKeeperFile);

                Trace.WriteLine("InitScheduler: Exit, WriteScheduleKeeper success");
                return true;
            }

            Trace.WriteLine("InitScheduler: Exit, WriteScheduleKeeper failed");
            return false;
        }
        #endregion

        /// <summary>
        /// Read the existing file and return its scheduler data; defaults are used if the file can't be read.
        /// </summary>
        /// <param name="dataPath"></param>
        /// <returns>returns the Scheduling and Upload data as a Scheduling Keeper for us to work with</returns>
        ///
        private Com.HP.EVRARIA.HPLJUTBES.SchedulerData LoadSchedulerData(string dataPath)
        {
            Trace.WriteLine("LoadSchedulerData: Enter");
            Com.HP.EVRARIA.HPLJUTBES.SchedulerData mySchedule = new Com.HP.EVRARIA.HPLJUTBES.SchedulerData();

            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(Com.HP.EVRARIA.HPLJUTBES.SchedulerData));
                using (TextReader textReader = new StreamReader(dataPath))
                {
                    mySchedule = (Com.HP.EVRARIA.HPLJUTBES.SchedulerData)mySerializer.Deserialize(textReader);
                }
                Trace.WriteLine("LoadSchedulerData: SchedulerData finished loading file");
            }
            catch (Exception e)
            {
                Trace.WriteLine("LoadSchedulerData: exception error is " + e.Message);
                InitScheduleData(mySchedule);
            }
            return mySchedule;
        }

        /// <summary>
        /// Send data to the server.
        /// </summary>
        /// <param name="eventData">scheduler data for the given client</param>
        /// <param name="prodFile">Configuration file name</param>
        /// <param name="device">device jetdirect as client device instance</param>
        /// <param name="serviceInstance">The serviceInstance</param>
        /// <param name="datacollector">The IDataCollector</param>
        /// <param name="uploader">The IDataUploader</param>
        private Boolean CollectData(
            Com.HP.EVRARIA.HPLJUTBES.SchedulerData eventData, 
            string prodFile, 
            Com.HP.App.HPToolkit.HPDevice.ClientDevice device,
            Com.HP.App.HPToolkit.IBeldaFenService serviceInstance,
            Com.HP.EVRARIA.HPLJUTBES.IDataCollector datacollector,
            Com.HP.EVRARIA.HPLJUTBES.IDataUploader uploader)
        {
            Trace.WriteLine("CollectData - Entering");
            try
            {
                DateTime currentDate = System.DateTime.UtcNow;

                DateTime nextCheckTime = DateTime.Parse(eventData.OptInTransmissionDate);

                if (currentDate.CompareTo(nextCheckTime) >= 0)
                {
                    Trace.WriteLine("CollectData - creating instance of datacollector");

                    if (datacollector.CollectData(device, serviceInstance)==true)
                    {
                        Trace.WriteLine("CollectData - Completed");

                        Boolean bUploaded = uploader.UploadData(device.DriverName, device.PortName, device.IsNetworked, true, _useTestServer);

                        if (bUploaded == false)
                        {
                            DateTime updatedUploadDate = currentDate.AddDays(constDaysToRetryUpload);
                            eventData.OptInTransmissionDate = updatedUploadDate.ToString();
                            WriteScheduleKeeper(eventData, prodFile);
                        }
                        else
                        {
                            DateTime updatedUploadDate = currentDate.AddDays(constDaysToUpload);
                            eventData.OptInTransmissionDate = updatedUploadDate.ToString();
                            WriteScheduleKeeper(eventData, prodFile);
                        }
                    }
                }
                else
                {
                    Trace.WriteLine("CollectData - not yet time to transmit data; Next Upload on " + nextCheckTime.ToString());
                }
            }
            catch (Exception f)
            {
                Trace.WriteLine("Error: " + f.Message + "[" + f.StackTrace + "]");
            }

            Trace.WriteLine("Exit CollectData");
            return true;
        } //CollectData

        /// <summary>
        /// Determines file name for pertinent config file
        /// </summary>
        /// <param name="prodPath"> directory name where the file lives </param>
        /// <param name="portName"> port name corresponding to this device </param>
        /// <returns>string containing the file-qualified file name</returns>
        private string GetScheduleKeeperFile(string prodPath, string portName, bool isNetworked)
        {
            string fileName = portName + ".xml";

            string dataPath = Path.Combine(prodPath, fileName);

            Trace.Write("Exiting GetScheduleKeeperFile, returning: " + dataPath);

            return dataPath;
        }

        /// <summary>
        /// Escapes a value so that it stays one quoted command line argument
        /// </summary>
        /// <param name="value">argument value</param>
        private static string EscapeArgument(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
        }

        /// <summary> 
        /// User wants to toggle the opt system setting
        /// </summary>
        /// <param name="userOptedIn">opted in or not</param>  
        private void ToggleUserOpt(bool userOptedIn, string path, 
            string prodFile, 
            string driverName,
            string portName,
            Boolean bIsNetworked)
        {
            string param = string.Empty;
            string doubleQuote = @"""";

            {
                if (userOptedIn == true)
                {
                    param = "/optout /prod " + doubleQuote + EscapeArgument(driverName) + doubleQuote + " /prodfile " + doubleQuote + EscapeArgument(prodFile) + doubleQuote;
                }
                else
                {
                    // Call optin to create scheduler data file
                    this.InitScheduler(path, portName, bIsNetworked, false);
                    param = "/optin /prod " + doubleQuote + EscapeArgument(driverName) + doubleQuote + " /prodfile " + doubleQuote + EscapeArgument(prodFile) + doubleQuote + " /port " + doubleQuote + EscapeArgument(portName) + doubleQuote;
                }
            }

            string path0 = Assembly.GetExecutingAssembly().Location;
            string path1 = Path.GetDirectoryName(path0);
            string exec = System.IO.Path.Combine(path1, "RALNELIA.exe");

            Trace.WriteLine("calling <" + exec + "> with params <" + param + ">");

            try
            {
                using (Process child = Process.Start(exec, param))
                {
                    if (child != null)
                    {
                        child.WaitForExit();
                    }
                }
            }
            catch (Exception e)
            {
                {
                    Trace.WriteLine("Error ToggleUserOpt: " + e.Message + "[" + e.StackTrace + "]");
                }
            }
        } // ToggleUserOpt()

        /// <summary> 
        /// Display the pre opt-in survey page
        /// </summary>
        private void DisplaySurveyPage(string path,
            string prodFile,
            string driverName,
            string portName)
        {
            string param = string.Empty;
            string doubleQuote = @"""";

            param = "/preoptinsurvey /prod " + doubleQuote + EscapeArgument(driverName) + doubleQuote + " /prodfile " + doubleQuote + EscapeArgument(prodFile) + doubleQuote + " /port " + doubleQuote + EscapeArgument(portName) + doubleQuote;

            string path0 = Assembly.GetExecutingAssembly().Location;
            string path1 = Path.GetDirectoryName(path0);
            string exec = System.IO.Path.Combine(path1, "RALNELIA.exe");

            Trace.WriteLine("RunScheduler: DisplaySurveyPage is calling <" + exec + "> with params <" + param + ">");

            try
            {
                using (Process child = Process.Start(exec, param))
                {
                    if (child != null)
                    {
                        child.WaitForExit();
                    }
                }
            }
            catch (Exception e)
            {
                {
                    Trace.WriteLine("Error DisplaySurveyPage: " + e.Message + "[" + e.StackTrace + "]");
                }
            }
        } // DisplaySurveyPage()

        /// <summary>
        /// possible scheduling ops are: upload data
        /// Each device which the client app is managing has its own profile ID
        /// Also, the scheduler doesn't actually have to use this profile ID, he just needs to know that he must do a task and when the next task is.
        /// </summary>
        /// <param name="device">The device</param>
        /// <param name="serviceInstance">The serviceInstance</param>
        public bool RunScheduler(Com.HP.App.HPToolkit.HPDevice.ClientDevice device, Com.HP.App.HPToolkit.IBeldaFenService serviceInstance,
            Boolean useTestServer, Boolean optToggle, Boolean calledByInstaller,
            Com.HP.EVRARIA.HPLJUTBES.DeviceEnumerator devEnum)
        {
            _theDevice = device;
            _portName = device.PortName;
            _productName = device.DriverName;
            _isNetworked = device.IsNetworked;

            _useTestServer = useTestServer;

            Trace.WriteLine("RunScheduler: Enter for " + device.PortName);
            string prodPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "HP" + System.IO.Path.DirectorySeparatorChar + "HPLJUT");

            string dataPath = Path.Combine(prodPath, device.DriverName);

            string fileName = this.GetScheduleKeeperFile(dataPath, device.PortName, device.IsNetworked);
            Trace.WriteLine("RunScheduler: ScheduleKeeper file is: " + fileName);

            if (File.Exists(fileName))
            {
                Com.HP.EVRARIA.HPLJUTBES.SchedulerData schedulerData = LoadSchedulerData(fileName);

                Trace.WriteLine("RunScheduler: ProdFile loaded");

                if (optToggle == true)
                {
                    ToggleUserOpt(schedulerData.OptedIn, dataPath, fileName, device.DriverName, device.PortName, device.IsNetworked);

                    // Update SchedulerDataFile per registry
                    HPLJUTHelper.SyncSchedulerData(device.DriverName, devEnum);

                    // Reload the Schedule Keeper data
                    schedulerData = LoadSchedulerData(fileName);
                }

                // Perform Data Collection if user was OptedIn
                if (schedulerData.OptedIn == true)
                {
                    Boolean bIsLegacyProduct = HPLJUTHelper.IsLegacyProduct(fileName);
                    Trace.WriteLine("RunScheduler: " + this._portName + " isLegacyProduct " + bIsLegacyProduct);

                    if (bIsLegacyProduct == false)
                    {
                        DateTime currentDate = System.DateTime.UtcNow;
                        DateTime nextCheckTime = DateTime.Parse(schedulerData.SurveyScreenDisplayDate);

                        // See if we've reached the dialog display time
                        if (schedulerData.SurveyScreenDisplayed == false)
                        {
                            if (currentDate.CompareTo(nextCheckTime) >= 0)
                            {
                                // Display the survey screen here
                                DisplaySurveyPage(dataPath, fileName, device.DriverName, device.PortName);

                                // Update SchedulerDataFile per registry
                                HPLJUTHelper.SyncSchedulerData(device.DriverName, devEnum);

                                // Reload the Schedule Keeper data
                                schedulerData = LoadSchedulerData(fileName);
                            }
                            else
                            {
                                Trace.WriteLine("RunScheduler: It's not the time to display Survey Screen yet");
                            }
                        }
                        else
                        {
                            Trace.WriteLine("RunScheduler: Survey Screen was already displayed");
                        }
                    }

                    // Collect data only if Survey Screen is displayed
                    if ((schedulerData.SurveyScreenDisplayed == true) || bIsLegacyProduct == true)
                    {
                        IDataCollector theCollector = new DataCollector(device, serviceInstance);
                        IHPUTWebRequest theWebReq = new HPUTWebRequest();
                        IHPUTWebResponse theWebRes = new HPUTWebResponse();
                        IDataUploader theUploader = new DataUploader(theWebReq, theWebRes);
                        CollectData(schedulerData, fileName, device, serviceInstance, theCollector, theUploader);
                    }
                    else
                    {
                        Trace.WriteLine("RunScheduler: NOT legacy product and Survey screen is NOT displayed yet. Do NOT call CollectData.");
                    }
                }
                else
                {
                    Trace.WriteLine("RunScheduler: This product model is NOT opted in");
                }
            }
            else
            {
                Trace.WriteLine("RunScheduler: running first time");
                InitScheduler(dataPath, device.PortName, device.IsNetworked);
            }

            Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("Exit RunScheduler", 5);
            return true;
        } // RunScheduler()
    } //ScheduleManager class
} //namespace
