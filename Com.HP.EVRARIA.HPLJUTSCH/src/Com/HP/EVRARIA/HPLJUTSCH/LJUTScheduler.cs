/*
 * Entry point of the scheduler executable. It reads command-line switches and lets only one
 * instance run at a time through a named mutex. It then does one of three things: deletes one
 * product's folder under HP\HPLJUT in the common application data, runs ScheduleManager for one
 * device picked by product and port, or, when no product is given, walks every product folder and
 * runs the scheduler for each device config file found there. For a single device, an installer
 * call or an installoptin switch first rewrites that device's scheduler data file before
 * RunScheduler reads it. Exceptions from the device work are caught in Main, so the run still
 * reaches the mutex release.
 */
#region

using System;
using System.Linq;
using System.IO;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Xml.Serialization;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPToolkit;
using Com.HP.EVRARIA.HPLJUTBES;
using Com.HP.App.HPTools;

#endregion

namespace Com.HP.EVRARIA.HPLJUTSCH
{
    /// <summary>
    /// Scheduler runs every time a user logs into his/her Windows session.
    /// </summary>
    class LJUTScheduler
    {
        /// <summary>
        /// Service handed to the DeviceEnumerator on the all-products path only; it can be set from
        /// outside through the public setter, otherwise InstantiateProducts fills it from
        /// BeldaFenServiceWrapper.Instance() on first use.
        /// </summary>
        static public Com.HP.App.HPToolkit.IBeldaFenService m_hsc { private get; set; }

        /// <summary>
        /// Main entry point
        /// </summary>
        /// <param name="args">Arguments</param>
        [STAThread]
        static void Main(string[] args)
        {
            // Stays empty unless /prod has a value, and the empty check below then selects the
            // all-products path; portName stays null without /port and is passed to GetDevice as
            // null.
            string productName = string.Empty;
            string portName = null;

            //mark in trace for start of time measurement
            DateTime Before = DateTime.UtcNow;

            //trace the date and time
            Trace.WriteLine("LJUTScheduler: in Main() before arg processing " + Before.ToString());

            //parse args
            int arglen = args.Length;
            // Each flag turns true only when its switch appears among the arguments; Array.IndexOf
            // matches exactly and with case, so "/Test" is not seen as "/test".
            bool useTestServer = false;
            bool uninstallDel = false;
            bool optToggle = false;
            bool installerCall = false;
            bool installOptIn = false;
            // Set when /installoptin has a value; installOptIn becomes true only for the exact
            // value "yes", so "/installoptin no" still triggers InitScheduler but writes OptedIn
            // as false.
            bool procOptIntoSet = false;

            // Ensure that only one instance of HPLJUTSCH.EXE is running
            bool IsFirstInstanceRunning = false;
            // initiallyOwned is true, so the first process owns the mutex from here until
            // ReleaseMutex below; a second process sees IsFirstInstanceRunning false and exits
            // without doing any work.
            Mutex instanceOfSCH = new Mutex(true, "HPLJUTSCH.EXE", out IsFirstInstanceRunning);

            if (!IsFirstInstanceRunning)
            {
                Trace.WriteLine("LJUTScheduler: not first instance running, return");
                return;
            }

            if (args.Length > 0)
            {
                Trace.Write("Command Line args (" + args.Length + "): " + string.Join(" ", args));

                if (Array.IndexOf(args, "/test") >= 0)
                {
                    useTestServer = true;
                    Trace.WriteLine("LJUTScheduler: args Test Mode -- using Test server");
                }

                if (Array.IndexOf(args, "/uninstalldel") >= 0)
                {
                    uninstallDel = true;
                    Trace.WriteLine("LJUTScheduler: args uninstalldel");
                }

                if (Array.IndexOf(args, "/optToggle") >= 0)
                {
                    optToggle = true;
                    Trace.WriteLine("LJUTScheduler: args optToggle");
                }

                if (Array.IndexOf(args, "/inst") >= 0)
                {
                    installerCall = true;
                    Trace.WriteLine("LJUTScheduler: args inst");
                }

                // If a switch is repeated, IndexOf takes its first occurrence.
                int iProd = Array.IndexOf(args, "/prod");
                int iPort = Array.IndexOf(args, "/port");
                int iOptIn = Array.IndexOf(args, "/installoptin");

                if (arglen > 0)
                {
                    // A value switch takes the next argument; the iProd + 1 < arglen check ignores
                    // a switch given last, e.g. args {"/prod"} leaves productName empty.
                    if ((iProd >= 0) && (iProd < arglen) && (iProd + 1 < arglen))
                    {
                        productName = args[iProd + 1];
                        Trace.Write("LJUTScheduler: args prod = " + productName);
                    }
                    if ((iPort >= 0) && (iPort < arglen) && (iPort + 1 < arglen))
                    {
                        portName = args[iPort + 1];
                        Trace.Write("LJUTScheduler: args port = " + portName);
                    }

                    if ((iOptIn >= 0) && (iOptIn < arglen) && (iOptIn + 1 < arglen))
                    {
                        procOptIntoSet = true;
                        string optIn = args[iOptIn + 1];
                        Trace.Write("LJUTScheduler: args installoptin = " + optIn);
                        if (optIn == "yes")
                        {
                            installOptIn = true;
                        }
                    }
                }
            }//arglen > 0

            // /uninstalldel wins over every other switch; without /prod, dataPath equals the
            // HPLJUT folder itself, which IsWithinFolder rejects, so nothing is deleted.
            if (uninstallDel)
            {
                UninstallCleanUp(productName);
            }
            else
            {
                Trace.Write("LJUTScheduler: preparing to instantiate " + portName);
                try
                {
                    if (productName != string.Empty)
                    {
                        Trace.Write("LJUTScheduler: going to call GetDevice ");

                        // A fresh enumerator for this run; after a successful GetDevice the code
                        // reads DevicePort, IsNetworked, DeviceIP and Device from it.
                        DeviceEnumerator theDevEnum = new DeviceEnumerator(BeldaFenServiceWrapper.Instance());
                        if (theDevEnum.GetDevice(productName, portName))
                        {
                            string realPortName = theDevEnum.DevicePort;
                            Trace.WriteLine("LJUTScheduler: Device Portname is " + realPortName);
                            bool isNetworked = theDevEnum.IsNetworked;
                            Trace.WriteLine("LJUTScheduler: Device isNetworked is " + isNetworked);
                            string ipAddress = theDevEnum.DeviceIP;
                            Trace.WriteLine("LJUTScheduler: Device ipAddress is " + ipAddress);

                            ScheduleManager mgr = new ScheduleManager();

                            // If it is a first run or the Installer is calling for OptIn, this will initialize the SchedulerData
                            if ((installerCall == true) || (procOptIntoSet))
                            {
                                // The folder is named after the driver name the device reports,
                                // not the /prod text, and the file is named after the real port,
                                // so InitScheduler writes <driver>\<port>.xml with fresh dates,
                                // overwriting any existing file; RunScheduler then finds that file
                                // present.
                                string prodPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "HP" + Path.DirectorySeparatorChar + "HPLJUT");
                                string dataPath = Path.Combine(prodPath, theDevEnum.Device.DriverName);

                                mgr.InitScheduler(dataPath, realPortName, isNetworked, installOptIn);
                            }

                            Trace.WriteLine("LJUTScheduler: Calling ScheduleManager for " + productName + " with portname " + realPortName);
                            // installerCall is passed on as calledByInstaller; useTestServer and
                            // optToggle come straight from the switches.
                            mgr.RunScheduler(theDevEnum.Device, theDevEnum.HPLJServiceInstance, useTestServer, optToggle, installerCall, theDevEnum);
                        }
                        else
                        {
                            Trace.Write("LJUTScheduler: could not get device = " + productName + portName);
                        }
                    }
                    else
                    {
                        // With no /prod, the test-server and opt-toggle switches apply to every
                        // device found on disk.
                        InstantiateProducts(useTestServer, optToggle);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("LJUTScheduler: Error: " + ex.Message + ex.StackTrace);
                }
            }

            //mark in trace for end of time measurement
            TimeSpan TimeElapsed = DateTime.UtcNow - Before;

            // Release the mutex
            if (IsFirstInstanceRunning)
            {
                Trace.WriteLine("LJUTScheduler: Release the Mutex of HPLJUTSCH.EXE");
                // Only the owning thread may release; Main's thread took ownership when the mutex
                // was created.
                instanceOfSCH.ReleaseMutex();
            }

            //print the trace timing stats
            Trace.WriteLine("LJUTScheduler: exiting Main() took " + TimeElapsed.TotalMinutes + " minutes");
        }//Main()

        /// <summary> Get each product directory under HP/HPLJUT in the common application data,
        /// and for each port config file (portName.xml) in it run the scheduler for that device.
        /// </summary>
        /// <param name="useTestServer">use the test server for data upload.</param>
        /// <param name="optToggle">toggle the user's opt setting.</param>
        private static void InstantiateProducts(Boolean useTestServer, Boolean optToggle)
        {
            Trace.WriteLine("Instantiate Products: enter");

            string prodPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "HP" + Path.DirectorySeparatorChar + "HPLJUT");

            string fileName = string.Empty;
            string portName = string.Empty;

            string dirName = string.Empty;

            // Lazy creation keeps any service already assigned through the setter.
            if (m_hsc == null)
            {
                m_hsc = Com.HP.App.HPToolkit.BeldaFenServiceWrapper.Instance();
            }

            DeviceEnumerator theDevEnum = new DeviceEnumerator(m_hsc);
            DirectoryInfo dirInfo = new DirectoryInfo(prodPath);

            // loop through the prod dirs
            DirectoryInfo[] prodDirs = dirInfo.GetDirectories();

            // Each subfolder name is treated as a product name; GetDirectories throws if the
            // HPLJUT folder is missing, and Main's catch then traces the error.
            foreach (DirectoryInfo dir in prodDirs)
            {
                dirName = dir.Name;

                Trace.Write("InstantiateProducts: looping through: <" + dirName + ">");

                // update config files from registry
                HPLJUTHelper.SyncSchedulerData(dirName, theDevEnum);

                // Listed after SyncSchedulerData has copied the newest config file over each
                // enumerated device's file, so files just created by that copy are included, and
                // every device below reads the same opt-in dates.
                FileInfo[] fileInfo = dir.GetFiles("*.xml");

                foreach (FileInfo fi in fileInfo)
                {
                    // The try is per file, so one failing device does not stop the others in the
                    // folder.
                    try
                    {
                        fileName = fi.Name;

                        // The port name is the file name without its extension, e.g. "USB001.xml"
                        // gives "USB001".
                        portName = Path.GetFileNameWithoutExtension(fileName);

                        string filePath = fi.FullName;
                        // Files that fail to parse as XML or lack a SchedulerData root element are
                        // skipped.
                        if (HPLJUTHelper.IsConfigFile(filePath) == false)
                        {
                            Trace.Write("InstantiateProducts: skipping this file: <" + fi.Name + ">. It's not a config file.");
                            continue;
                        }
                        Trace.Write("InstantiateProducts: looping through: <" + fi.Name + ">");

                        // 
                        // Do not call ScheduleManager if there is no portName.
                        // This is the case when there are *SchedulerData.xml files because they don't have a 1:1
                        // mapping to each printer.
                        if (portName != null && portName.Length > 0)
                        {
                            // theDevEnum is shared across the loop, so its properties are read
                            // right after each GetDevice; a false result skips the file without a
                            // trace.
                            if (theDevEnum.GetDevice(dirName, portName))
                            {
                                string realPortName = theDevEnum.DevicePort;
                                Trace.WriteLine("InstantiateProducts: Get Device : Portname is " + realPortName);
                                Trace.WriteLine("InstantiateProducts: Get Device : isNetworked is " + theDevEnum.IsNetworked);
                                Trace.WriteLine("InstantiateProducts: Get Device : ipAddress is " + theDevEnum.DeviceIP);

                                ScheduleManager mgr = new ScheduleManager();
                                // calledByInstaller is always false on this path.
                                mgr.RunScheduler(theDevEnum.Device, 
                                    theDevEnum.HPLJServiceInstance, 
                                    useTestServer,
                                    optToggle,
                                    false, theDevEnum);
                            }
                        }
                        else
                        {
                            Trace.WriteLine("InstantiateProducts: ProductName not supplied, could be data file, ScheduleManager not called for " + fileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("InstantiateProducts: Error for " + fileName + ": " + ex.Message);
                    }
                }
            }
        }

        // Clean up the folder for uninstalled 3P LaserJet
        private static void UninstallCleanUp(string ProductName)
        {
            Trace.WriteLine("UninstallCleanUp: Enter to clean up ProgramData");
            // Delete the files from %ProgramData%, which are supposed to be automatically deleted only by "/silentall" uninstaller.

            string prodPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "HP" + Path.DirectorySeparatorChar + "HPLJUT");

            // ProductName comes from the command line and may hold ".." or a rooted path, which
            // Path.Combine returns unchanged, so the containment check must run before any delete.
            string dataPath = Path.Combine(prodPath, ProductName);
            try
            {
                if (!IsWithinFolder(prodPath, dataPath))
                {
                    Trace.WriteLine("UninstallCleanUp: product folder is outside of " + prodPath);
                    return;
                }

                // Recursive delete; a missing folder throws and the empty catch below ends the
                // cleanup silently.
                System.IO.Directory.Delete(dataPath, true);

                // Remove the HPLJUT dir if there is no other directory
                DirectoryInfo dirInfo = new DirectoryInfo(prodPath);

                // loop through the prod dirs
                DirectoryInfo[] prodDirs = dirInfo.GetDirectories();
                // The HPLJUT folder goes only when no product subfolder remains; the delete is
                // recursive, so loose files in it are removed too.
                if (prodDirs == null || prodDirs.Length == 0)
                {
                    System.IO.Directory.Delete(prodPath, true);
                }
            }
            catch (Exception)
            {
            }
        }// UninstallCleanUp()

        // Check that a path resolves to a location below the base folder, not to the folder itself
        private static bool IsWithinFolder(string baseFolder, string path)
        {
            // GetFullPath resolves ".." segments, and trimming trailing separators makes
            // "C:\Data\HPLJUT\" and "C:\Data\HPLJUT" compare equal.
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // Appending the separator stops a sibling that shares the prefix, e.g.
            // "C:\Data\HPLJUTold" fails against base "C:\Data\HPLJUT"; the base folder itself also
            // fails, and case is ignored.
            return fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

    }//LJUTScheduler

}//Com.HP.EVRARIA.HPLJUTSCH namespace
