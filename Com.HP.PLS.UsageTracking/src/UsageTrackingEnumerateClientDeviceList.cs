using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPToolkit.HPDevice.ClientMessages;

namespace Com.HP.PLS.UsageTracking
{
	/// <summary>
	/// Override to do nothing - we'll shutdown from the main thread.
	/// </summary>
	public class UsageTrackingEnumerateClientDeviceList : Com.HP.App.HPToolkit.HPDevice.EnumerateClientDeviceList
	{
		/// <summary>
		/// Empty on purpose so a service close event does not tear down enumeration here.
		/// </summary>
		protected override void OnSonServiceCloseEvent(){}
	}
}
