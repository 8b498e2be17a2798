/*
 * Declares a contract for reading and changing system setup settings. Most settings pair a value
 * with a Supported flag, an ArrayList of choices or a Hashtable range, and WriteSettings takes an
 * XmlObjectManager.SetType delegate.
 */
using System.Collections;

namespace Com.HP.HPXML.Mapper
{
	public interface SystemSetupPageElementMapper
	{
		void WriteSettings(XmlObjectManager.SetType setMethod);

		string JamRecovery{get;set;}
		ArrayList JamRecoveryList{get;}

		bool AutoContinueSupported {get;}
		bool AutoContinueEnabled{get;set;}

		bool ConnectionTimeoutSupported {get;}
		/// <summary>
		/// ConnectionTimeout is the one int value here, while the delays and thresholds are
		/// strings.
		/// </summary>
		int ConnectionTimeout{get;set;}
		Hashtable ConnectionTimeoutRange {get;}

		bool FastFirstPageOutSupported {get;}
		bool FastFirstPageOut {get;set;}

		string SleepDelay{get;set;}
		ArrayList SleepDelayList{get;}

		string AutoOffDelay{get;set;}
		ArrayList AutoOffDelayList{get;}

		bool CartridgeLowThresholdSupported {get;}

		string CartridgeLowThreshold{get;set;}
		Hashtable CartridgeLowThresholdRange {get;}

		string BlackCartridgeLowThreshold{get;set;}
		Hashtable BlackCartridgeLowThresholdRange {get;}

		string CyanCartridgeLowThreshold{get;set;}
		Hashtable CyanCartridgeLowThresholdRange {get;}

		string MagentaCartridgeLowThreshold{get;set;}
		Hashtable MagentaCartridgeLowThresholdRange {get;}

		string YellowCartridgeLowThreshold{get;set;}
		Hashtable YellowCartridgeLowThresholdRange {get;}

		string DrumLowThreshold{get;set;}
		Hashtable DrumLowThresholdRange {get;}

		bool QuietPrintingModeSupported {get;}
		bool QuietPrintingModeEnabled{get;set;}

		bool FaxFunctionalitySupported {get;}
		/// <summary>
		/// The fax and scan Enabled flags are get-only, unlike the other toggles, so callers cannot
		/// change them through this interface.
		/// </summary>
		bool FaxFunctionalityEnabled{get;}

		bool ScanFunctionalitySupported {get;}
		bool ScanFunctionalityEnabled{get;}
	}
}
