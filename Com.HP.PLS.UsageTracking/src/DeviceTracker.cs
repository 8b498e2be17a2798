/*
 * Loads a device's list of tracked items from an XML file and writes their current values into a
 * usage store. The constructor sets the device and builds the file path from two of its values.
 * InitialSetup must run before RetrieveData, because it deserializes the file once into
 * m_trackedItems. RetrieveData then keeps the items whose eid matches the requested set. Each one
 * is either read through an XPath or computed from two operands. Non-null results go to
 * HandleRetrievedData, which converts them by data type and writes them as date, integer, real or
 * text values.
 */
using System;
using System.IO;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.PLS.UsageTracking
{
	/// <summary>
	/// DeviceTracker holds information about a particular device.  It parses an XML
	/// document to know what items are to be tracked for this device.
	/// </summary>
	public class DeviceTracker
	{
		/// <summary>
		/// Built in the constructor by joining the device's ProductPath and usageTrackingFile
		/// values as plain strings, with no separator added.
		/// </summary>
		private string m_filepath;
		private IClientDeviceWrapper m_device;
		/// <summary>
		/// Null until InitialSetup succeeds; RetrieveData reads its Item list without a null check.
		/// </summary>
		private TrackedItems m_trackedItems;

		// Matching value
		private const int MultiplierMatchValue = 3;

		public DeviceTracker(IClientDeviceWrapper device)
		{
			Device = device;
			// Device is assigned first because this line reads m_device, which the Device setter
			// fills only after checking usageTrackingFile.
			ItemsFilePath = (string)m_device["ProductPath"] + (string)device["usageTrackingFile"];
		}


		public virtual void InitialSetup()
		{
			if (m_trackedItems == null)
			{
				Init();
			}
		}

		/// <summary>
		/// Items whose iid is not an integer are silently skipped, as is data whose type does not
		/// suit the item's type. Any exception, such as a part number too short to trim, is logged
		/// and swallowed.
		/// </summary>
		private void HandleRetrievedData(ItemType item, object data, Interop.MarsCore.IUsageStorage usageStorage)
		{
			try
			{
				int iid = 0;
				if (int.TryParse(item.iid, out iid))
				{
					switch (item.DataTypeEnum)
					{
						case DataTypeEnum.dateType :
							DateTime dateValue;
							if (data != null && data is string && DateTime.TryParse((string)data, out dateValue))
							{
								usageStorage.SetItemDate(iid, item.name, dateValue);
							}
							break;
						case DataTypeEnum.intType :
							int intVal = 0;
							if (data != null && data is string && int.TryParse((string)data, out intVal))
							{
								usageStorage.SetItemInteger(iid, item.name, intVal);
							}
							else if (data is int)
							{
								usageStorage.SetItemInteger(iid, item.name, (int)data);
							}
							break;
						case DataTypeEnum.realType :
						case DataTypeEnum.percentType :
							double realVal = 0;
							if ((data != null && data is string || data is double) && (data is string && double.TryParse((string)data, out realVal)))
							{
								usageStorage.SetItemReal(iid, item.name, realVal);
							}
							break;
						case DataTypeEnum.stringType :
							if (data is string)
							{
								usageStorage.SetItemText(iid, item.name, (string)data);
							}
							break;
						case DataTypeEnum.dateAsInt32Type :
							int secsSince1970 = 0;
							// The value stored is whole seconds since this start; for example
							// "1970-01-02" gives 86400.
							DateTime start=new DateTime(1970, 1, 1, 0, 0, 0);
							DateTime actual=start;
							if (data != null && data is string && DateTime.TryParse((string)data, out actual))
							{
								secsSince1970 = (int)(actual - start).TotalSeconds;

								usageStorage.SetItemInteger(iid, item.name, secsSince1970);
							}
							break;
						case DataTypeEnum.partNumAsInt32Type :
							if (data != null && data is string)
							{
								string msgNoP = (string)data;
								int len = msgNoP.Length;
								// Strips the first and last characters, so "C1234A" leaves "1234".
								string val = msgNoP.Substring(1, len-2);	// Don't want leading and trailing characters
								int intValue = 0;
								if(int.TryParse(val, out intValue))
								{
									// For "C1234A": 1234 << 8 = 315904, then adding the character
									// codes of 'C' (67) and 'A' (65) gives 316036.
									intValue <<= 8;
									intValue += msgNoP[0];
									intValue += msgNoP[len-1];
									usageStorage.SetItemInteger(iid, item.name, intValue);
								}
							}
							break;
						case DataTypeEnum.partNumAsBase40EncodedType :
							if (data != null && data is string)
							{
								string dataStr = (string)data;
								// At most six characters are encoded, since 40^5 times the largest
								// digit still fits comfortably in a double.
								if (dataStr.Length <= 6)
								{
									// Each character's base-40 place value; the first character
									// has the highest power.
									int length = data.ToString().Length - 1;
									int charOffset = 10;

									double final = 0;
									foreach (char s in (string)data)
									{
										if (char.IsDigit(s))
										{
											// Don't subtract the ascii range for numbers
											final += (uint)(int.Parse(s.ToString()) * Math.Pow(40, length));
										}
										else if (char.IsLetter(s))
										{
											// Normalize and remove the ascii range
											char normChar = char.ToUpper(s);
											// Letters map to 10 and up ('A' = 10), after the
											// digits 0-9. For "A1" this gives 10*40 + 1*1 = 401.
											int decodedVal = charOffset + (normChar - 'A');
											double mathVal = Math.Pow(40, length);
											double newVal = decodedVal * mathVal;
											final += newVal;
										}
										// Decremented for every character, so a character that is
										// neither digit nor letter still uses up a place and adds
										// zero.
										length--;
									}//END foreach - string in str

									usageStorage.SetItemReal(iid, item.name, final);
								}//END IF - data legnth valid
							}//END IF - data type and null
							break;
					}//END SWITCH - item data type
				}//END IF - iid val
			}
			catch (ArgumentNullException aex)
			{
				DebugOutput.WriteLine("There is an eid value reference with no COM object to call - ({0})", 1, aex.Message);
			}
			catch (Exception ex)
			{
				DebugOutput.WriteLine("Exception in logging data - {0}", 1, ex.Message);
			}
		}

		private void Init()
		{
			if (ItemsFilePath == null)
			{
				// Guards the path before any file access, since DeserializeItems opens it
				// directly.
				throw new NullReferenceException("UsageTrackingManager::init - ItemsFilePath not yet set!");
			}

			DeserializeItems();
		}

		private void DeserializeItems()
		{
			Stream fileStream = null;
			try
			{
				fileStream = new FileStream(ItemsFilePath, FileMode.Open, FileAccess.Read);
		
				// deserialize items from file
				System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(TrackedItems));
				m_trackedItems = (TrackedItems)x.Deserialize(fileStream);
			}
			catch (FileNotFoundException fnfex)
			{
				DebugOutput.WriteLine("DeviceTracker.DeserializeItems - file {0} not found", 1, ItemsFilePath);
				// Both failures are rethrown wrapped, so InitialSetup fails and m_trackedItems
				// stays null.
				throw new HPUsageTrackingException(fnfex, "The file - {0} - holding items to be tracked does not exist!.", ItemsFilePath);
			}
			catch (Exception ex)
			{
				DebugOutput.WriteLine("DeviceTracker.DeserializeItems - XML Error {0}", 1, ex.Message);
				throw new HPUsageTrackingException(ex, "Exception thrown when deserializing usage tracking items. File - {0}.", ItemsFilePath);
			}
			finally
			{
				if (fileStream != null)
				{
					// Closed on success and failure alike, so a bad XML file does not keep the
					// file open.
					fileStream.Close();
				}
			}
		}
		
		public virtual void RetrieveData(Interop.MarsCore.HPCUE_TrackedSetEnum eid, Interop.MarsCore.IUsageStorage usageStorage)
		{
			// One helper per call reads every XPath against this device.
			OrwellDataElementMapperHelper helper = new OrwellDataElementMapperHelper(Device);

			object result = null;
			// loop through the stored items and log in MARS
			foreach (ItemType item in m_trackedItems.Item)
			{
				// Must be an integer; a non-numeric eid makes int.Parse throw out of this method,
				// ending the loop.
				int itemEid = int.Parse(item.eid);

				// No eid means we don't store it in MARS (only in registry)
				if (itemEid != OrwellConstants.IGNORE_EID && itemEid == (int)eid)
				{
					// check if we need to compute a value
					if (item.ItemEnum == ItemEnum.computation)
					{
						try
						{
							result = ComputeValue(helper, item);
						}
						catch (Exception ex)
						{
							Console.WriteLine("RetrieveData: ComputeValue Exception {0}", ex.Message);
							result = null;
							// A failed computation skips only this item; the loop moves on to the
							// next one.
							continue;
						}
					}// Relay if statement for computation
					else
					{ 
						try
						{
							result = helper.GetValue(item.XPath);

						}
						catch (Exception)
						{
							result = null;
							continue;
						}
					}// Relay else statement for computation
				
					// store value in MARS
					if (result != null)
					{
						// A null result, whether from a missing value or a failed computation, is
						// never written.
						HandleRetrievedData(item, result, usageStorage);
					}
				} // Relay if statement for eid filtering
			} // Relay foreach statement for looping through the stored items
		}// END (function) RetrieveData


		private static object ComputeValue(OrwellDataElementMapperHelper helper, ItemType item)
		{
			object val = null;
			// The factor applied by multiplierUnits; for example a=5 and b=3 gives 500, while any
			// other b leaves 5.
			int UNITS_CONVERSION = 100;

			if (item.Operation == null)
			{
				// Thrown outside the try below, so it reaches RetrieveData, which logs it and
				// skips the item.
				throw new HPUsageTrackingException("The UsageTrackingItems file has a compute type without an Operation element.");
			}

			int a = 0;
			int b = 0;

			try
			{
				object r = helper.GetValue(item.XPath);
				bool parsedA = false;
				if (r != null)
				{
					// parsedA records whether the first operand was really read, since a stays 0
					// whether or not it parsed.
					parsedA = int.TryParse(r.ToString(), out a);
				}

				// The second operand comes from its own XPath if one is given, otherwise from the
				// literal Value; if parsing fails it stays 0.
				if (item.Operation.XPath != null)
				{
					r = helper.GetValue(item.Operation.XPath);					
					if (r != null)
					{
						int.TryParse(r.ToString(), out b);
					}
				}
				else
				{
					int.TryParse(item.Operation.Value, out b);
				}

				switch (item.Operation.Operator)
				{
					case Operator.add:
						val = a + b;
						break;
					case Operator.sub:
						val = a - b;
						break;
					case Operator.equals:
						val = 0;
						if (a == b)
						{
							val = 1;
						}
						break;
					case Operator.defaultValue:
						val = a;
						// Falls back to the second operand only when the first could not be
						// parsed, not when it parsed as 0.
						if (false == parsedA)
						{
							val = b;
						}
						break;
					case Operator.multiplierUnits:
						val = a;
						if (MultiplierMatchValue == b)
						{
							val = a * UNITS_CONVERSION;
						}
						break;					
				}
			}
			catch (Exception ex)
			{
				DebugOutput.WriteLine("DeviceTracker.ComputeValue Exception: {0}", 1, ex.Message);
				// A null result tells RetrieveData to store nothing for this item.
				val = null;
			}


			return val;
		}
		
		public IClientDeviceWrapper Device
		{
			get
			{
				return m_device;
			}

			set
			{
				try
				{
					// The indexer may itself throw; the catch below rewraps that as the same
					// error, so the field is never set to an invalid device.
					if (value["usageTrackingFile"] == null)
					{
						throw new HPUsageTrackingException("Device definition file for device - {0} - is missing necessary value(s)", value.ToString());
					}
				}
				catch	(Exception ex)
				{
					throw new HPUsageTrackingException(ex, "Device definition file for device - {0} - is missing necessary value(s)", value.ToString());
				}
				
				m_device = value;
			}
		}

		public virtual string ItemsFilePath
		{
			get
			{
				return m_filepath;
			}

			set
			{
				m_filepath = value;
			}
		}
	}
}
