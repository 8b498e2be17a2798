/*
 * Carries usage-tracking failures through DevKitBaseException. Each constructor passes its
 * message, optional format arguments and optional inner exception straight to the matching base
 * constructor.
 */
using System;
using Com.HP.App.HPToolkit;

namespace Com.HP.PLS.UsageTracking
{
	/// <summary>
	/// Generic exceptions thrown in the usage tracking DLL.
	/// </summary>
	public class HPUsageTrackingException : DevKitBaseException
	{
		public HPUsageTrackingException(string msg) : base(msg) {}
		public HPUsageTrackingException(string msg, params object[] formatParams) : base(msg, formatParams) {}
		public HPUsageTrackingException(Exception e, string msg) : base(e, msg) {}
		public HPUsageTrackingException(Exception e, string msg, params object[] formatParams) : base(e, msg, formatParams) {}
	}
}
