/*
 * Fills the opt-in list from the local machine registry. Each subkey under the configured key is
 * one instance, and its InstanceId, DataFolder and PropertyUserOptedInToMarketResearch values are
 * read from it. Both constructors set the key before calling LoadOptInInfo, because the overrides
 * it calls read _key.
 */
using System;
using Microsoft.Win32;

namespace Com.HP.PLS.UsageTracking
{
	/// <summary>
	/// Opt-in loader that reads the values under "SOFTWARE\Velvito-Calmelix\usg\InstanceID\"
	/// </summary>
	public class RegistryOptInLoader : OptInLoader
	{
		private readonly string _key;

		#region Constructors
		public RegistryOptInLoader()
		{
			_key = @"SOFTWARE\Velvito-Calmelix\usg";
			LoadOptInInfo();
		}

		public RegistryOptInLoader(string key)
		{
			_key = key;
			LoadOptInInfo();
		}
		#endregion

		protected override string[] GetInstanceList()
		{
			RegistryKey parentKey = null;
			string[] subKeyNames = null;

			try
			{
				// Returns null when the key is missing or cannot be read, and LoadOptInInfo then
				// adds nothing.
				parentKey = Registry.LocalMachine.OpenSubKey(_key);
			
				if (parentKey != null)
				{
					subKeyNames = parentKey.GetSubKeyNames();
				}
			}
			catch (Exception)
			{
				// note: suppressing exceptions for testing purposes.
				return null;
			}
			finally
			{
				if (parentKey != null)
				{
					parentKey.Close();
				}
			}
			
			return subKeyNames;
		}

		protected override OptInLoader.OptInInformation GetOptInInfo(string instanceID)
		{
			RegistryKey parentKey = null;
			RegistryKey subKey = null;

			OptInInformation optInInfo = null;

			try
			{
				parentKey = Registry.LocalMachine.OpenSubKey(_key);
			
				if (parentKey != null)
				{
					subKey = parentKey.OpenSubKey(instanceID);

					if (subKey != null)
					{
						string subKeyInstanceId = (string) subKey.GetValue("InstanceId");
						string subKeyDataFolder = (string) subKey.GetValue("DataFolder");
						bool subKeyIsOptedIn = false;

						string subKeyPropertyUserOptedInToMarketResearch
							= (string) subKey.GetValue("PropertyUserOptedInToMarketResearch");

						if (subKeyPropertyUserOptedInToMarketResearch != null)
						{
							// Only the exact, case-sensitive string "Yes" counts as opted in; a
							// missing value means not opted in.
							subKeyIsOptedIn = subKeyPropertyUserOptedInToMarketResearch.Equals("Yes");
						}

						optInInfo = new OptInInformation(subKeyInstanceId, subKeyDataFolder, subKeyIsOptedIn);
					}
				}
			}
			catch (Exception)
			{
				// note: suppressing exceptions for testing purposes.
			}
			finally
			{
				if (subKey != null)
				{
					subKey.Close();
				}

				if (parentKey != null)
				{
					parentKey.Close();
				}
			}

			return optInInfo;
		}
	}
}
