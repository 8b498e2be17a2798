using System.Collections.Generic;

namespace Com.HP.PLS.UsageTracking
{
	/// <summary>
	/// Base class for loading all devices with opt-in settings for UT
	/// </summary>
	public abstract class OptInLoader
	{
		public class OptInInformation
		{
			private string _instanceID;
			private string _dataFolder;
			private bool _isOptedIn;

			public OptInInformation(string instanceID, string dataFolder, bool isOptedIn)
			{
				_instanceID = instanceID;
				_dataFolder = dataFolder;
				_isOptedIn = isOptedIn;
			}

			public string InstanceID
			{
				get { return _instanceID; }
			}

			public string DataFolder
			{
				get { return _dataFolder; }
			}

			public bool IsOptedIn
			{
				get { return _isOptedIn; }
			}
		}

		private List<OptInInformation> _optins;

		// Method to create a list of instance id strings.
		protected abstract string[] GetInstanceList();

		// Method to read the device information from the registry
		protected abstract OptInInformation GetOptInInfo(string instanceID);

		// This is not virtual in an attempt to prevent it from being hidden
		// in a subclass when this method is being called in the constructor of
		// that subclass
		protected void LoadOptInInfo()
		{
			string[] instances = GetInstanceList();

			if (instances != null)
			{
				foreach (string instanceId in instances)
				{
					OptInInformation info = GetOptInInfo(instanceId);
					if (info != null)
					{
						// Adds to the existing list, so calling this twice duplicates entries.
						Items.Add(info);
					}
				}
			}
		}

		public int OptedInCount()
		{
			int optedIn = 0;

			foreach (OptInInformation info in Items)
			{
				if (info.IsOptedIn)
				{
					++optedIn;
				}
			}

			return optedIn;
		}

		public List<OptInInformation> Items
		{
			get
			{
				// Created lazily because LoadOptInInfo runs from subclass constructors before any
				// field could be set there.
				if (_optins == null)
				{
					_optins = new List<OptInInformation>();
				}
				return _optins;
			}
		}
	}
}
