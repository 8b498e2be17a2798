/*
 * Turns a data element name into the matching value from one device's OrwellDataElementMapper. The
 * mapper is taken from IClientDeviceWrapper.Mapper once, in the constructor, and GetValue
 * dispatches on the exact name through a single switch. Page counters are read only when the
 * mapper's matching Supported flag is true. Event counts, identity fields and per-supply fields
 * are read without a check. Null comes back for a missing mapper, an unknown name, an unsupported
 * counter or an exception from a getter, so the return value alone cannot tell these cases apart.
 */
using System;

using Com.HP.App.HPTools.HPDebug;

using Com.HP.App.HPToolkit.HPXML;
using Com.HP.App.HPToolkit.HPXML.LEDMObjects;
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.PLS.UsageTracking
{
    public class OrwellDataElementMapperHelper
    {
        /// <summary>
        /// Fixed at construction: if the device had no mapper then, this stays null for the
        /// helper's lifetime even if one becomes available later, so a new helper is needed to pick
        /// it up.
        /// </summary>
        OrwellDataElementMapper _mapper;


        /// <summary>
        /// Reads device.Mapper immediately; when device is a ClientDeviceWrapper this can trigger
        /// its lazy manager and mapper lookup, and a null device throws NullReferenceException
        /// here.
        /// </summary>
        public OrwellDataElementMapperHelper(IClientDeviceWrapper device)
        {
            _mapper = device.Mapper;
        }

        /// <summary>
        /// Returns the value as object, so value-type mapper properties come back boxed and callers
        /// must convert them; a name with no case, including null, falls through the switch and
        /// yields null.
        /// </summary>
        public object GetValue(string name)
        {
            // Checked before the try, so a missing mapper is logged separately from a getter
            // failure.
            if (_mapper == null)
            {
                DebugOutput.WriteLine("Helper:GetValue: Null Mapper", 1);
                return null;
            }

            // Stays null unless a case assigns it; that is how unknown names and unsupported
            // counters produce null.
            object rtnValue = null;

            // Every mapper read is inside the try, so an exception from any getter is logged with
            // the requested name and becomes a null result instead of reaching the caller.
            try
            {
                // Matching uses string equality, so "productname" or a name with trailing spaces
                // matches no case and returns null.
                switch (name)
                {
                    // Identity fields are returned without a support check, and in this group the
                    // request name equals the mapper property name.
                    case "ProductName":
                        rtnValue = _mapper.ProductName;
                        break;
                    case "ProductSerialNumber":
                        rtnValue = _mapper.ProductSerialNumber;
                        break;
                    case "PrinterNumber":
                        rtnValue = _mapper.PrinterNumber;
                        break;
                    case "PrinterName":
                        rtnValue = _mapper.PrinterName;
                        break;
                    case "FirmwareVersion":
                        rtnValue = _mapper.FirmwareVersion;
                        break;

                    // Each page counter is guarded by its own Supported flag, so the counter
                    // getter is never called on a device without it and the result is null rather
                    // than zero.
                    case "TotalPagesPrinted":
                        if (_mapper.TotalPagesPrintedSupported)
                            rtnValue = _mapper.TotalPagesPrinted;
                        break;
                    case "TotalPagesEconomode":
                        if (_mapper.TotalPagesEconomodeSupported)
                            rtnValue = _mapper.TotalPagesEconomode;
                        break;
                    case "TotalColorPagesPrinted":
                        if (_mapper.TotalColorPagesPrintedSupported)
                            rtnValue = _mapper.TotalColorPagesPrinted;
                        break;
                    case "TotalDuplexPagesPrinted":
                        if (_mapper.TotalDuplexPagesPrintedSupported)
                            rtnValue = _mapper.TotalDuplexPagesPrinted;
                        break;
                    case "TotalMonoCopyPages":
                        if (_mapper.TotalMonoCopyPagesSupported)
                            rtnValue = _mapper.TotalMonoCopyPages;
                        break;
                    case "TotalColorCopyPages":
                        if (_mapper.TotalColorCopyPagesSupported)
                            rtnValue = _mapper.TotalColorCopyPages;
                        break;
                    case "TotalMonoCopyPagesADF":
                        if (_mapper.TotalMonoCopyPagesADFSupported)
                            rtnValue = _mapper.TotalMonoCopyPagesADF;
                        break;
                    case "TotalScanADFPagesToHost":
                        if (_mapper.TotalScanADFPagesToHostSupported)
                            rtnValue = _mapper.TotalScanADFPagesToHost;
                        break;
                    case "TotalScanFlatbedPagesToHost":
                        if (_mapper.TotalScanFlatbedPagesToHostSupported)
                            rtnValue = _mapper.TotalScanFlatbedPagesToHost;
                        break;
                    case "TotalFaxRecPrintedPages":
                        if (_mapper.TotalFaxRecPrintedPagesSupported)
                            rtnValue = _mapper.TotalFaxRecPrintedPages;
                        break;
                    case "PhotoColorPages":
                        if (_mapper.PhotoColorPagesSupported)
                            rtnValue = _mapper.PhotoColorPages;
                        break;
                    case "PhotoMonoPages":
                        if (_mapper.PhotoMonoPagesSupported)
                            rtnValue = _mapper.PhotoMonoPages;
                        break;
                    case "PhotoMemCardCount":
                        if (_mapper.PhotoMemCardCountSupported)
                            rtnValue = _mapper.PhotoMemCardCount;
                        break;
                    case "PictBridgePrinted":
                        if (_mapper.PictBridgePrintedSupported)
                            rtnValue = _mapper.PictBridgePrinted;
                        break;
                    // These two request names omit the Num prefix that the property has:
                    // ELErrorEvt reads NumELErrorEvt and ELMissingEvt reads NumELMissingEvt.
                    case "ELErrorEvt":
                        rtnValue = _mapper.NumELErrorEvt;
                        break;
                    case "ELMissingEvt":
                        rtnValue = _mapper.NumELMissingEvt;
                        break;
                    case "NumNonHPConsEvt":
                        rtnValue = _mapper.NumNonHPConsEvt;
                        break;
                    case "NumClonedConsEvt":
                        rtnValue = _mapper.NumClonedConsEvt;
                        break;
                    // The request name ends in Evt but the property read is NumUnauthorCons, so
                    // renaming either side must keep this pairing.
                    case "NumUnauthorConsEvt":
                        rtnValue = _mapper.NumUnauthorCons;
                        break;

                    // More event counts, each read directly with no Supported flag; a getter that
                    // throws is caught below and yields null.
                    case "NumPaperJamEvt":
                        rtnValue = _mapper.NumPaperJamEvt;
                        break;
                    case "NumMemOutEvt":
                        rtnValue = _mapper.NumMemOutEvt;
                        break;
                    case "NumPagePuntEvt":
                        rtnValue = _mapper.NumPagePuntEvt;
                        break;
                    case "NumBeamMalfEvt":
                        rtnValue = _mapper.NumBeamMalfEvt;
                        break;
                    case "NumUnexpectSizeEvt":
                        rtnValue = _mapper.NumUnexpectSizeEvt;
                        break;
                    case "NumFuserErrorsEvt":
                        rtnValue = _mapper.NumFuserErrorsEvt;
                        break;
                    case "NumBeamLaserEvt":
                        rtnValue = _mapper.NumBeamLaserEvt;
                        break;
                    case "NumScannerErrorEvt":
                        rtnValue = _mapper.NumScannerErrorEvt;
                        break;
                    case "NumDensSens54":
                        rtnValue = _mapper.NumDensSens54;
                        break;
                    case "NumTopSensEvt":
                        rtnValue = _mapper.NumTopSensEvt;
                        break;
                    case "NumEngOrDCEvt":
                        rtnValue = _mapper.NumEngOrDCEvt;
                        break;
                    case "NumFanMotorEvt":
                        rtnValue = _mapper.NumFanMotorEvt;
                        break;
                    case "NumMotorOrClutchEvt":
                        rtnValue = _mapper.NumMotorOrClutchEvt;
                        break;
                    case "NumService79Evt":
                        rtnValue = _mapper.NumService79Evt;
                        break;
                    case "NumFaxErrorsEvt":
                        rtnValue = _mapper.NumFaxErrorsEvt;
                        break;

                    // Per-supply fields come in C, M, Y and K variants of one property; each
                    // request name equals the property name, so a new variant needs a case here
                    // with the same spelling.
                    case "C_SerNum":
                        rtnValue = _mapper.C_SerNum;
                        break;

                    case "M_SerNum":
                        rtnValue = _mapper.M_SerNum;
                        break;

                    case "Y_SerNum":
                        rtnValue = _mapper.Y_SerNum;
                        break;

                    case "K_SerNum":
                        rtnValue = _mapper.K_SerNum;
                        break;

                    // Part numbers follow the same four-way pattern as the serial numbers above,
                    // boxed as object in whatever type the mapper exposes.
                    case "C_PartNum":
                        rtnValue = _mapper.C_PartNum;
                        break;

                    case "M_PartNum":
                        rtnValue = _mapper.M_PartNum;
                        break;

                    case "Y_PartNum":
                        rtnValue = _mapper.Y_PartNum;
                        break;

                    case "K_PartNum":
                        rtnValue = _mapper.K_PartNum;
                        break;

                    // No conversion happens for the date fields; the value keeps the mapper
                    // property's type, and any formatting is up to the caller.
                    case "C_InstallDate":
                        rtnValue = _mapper.C_InstallDate;
                        break;

                    case "M_InstallDate":
                        rtnValue = _mapper.M_InstallDate;
                        break;

                    case "Y_InstallDate":
                        rtnValue = _mapper.Y_InstallDate;
                        break;

                    case "K_InstallDate":
                        rtnValue = _mapper.K_InstallDate;
                        break;

                    case "C_LastUsedDate":
                        rtnValue = _mapper.C_LastUsedDate;
                        break;

                    case "M_LastUsedDate":
                        rtnValue = _mapper.M_LastUsedDate;
                        break;

                    case "Y_LastUsedDate":
                        rtnValue = _mapper.Y_LastUsedDate;
                        break;

                    case "K_LastUsedDate":
                        rtnValue = _mapper.K_LastUsedDate;
                        break;

                    case "C_ManufDate":
                        rtnValue = _mapper.C_ManufDate;
                        break;

                    case "M_ManufDate":
                        rtnValue = _mapper.M_ManufDate;
                        break;

                    case "Y_ManufDate":
                        rtnValue = _mapper.Y_ManufDate;
                        break;

                    case "K_ManufDate":
                        rtnValue = _mapper.K_ManufDate;
                        break;

                    // Capacity and its units are separate elements, so a caller that needs both
                    // makes two GetValue calls, and either one can return null on its own.
                    case "C_TotalCapacity":
                        rtnValue = _mapper.C_TotalCapacity;
                        break;

                    case "M_TotalCapacity":
                        rtnValue = _mapper.M_TotalCapacity;
                        break;

                    case "Y_TotalCapacity":
                        rtnValue = _mapper.Y_TotalCapacity;
                        break;

                    case "K_TotalCapacity":
                        rtnValue = _mapper.K_TotalCapacity;
                        break;

                    case "C_TotalCapacityUnits":
                        rtnValue = _mapper.C_TotalCapacityUnits;
                        break;

                    case "M_TotalCapacityUnits":
                        rtnValue = _mapper.M_TotalCapacityUnits;
                        break;

                    case "Y_TotalCapacityUnits":
                        rtnValue = _mapper.Y_TotalCapacityUnits;
                        break;

                    case "K_TotalCapacityUnits":
                        rtnValue = _mapper.K_TotalCapacityUnits;
                        break;

                    // Unlike the page counters, these reads have no Supported flag: the caller
                    // receives whatever the getter returns, or null if it throws.
                    case "C_SuppliesStatus":
                        rtnValue = _mapper.C_SuppliesStatus;
                        break;

                    case "M_SuppliesStatus":
                        rtnValue = _mapper.M_SuppliesStatus;
                        break;

                    case "Y_SuppliesStatus":
                        rtnValue = _mapper.Y_SuppliesStatus;
                        break;

                    case "K_SuppliesStatus":
                        rtnValue = _mapper.K_SuppliesStatus;
                        break;

                    case "C_PageCount":
                        rtnValue = _mapper.C_PageCount;
                        break;

                    case "M_PageCount":
                        rtnValue = _mapper.M_PageCount;
                        break;

                    case "Y_PageCount":
                        rtnValue = _mapper.Y_PageCount;
                        break;

                    case "K_PageCount":
                        rtnValue = _mapper.K_PageCount;
                        break;

                    case "C_AvgCoverage":
                        rtnValue = _mapper.C_AvgCoverage;
                        break;

                    case "M_AvgCoverage":
                        rtnValue = _mapper.M_AvgCoverage;
                        break;

                    case "Y_AvgCoverage":
                        rtnValue = _mapper.Y_AvgCoverage;
                        break;

                    case "K_AvgCoverage":
                        rtnValue = _mapper.K_AvgCoverage;
                        break;


                    case "C_Remaining":
                        rtnValue = _mapper.C_Remaining;
                        break;

                    case "M_Remaining":
                        rtnValue = _mapper.M_Remaining;
                        break;

                    case "Y_Remaining":
                        rtnValue = _mapper.Y_Remaining;
                        break;

                    case "K_Remaining":
                        rtnValue = _mapper.K_Remaining;
                        break;

                    // DrumRemaining has no per-variant form, unlike the four Remaining cases
                    // before it.
                    case "DrumRemaining":
                        rtnValue = _mapper.DrumRemaining;
                        break;

                    // Saturated-impression counts come in two bands, each for K, C, M and Y; the
                    // case order within a band does not affect lookup, since a string switch
                    // matches by value.
                    case "K_GreaterThanEightToTwelvePercentSaturatedImpressions":
                        rtnValue = _mapper.K_GreaterThanEightToTwelvePercentSaturatedImpressions;
                        break;

                    case "C_GreaterThanEightToTwelvePercentSaturatedImpressions":
                        rtnValue = _mapper.C_GreaterThanEightToTwelvePercentSaturatedImpressions;
                        break;

                    case "M_GreaterThanEightToTwelvePercentSaturatedImpressions":
                        rtnValue = _mapper.M_GreaterThanEightToTwelvePercentSaturatedImpressions;
                        break;

                    case "Y_GreaterThanEightToTwelvePercentSaturatedImpressions":
                        rtnValue = _mapper.Y_GreaterThanEightToTwelvePercentSaturatedImpressions;
                        break;

                    // In the second band the request names again equal the mapper properties, and
                    // the long names must match exactly, including case, or the call returns null.
                    case "K_GreaterThanTwelveToOneHundredPercentSaturatedImpressions":
                        rtnValue = _mapper.K_GreaterThanTwelveToOneHundredPercentSaturatedImpressions;
                        break;

                    case "C_GreaterThanTwelveToOneHundredPercentSaturatedImpressions":
                        rtnValue = _mapper.C_GreaterThanTwelveToOneHundredPercentSaturatedImpressions;
                        break;

                    case "M_GreaterThanTwelveToOneHundredPercentSaturatedImpressions":
                        rtnValue = _mapper.M_GreaterThanTwelveToOneHundredPercentSaturatedImpressions;
                        break;

                    case "Y_GreaterThanTwelveToOneHundredPercentSaturatedImpressions":
                        rtnValue = _mapper.Y_GreaterThanTwelveToOneHundredPercentSaturatedImpressions;
                        break;

                    // Consumable life state values: first the Clone set, then the UsedMoved set,
                    // each for K, C, M and Y and each read without a support check.
                    case "K_ConsumableLifeStateClone":
                        rtnValue = _mapper.K_ConsumableLifeStateClone;
                        break;

                    case "C_ConsumableLifeStateClone":
                        rtnValue = _mapper.C_ConsumableLifeStateClone;
                        break;

                    case "M_ConsumableLifeStateClone":
                        rtnValue = _mapper.M_ConsumableLifeStateClone;
                        break;

                    case "Y_ConsumableLifeStateClone":
                        rtnValue = _mapper.Y_ConsumableLifeStateClone;
                        break;

                    // Last group; the switch has no default, so any name not listed above reaches
                    // the return with rtnValue still null.
                    case "K_ConsumableLifeStateUsedMoved":
                        rtnValue = _mapper.K_ConsumableLifeStateUsedMoved;
                        break;

                    case "C_ConsumableLifeStateUsedMoved":
                        rtnValue = _mapper.C_ConsumableLifeStateUsedMoved;
                        break;

                    case "M_ConsumableLifeStateUsedMoved":
                        rtnValue = _mapper.M_ConsumableLifeStateUsedMoved;
                        break;

                    case "Y_ConsumableLifeStateUsedMoved":
                        rtnValue = _mapper.Y_ConsumableLifeStateUsedMoved;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logs the requested name and the exception message only; the stack trace is not
                // recorded.
                DebugOutput.WriteLine("Helper:GetValue Exception '{0}': {1}", 1, name, ex.Message);
                rtnValue = null;
            }
            // A single exit for all paths, so every outcome, including a caught exception, is
            // returned as one object or null.
            return rtnValue;
        }


    }

}
