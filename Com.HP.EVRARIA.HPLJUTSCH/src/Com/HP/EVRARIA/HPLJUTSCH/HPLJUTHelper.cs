using System;
using System.IO;
using System.Xml;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Collections.Generic;

namespace Com.HP.EVRARIA.HPLJUTSCH 
{
    public class HPLJUTHelper
    {
        /// <summary>
        /// Sync the schedualer data file with all the device drivers
        /// </summary>
        /// This method will first find the most recent configure data file (based on last write time), then copy
        /// it to the rest device drivers (different port type per driver) 's config data file which is named by the port name of the driver.
        /// The purpose is to sync the opt in dates among printers.
        /// <param name="productName">Lj product</param>
        public static void SyncSchedulerData(string productName, Com.HP.EVRARIA.HPLJUTBES.DeviceEnumerator devEnum)
        {
            System.Diagnostics.Trace.WriteLine("SyncSchedulerData - for " + productName);

            string prodPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "HP" + Path.DirectorySeparatorChar + "HPLJUT");
            prodPath = Path.Combine(prodPath, productName);

            // Sort all the configure files to find the most recently modified file
            DateTime latestWrite = System.DateTime.MinValue;
            string latestFile = string.Empty;

            DirectoryInfo dirInfo = new DirectoryInfo(prodPath);

            FileInfo[] fileInfo = dirInfo.GetFiles("*.xml");

            foreach (FileInfo fi in fileInfo)
            {
                string realFilePath = Path.Combine(prodPath, fi.Name);
                if (IsConfigFile(realFilePath) == false)
                {
                    continue;
                }
                if (DateTime.Compare(fi.LastWriteTimeUtc, latestWrite) > 0)
                {
                    latestFile = fi.Name;
                    latestWrite = fi.LastWriteTimeUtc;
                }
            }

            // Without a config file there is nothing to copy
            if (latestFile.Length == 0)
            {
                return;
            }

            // Simply copy the lastest file to the rest, overwriting all
            List<string> hpuDeviceList = devEnum.GetListOfDevices(productName);
            foreach (string deviceName in hpuDeviceList)
            {
                string srcPath = Path.Combine(prodPath, latestFile);
                string destPath = Path.Combine(prodPath, deviceName) + ".xml";
                if (srcPath.Equals(destPath) == false)
                {
                    try
                    {
                        System.IO.File.Copy(srcPath, destPath, true);
                        System.Diagnostics.Trace.WriteLine("SyncSchedulerData - Copy most recent ConfigFile (" + latestFile + ") to: " + deviceName + ".xml");

                        AddEveryoneAccess(destPath);
                        // Also copy *SD.xml file if exist
                        srcPath = srcPath.Replace(".xml", "SD.xml");
                        if (System.IO.File.Exists(srcPath))
                        {
                            destPath = destPath.Replace(".xml", "SD.xml");
                            System.IO.File.Copy(srcPath, destPath, true);
                            System.Diagnostics.Trace.WriteLine("SyncSchedulerData - Copy SegmentationData (" + Path.GetFileName(srcPath) + ") to: " + Path.GetFileName(destPath));
                            AddEveryoneAccess(destPath);
                        }
                    }
                    catch (IOException e)
                    {
                        Console.WriteLine("SyncSchedulerData - CopyError.Message: " + e.Message);
                    }
                }
            }// foreach(string deviceName in hpuDeviceList) 
        }//SyncSchedulerData()

        // Add everyone access to the file
        public static bool AddEveryoneAccess(string filePath)
        {
            SecurityIdentifier everyoneSID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            if (everyoneSID != null)
            {
                NTAccount everyoneAccount = everyoneSID.Translate(typeof(NTAccount)) as NTAccount;
                if (everyoneAccount != null)
                {
                    string userName = everyoneAccount.ToString();
                    try
                    {
                        FileSecurity fileSecurity = File.GetAccessControl(filePath);
                        fileSecurity.AddAccessRule(new FileSystemAccessRule(userName, FileSystemRights.FullControl, AccessControlType.Allow));
                        File.SetAccessControl(filePath, fileSecurity);

                        System.Diagnostics.Trace.WriteLine("AddEveryoneAccess: Finished setting file access rights for: " + filePath);
                        return true;
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine("AddEveryoneAccess: Setting file access exception error: " + e.Message);
                        return false;
                    }

                }
            }
            return false;
        }//AddEveryoneAccess()

        // Verify if a file is a config file with xml tag SchedulerData
        public static bool IsConfigFile(string filePath)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            try
            {
                xDoc.Load(filePath);
            }
            catch (XmlException)
            {
                return false;
            }
            XmlNode node = xDoc.SelectSingleNode("SchedulerData");
            if (node != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsLegacyProduct(string configfilePath)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(configfilePath);
            XmlNode node = xDoc.SelectSingleNode("//SSD ");
            if (node != null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }//class HPLJUTHelper
}//Com.HP.EVRARIA.HPLJUTSCH
