using System;
using System.IO;
using System.Text;
using Com.HP.HPXML;
using Com.HP.HPXML.DD;
using Com.HP.HPXML.DD.LEDMObjects;
using Com.HP.HPXML.Mapper;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Com.HP.App.HPTools;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.HPXML.Mapper
{

/// <summary>
/// Implements LEDM-related methods of the EmailAlertsPage element mapper.
/// </summary>
public class LedmEMailAlertsPageUiElementMapper : EMailAlertsPageHelperElementMapper
{
    // Device component   
    private hpLedmProductConfigDyn _devInfoDyn;
    private hpLedmProductConfigCap _devInfoCap;
    private hpLedmProductStatusCap _productStatusCap;
	/// <summary>
	/// Initialize.
    /// Called constructor to load XML data models.
	/// </summary>
	public LedmEMailAlertsPageUiElementMapper(XmlObjectManager xmlObjManager, bool set)
        : base(xmlObjManager)
	{
        // If false - Get data models. Otherwise Set data models.
        if (true == set)
        {
            // In set mode only the dynamic object is fetched as a settable copy, and the
            // capability object comes from the tree. _productStatusCap is never assigned here, so
            // it stays null in this mode.
            _devInfoDyn = (hpLedmProductConfigDyn)xmlObjManager.GetNewSettableLedmObject(typeof(hpLedmProductConfigDyn));
            // Obtain the capabilities object.
            _devInfoCap = (hpLedmProductConfigCap)xmlObjManager.GetTreeObject(typeof(hpLedmProductConfigCap));
        }
        else
        {
            // In read mode all three objects come back from one GetMultipleTreeObjects call. The
            // names must match the keys used in the lookups below, or the casts receive null.
            ArrayList requestedObjectNames = new ArrayList(2);
            requestedObjectNames.Add("hpLedmProductConfigDyn");
            requestedObjectNames.Add("hpLedmProductConfigCap");
            requestedObjectNames.Add("hpLedmProductStatusCap");
            Hashtable requestedObjects = xmlObjManager.GetMultipleTreeObjects(requestedObjectNames);
            _devInfoDyn = (hpLedmProductConfigDyn)requestedObjects["hpLedmProductConfigDyn"];
            _devInfoCap = (hpLedmProductConfigCap)requestedObjects["hpLedmProductConfigCap"];
            _productStatusCap = (hpLedmProductStatusCap)requestedObjects["hpLedmProductStatusCap"];
        }
	}

	/// <summary>
	/// Write the settings to the XML tree objects.
	/// </summary>
	/// <param name="setMethod"></param>
	public override void WriteSettings(XmlObjectManager.SetType setMethod)
	{
        // Only the dynamic configuration is written. The capability and status objects are
        // read-only descriptions of the device.
        ObjectManager.SetLedmObject(_devInfoDyn, setMethod);
	}

    /// <summary>
    /// The ArrayList containing the supported email alert lists.
    /// </summary>
    public override ArrayList SupportedEmailAlertList
    {
        get
        {
            // Each alert type is offered only when the device reports a matching status category.
            // The list order follows the order of the checks below, not the order of the
            // categories.
            ProductStatus.StatusCategory[] categories = _productStatusCap.StatusCategorySupport;
            ArrayList list = new ArrayList(categories.Length);

            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.cleaningPage))
            {
                // Maintenance Messages
                list.Add(UiElementMapper.UiEmailAlertList.MaintenaceMessages);
            }
            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.printerSupplyOut))
            {
                // Supplies Errors
                list.Add(UiElementMapper.UiEmailAlertList.SupplyErrors);
            }
            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.outputFull))
            {
                // Printer Warnings
                list.Add(UiElementMapper.UiEmailAlertList.PrinterWarnings);
            }
            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.inputTrayEmpty))
            {
                // Printer Errors
                list.Add(UiElementMapper.UiEmailAlertList.PrinterErrors);
            }
            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.scannerAdfMediaDetected))
            {
                // Scan Errors
                list.Add(UiElementMapper.UiEmailAlertList.ScanErrors);
            }
            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.printerSuppliesNonHp))
            {
                // Non HP Supplies Installed
                list.Add(UiElementMapper.UiEmailAlertList.NonHpSuppliesInstalled);
            }
            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.scannerScanToNetworkFolderCompleted))
            {
                // Scan Task Is Complete
                list.Add(UiElementMapper.UiEmailAlertList.ScanTaskIsComplete);
            }
            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.canceled))
            {
                // A Scan Task Is Canceled.
                list.Add(UiElementMapper.UiEmailAlertList.ScanTaskIsCanceled);
            }            
            // Supply warnings are offered if any one of these four categories is present. Each of
            // the other alert types depends on a single category.
            if (true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.onDemandMarkingMaterialLow) ||
                        true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.newPrintCartridgeInstalled) ||                
                        true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.printerSparesOut) ||
                        true == DoesStatusCategoryExist(categories,
                            ProductStatus.StatusCategory.cleaningPageError))
            {
                // Supplies Warnings
                list.Add(UiElementMapper.UiEmailAlertList.SupplyWarnings);
            }

            return list;
        }
    }

    /// <summary>
    /// Linear search. An empty array gives false, and a duplicate category makes no difference.
    /// </summary>
    private bool DoesStatusCategoryExist(ProductStatus.StatusCategory[] statusCategories,
                                       ProductStatus.StatusCategory inStatusCategory)
    {
        foreach (ProductStatus.StatusCategory category in statusCategories)
        {
            if (true == category.Equals(inStatusCategory))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gets the enabled email alert list.
    /// </summary>
    /// <param name="emailAddressId">The email address id</param>
    /// <returns>ArrayList containg the enabled Alerts.</returns>
    public override ArrayList GetEnabledEmailAlertsList(
                                        UiElementMapper.UiEmailAddressIds emailAddressId)
    {
        // There is one file per address id, so each recipient keeps its own chosen alerts. For
        // example, FIRST reads EnabledEmailAlertsList_FIRST.bin.
        string filename = GetPersistenceFile(emailAddressId.ToString());
        IFormatter formatter = new SoapFormatter();
        // The binder limits what the SOAP stream may create to an ArrayList, an object array and
        // UiEmailAlertList values. Any other type raises a SerializationException, which is logged
        // below.
        formatter.Binder = new EmailAlertListBinder();
        Stream stream = null;
        ArrayList enabledAlertList = null;
        try
        {
            stream = new FileStream(filename,
                FileMode.Open, FileAccess.Read, FileShare.Read);
            if ((stream != null) && (true == stream.CanRead))
            {
                // A missing file, a read error or a rejected type all leave the result null.
                // Callers must handle null as well as an empty list.
                enabledAlertList = (ArrayList)formatter.Deserialize(stream);
            }
        }
        catch (SerializationException se)
        {
            DebugOutput.WriteLine("Email Alert Persistance Deserialization Error: {0}", 1
                 , se.Message);
        }
        catch (System.Exception e)
        {
            DebugOutput.WriteLine("Email Alert Persistance Error: {0}", 1, e.Message);
        }
        finally
        {
            // The stream is closed on every path, including when the constructor threw and stream
            // is still null.
            if (stream != null)
            {
                stream.Close();
            }
        }

        return enabledAlertList;
    }

    /// <summary>
    /// Sets the enabled email alert list.
    /// </summary>
    /// <param name="emailAddressId">The email address id</param>
    /// <param name="enabledEmailAlerts">The list containing the enabled email alerts.</param>
    public override void SetEnabledEmailAlertsList(UiElementMapper.UiEmailAddressIds emailAddressId, 
        ArrayList enabledEmailAlerts)
    {
        // This must build the same path as GetEnabledEmailAlertsList, or the saved alerts are
        // never read back.
        string filename = GetPersistenceFile(emailAddressId.ToString());
        IFormatter formatter = new SoapFormatter();
        Stream stream = null;
        try
        {
            // FileMode.Create truncates any existing file. FileShare.None blocks readers while the
            // list is being written.
            stream = new FileStream(filename,
                FileMode.Create, FileAccess.Write, FileShare.None);
            if (null != stream)
            {
                // The reader's binder accepts only ArrayList, object[] and UiEmailAlertList.
                // Storing any other element type here makes the later read fail and return null.
                formatter.Serialize(stream, enabledEmailAlerts);
            }
        }
        catch (SerializationException se)
        {
            DebugOutput.WriteLine("Email Alert Persistance Serialization Error: " + se.Message, 1);
        }
        catch (System.Exception e)
        {
            // Errors are logged and swallowed, so the caller is not told when saving failed.
            DebugOutput.WriteLine("Email Alert Persistance Error: " + e.Message, 1);
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }
        }
    }
 
    /// <summary>
    /// The ArrayList containing the email addresses.
    /// </summary>
    public override ArrayList EmailAddressList
    {
        get
        {
            // The device holds exactly two address slots, index 0 and index 1. This list preserves
            // that order.
            ArrayList list = new ArrayList(2);
            list.Add(_devInfoDyn.GetEmailAddress(0));
            list.Add(_devInfoDyn.GetEmailAddress(1));
            return list;
        }
    }

    /// <summary>
    /// The Max length allowed for an email address field.
    /// </summary>
    public override int EmailAddressStringLength
    {
        get
        {
            return _devInfoCap.EmailAddressStringLength;
        }
    }

    /// <summary>
    /// Sets Email address to XML tree
    /// </summary>
    /// <param name="emailAddr">Email address String</param>
    /// <param name="addressPosition">Email Address Position</param>
    public override void SetEmailAddress(string emailAddr,
                                        UiElementMapper.UiEmailAddressIds addressPosition)
    {
        // FIRST maps to slot 0. Every other id, not only SECOND, maps to slot 1.
        if (addressPosition == UiEmailAddressIds.FIRST)
        {
            _devInfoDyn.SetEmailAddress(emailAddr, 0);
        }
        else
        {
            _devInfoDyn.SetEmailAddress(emailAddr, 1);
        }
    }

    /// <summary>
    /// This method returns the path of the file which contains all the objects list.
    /// This list of objects will be used efficiently retreive the values from the 
    /// Persistence file.
    /// If the directory does not exist creates the directories to store the file.
    /// C:\Documents and Settings\All Users\Application Data\Velvito-Calmelix\&lt;AppName&gt;\settings
    /// </summary>
    /// <param name="emailAddrId">email Address Index.</param>
    private string GetPersistenceFile(string emailAddrId)
    {
        StringBuilder persistenceFile = new StringBuilder(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        // A missing AppName preference becomes empty, so the settings folder then sits directly
        // under the vendor folder.
        string appName = (string)Preferences.GetValue("AppName");
        if (appName == null)
        {
            appName = string.Empty;
        }
        // Velvito-Calmelix
        string specialFolder = "\\Velvito-Calmelix";
        persistenceFile.Append(specialFolder);
        // Directory permissions are set only on levels that do not exist yet, so folders that
        // already exist keep the access they have.
        if (!System.IO.Directory.Exists(persistenceFile.ToString()))
        {
            // New HP folder, create and assure that Power Users have appropriate permissions
            persistenceFile.Append("\\").Append(appName).Append("\\").Append("Settings");
            // When the vendor folder is missing, the whole vendor\app\Settings path goes to
            // OSUtils in one call. This branch does no separate existence check for the deeper
            // levels.
            OSUtils.SetEveryoneFullAccessDirectorySecurity(persistenceFile.ToString());
        }
        else
        {
            // Velvito-Calmelix folder already exists, so we don't need to set permissions       
            persistenceFile.Append("\\").Append(appName);
            if (!System.IO.Directory.Exists(persistenceFile.ToString()))
            {
                // New app name, so assure that permissions are ok.
                OSUtils.SetEveryoneFullAccessDirectorySecurity(persistenceFile.ToString());
            }
            // Settings is the last directory level. The file name is appended after it.
            persistenceFile.Append("\\").Append("Settings");
            if (!System.IO.Directory.Exists(persistenceFile.ToString()))
            {
                // settings folder for this app doesn't exist, so set permissions.
                OSUtils.SetEveryoneFullAccessDirectorySecurity(persistenceFile.ToString());
            }
        }
        string fileName = "EnabledEmailAlertsList_" + emailAddrId + ".bin";
        persistenceFile.Append("\\");
        persistenceFile.Append(fileName);
        return persistenceFile.ToString();
    }

    /// <summary>
    /// Restricts the types that may be read back from the persisted alert list.
    /// </summary>
    private sealed class EmailAlertListBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Matching is on the type name alone. The assembly name is ignored.
            if (typeName == typeof(ArrayList).FullName)
            {
                return typeof(ArrayList);
            }
            if (typeName == typeof(object[]).FullName)
            {
                return typeof(object[]);
            }
            if (typeName == typeof(UiElementMapper.UiEmailAlertList).FullName)
            {
                return typeof(UiElementMapper.UiEmailAlertList);
            }
            // Any type that is not listed stops deserialization here instead of creating an object
            // of that type.
            throw new SerializationException("Unexpected type in email alert list: " + typeName);
        }
    }
}
}
