using System;
using System.IO;
using System.Threading;
using System.Timers;
using Com.HP.App.Device;
using IXVEVO.WebServices.Common.Logging;
using IXVEVO.WebServices.Common.Tools;

namespace IXVEVO.WebServices.FWUpdater.FirmwareUpdate
{
    public class FirmwareUpdater : IFirmwareUpdater
    {
        /// <summary>Class-wide logging object.</summary>
        private readonly ILogger                                     m_logger;

        #region Events
        /// Fires as the update progesses (0-100).
        public event EventHandler<EventArgs<int, int>>               UpdateProgressChange;
        /// Fires if the firmware was sent to the device, but it never was able to be detected afterwards.
        public event EventHandler<EventArgs<string>>                 UpdateFailure;
        /// Fires as we know the device has started the reboot with the new firmware.
        public event EventHandler                                    DeviceReconnectStart;
        /// Fires if the firmware was sent to the device, and it was able to communicate successfully afterwards.
        public event EventHandler                                    UpdateComplete;
        /// Fires if the update operation was canceled, but the firmware very likely did not make it to the device.
        public event EventHandler                                    UpdateCanceled;
        #endregion

        #region Some public settable timeouts/waits

        private int   m_timeToSendSec               = 5;
        private int   m_timePostReconnectGraceSec   = 120;
        private int   m_timeReconnectRetryIntervalSec = 15;
        private int   m_timeStartRetryAfterSendSec = 60;


        /// <summary>Setting (default: 5.) Expected time that the file transfer will take/</summary>
        [System.ComponentModel.DefaultValue(5)]
        public int TimeToSendSec
        {
            get { return m_timeToSendSec; }
            set { m_timeToSendSec = value; }
        }


        /// <summary>Setting (default: 120.) The extra time beyond updateTimeSec that we wait for device to be connected.</summary>
        [System.ComponentModel.DefaultValue(120)]
        public int   TimePostReconnectGraceSec   
        { 
            get { return m_timePostReconnectGraceSec; }  
            set { m_timePostReconnectGraceSec = value; }
        }

        /// <summary>The amount of time to wait between retrying in getting the device state(while connecting).</summary>
        [System.ComponentModel.DefaultValue(15)]
        public int    TimeReconnectRetryIntervalSec  
        { 
            get { return m_timeReconnectRetryIntervalSec; }
            set { m_timeReconnectRetryIntervalSec = value; }
        }

        /// <summary>The longest time, in seconds, before we START retying to acces the device after the firmware has been sent</summary>
        public int    TimeStartRetryAfterSendSec     
        { 
            get { return m_timeStartRetryAfterSendSec; }
            set { m_timeStartRetryAfterSendSec = value; }
        }

        #endregion

        #region And some calculated

        private int? m_updateTimeSec;

        /// <summary>CALCULATED: Expected time from the time the firmware starts to be sent to the device until the device is ready to connect.</summary>
        public int TimeToRebootAfterFwUpdate           
        { 
            get { return (m_updateTimeSec ?? 0); }
        }

        /// <summary>CALCULATED: Expected total time from start of upload to end of device state.</summary>
        public int      TotalUpdateTime                 
        {
            get
            {
                return ( TimeToSendSec + TimePostReconnectGraceSec + TimeToRebootAfterFwUpdate );
            }
        }

        #endregion

        #region thread synchro members

        // Signaled while no update runs, so a Cancel without one does not block.
        private readonly ManualResetEvent m_evtUpdateThreadDone = new ManualResetEvent(true);
        private readonly ManualResetEvent m_cancelEvent         = new ManualResetEvent(false);

        #endregion

        #region methods

        internal ILogger GetLogger() { return m_logger; }

        //***************************************************************
        //***************************************************************
        //                          Ctor
        //***************************************************************
        //***************************************************************

        /// <summary>Cretes an object to send a firmware update (bdl file) to a device.</summary>
        /// <param name="logger">A debug logger -- <em>CANNOT BE NULL</em></param>
        public FirmwareUpdater(ILogger logger)
        {

            //-- Required parameters to settable properties
            m_logger = logger;

            if (null == logger)
            {
                // The logger is used by the default handlers and by every step below, so a null
                // one is rejected before any of them is wired up.
                throw new InvalidProgramException("Null logger provided to FirmwareUpdaters. Cannot continue.");
            }


            //-- Default logging handlers, so the events are never null when raised.
            UpdateProgressChange += delegate(object s, EventArgs<int, int> e)
                                            {
                                                m_logger.Log(string.Format("Raised UpdateProgressChange {0}% {1}ms.", e.Value.ToString().PadLeft(3), e.Value2.ToString().PadLeft(7)));
                                            };

            UpdateFailure        += delegate(object s, EventArgs<string> e)
                                            {
                                                m_logger.Log("Raised UpdateFailure");
                                            };

            DeviceReconnectStart += delegate(object s, System.EventArgs e)
                                            {
                                                m_logger.Log("Raised DeviceReconnectStart");
                                            };

            UpdateComplete      += delegate(object s, System.EventArgs e)
                                            {
                                                m_logger.Log("Raised UpdateComplete");
                                            };

            UpdateCanceled += delegate(object s, System.EventArgs e)
                                            {
                                                m_logger.Log("Raised UpdateCanceled");
                                            };
        }

        /// <summary>
        /// Begins the process of sending a firmware upgrade to a device.
        /// </summary>
        /// <param name="fwStream">Firmware update (i.e. bdl file)</param>
        /// <param name="device">The device</param>
        /// <param name="updateTimeSec">Expected time to update.</param>
        public void StartUpdate(Stream fwStream, IHPDevice device, int updateTimeSec)
        {
            m_logger.Log(string.Format("StartUpdate started. Time expected: [{0}] seconds.", updateTimeSec));
            // The expected time is stored so that TimeToRebootAfterFwUpdate and TotalUpdateTime
            // reflect it once the worker thread starts.
            m_updateTimeSec = updateTimeSec;
            // A Cancel made while no update ran does not cancel this one, and Cancel now waits for it.
            m_cancelEvent.Reset();
            m_evtUpdateThreadDone.Reset();

            var t = new Thread((mainState) =>
                                    {
                                        // Example with defaults and updateTimeSec 200: (5 + 120 +
                                        // 200) * 1000 = 325000 ms in total, and a tick every 3250
                                        // ms, so each tick is about one percent.
                                        var totalUpdateTimeMillis = TotalUpdateTime * 1000;
                                        // If the total is under 100 ms the interval truncates to
                                        // 0, and the Timer constructor throws for an interval of
                                        // 0.
                                        var progressUpdateIntervalMillis = (int) (totalUpdateTimeMillis/100.0f);
                                        var startMoment = Environment.TickCount;

                                        using (var progressTimer = new System.Timers.Timer(progressUpdateIntervalMillis))
                                        {
                                            progressTimer.AutoReset = true;
                                            progressTimer.Elapsed +=

                                                delegate(object sender, System.Timers.ElapsedEventArgs progArgs)
                                                {
                                                    // Once cancel is signalled, ticks stop reporting, so
                                                    // progress never moves after a cancel even while the
                                                    // send or the wait finishes.
                                                    if (m_cancelEvent.WaitOne (0))
                                                    {
                                                        return;
                                                    }
                                                    var nowRaw = Environment.TickCount;
                                                    // TickCount wraps about every 24.9 days; the
                                                    // subtraction still gives the right elapsed time
                                                    // across one wrap because int arithmetic wraps as
                                                    // well.
                                                    var elapsedTimeMillis = nowRaw - startMoment;
                                                    //never report more than 100%
                                                    var progress = Math.Min(100, (int) ((((float) elapsedTimeMillis)/totalUpdateTimeMillis)*100.0f));
                                                    UpdateProgressChange(this, new EventArgs<int, int>(progress, elapsedTimeMillis));
                                                };
                                            progressTimer.Start();

                                            if (SendFirmwareToDevice(fwStream, device, progressTimer))
                                            {
                                                // The firmware has been sent, now we need to wait for reconnection.
                                                ReconnectToDevice(device, updateTimeSec, progressTimer);
                                            }
                                            // The cancel event is reset here, before
                                            // UpdateCanceled is raised, so the next StartUpdate
                                            // does not see a stale cancel; Cancel stays blocked
                                            // until the thread-done event below.
                                            if (m_cancelEvent.WaitOne(0))
                                            {
                                                m_cancelEvent.Reset();
                                                UpdateCanceled(this, System.EventArgs.Empty);
                                            }
                                        }//-- using: progressTimer
                                        // Cancel waits on this event; StartUpdate resets it.
                                        m_evtUpdateThreadDone.Set();
                                    }
                                );

            t.Start();
        }

        /// <summary>
        /// Sends a firmware update to a device.
        /// </summary>
        /// <param name="stream">Source stream for the (bdl) firmware.</param>
        /// <param name="device">The device to ssend to.</param>
        /// <param name="progressTimer">The update timer thread to close, if an error occurs.</param>
        /// <returns>
        /// TRUE if the firmware was sent; otherwise, FALSE (on error, or when canceled before sending,
        /// in which case we don't bother sending to the device).
        /// </returns>
        private bool SendFirmwareToDevice(Stream stream, IHPDevice device, System.Timers.Timer progressTimer)
        {
            m_logger.Log("Attempting to send firware to device.");
            try
            {
                // The capacity comes from stream.Length, so the source stream must be seekable and
                // no larger than int.MaxValue bytes; otherwise this throws and the failure path
                // below runs.
                using (var memoryStream = new MemoryStream((int) stream.Length))
                {
                    var buffer = new byte[4096];
                    var bytesRead = stream.Read(buffer, 0, 4096);

                    while (bytesRead > 0)
                    {
                        memoryStream.Write(buffer, 0, bytesRead);
                        bytesRead = stream.Read(buffer, 0, 4096);
                    }
                    // Cancellation is checked only after the whole file is buffered and before the
                    // send, so a cancel during the send itself does not stop it.
                    if (m_cancelEvent.WaitOne(0))
                    {
                        StopPulseTimer(progressTimer);
                        m_logger.Log("Cancelled (firmware NOT sent to device).");
                        return false;
                    }

                    // GetBuffer returns the whole backing array, which is larger than the data
                    // whenever the stream grew past its initial capacity or when Length
                    // under-reported the size.
                    device.SendRawDataToDevice(memoryStream.GetBuffer(), 9100);
                }
            }
            catch (Exception e)
            {
                m_logger.LogEx(e, "Error occured while attempting to send firmware to device.");

                StopPulseTimer(progressTimer);
                UpdateFailure(this, new EventArgs<string>(e.Message));
                return false;
            }

            m_logger.Log("Firmware update sent to device.");
            return true;
        }

        /// <summary>
        /// Waits doing a re-try connect to a device until connection succeeds or timeout ocurrs.
        /// </summary>
        /// <param name="device">The device to connect to.</param>
        /// <param name="updateTimeSec">Used to know at how long in advance to stop trying.</param>
        /// <param name="progressTimer">The update timer thread to close, if an error occurs.</param>
        private void ReconnectToDevice(IHPDevice device, int updateTimeSec, System.Timers.Timer progressTimer)
        {
            m_logger.Log("Waiting for device to reboot after firmware update.");
            try
            {
                //wait a while before even starting to check the device state
                var timeUntilRetriesStartSec = Math.Min(updateTimeSec, m_timeStartRetryAfterSendSec);

                // A 1 ms one-shot timer starts the first poll almost at once; each later poll is
                // re-armed by setting Enabled at the end of the handler.
                using (var retryTimer = new System.Timers.Timer(1))
                {
                    retryTimer.AutoReset = false;
                    m_logger.Log(string.Format("Expected to retry device in {0} seconds", timeUntilRetriesStartSec));
                    //see if we succeed
                    var stopMoment = Environment.TickCount + ((updateTimeSec + m_timePostReconnectGraceSec) * 1000);

                    var cancelled = m_cancelEvent.WaitOne(timeUntilRetriesStartSec * 1000); // WaitOne here returns before N seconds have passed if the Cancel Wait is signaled
                    if (cancelled)
                    {
                        m_logger.Log("Cancelled after firmware update, but before retrying connection to device.");
                        return;
                    }

                    var evtDoneConnecting = new ManualResetEvent(false);

                    DeviceState? deviceState = null;

                    retryTimer.Elapsed += delegate
                        {
                            try
                            {
                                deviceState = device.DeviceState;
                            }
                            catch (Exception e)
                            {
                                m_logger.Log("Device NOT ready -- will re-try in " + m_timeReconnectRetryIntervalSec + " seconds due to (" + e.Message + ").");
                            }

                            var nowRaw = Environment.TickCount;

                            // A non-null state ends the wait with success; passing the deadline
                            // ends it with failure. Both release the waiting thread.
                            if (stopMoment < nowRaw || deviceState != null)
                            {
                                retryTimer.Stop();
                                evtDoneConnecting.Set();
                                return;
                            }

                            // The handler sleeps the retry interval on the timer thread, waking
                            // early on cancel, so polls never overlap.
                            var cancelled_ = m_cancelEvent.WaitOne(m_timeReconnectRetryIntervalSec*1000);
                            // WaitOne here returns before N seconds have passed if the Cancel Wait is signaled
                            if (cancelled_)
                            {
                                m_logger.Log("Cancelled while trying to reconnect -- firmware has been sent to device.");
                                retryTimer.Stop();
                                evtDoneConnecting.Set();
                                return;
                            }
                            retryTimer.Enabled = true;
                        }
                                                ;

                    m_logger.Log("Connect to device period entered.");
                    retryTimer.Start();
                    //notify the app user that we're starting the re-connect process
                    DeviceReconnectStart(this, System.EventArgs.Empty);
                    // This blocks until the handler signals, which happens on success, timeout or
                    // cancel, so the outcome checks below see the final deviceState.
                    evtDoneConnecting.WaitOne();
                    evtDoneConnecting.Close();

                        m_logger.Log(string.Format("Able to reconnect to device ({0}) at: {1}", deviceState != null, Environment.TickCount));

                        if (deviceState != null)
                        {
                            //-- Let the caller know directly that we're done.
                            UpdateProgressChange(this, new EventArgs<int, int>(100, -1));

                            UpdateComplete(this, System.EventArgs.Empty);
                        }
                        else if (!m_cancelEvent.WaitOne(0))
                        {
                            // After a cancel during polling deviceState is still null too; that
                            // outcome is UpdateCanceled, raised from StartUpdate alone.
                            UpdateFailure(this, new EventArgs<string>(""));
                        }
                }//-- using: retryTimer
            }
            catch (Exception e)
            {
                m_logger.LogEx(e, "Error while reconnecting to device.");
                UpdateFailure(this, new EventArgs<string>(e.Message));
            }
            finally
            {
                // The progress timer is stopped on every exit path, including the early return on
                // cancel.
                StopPulseTimer(progressTimer);
            }
        }

        /// <summary>Stops the update timer.</summary>
        /// <param name="progressTimer">The update timer to stop.</param>
        private void StopPulseTimer(System.Timers.Timer progressTimer)
        {
            progressTimer.Stop();
        }

        /// <summary>
        /// Logging callback for when progress increaments. Used only when no logging callbacks are set by the users.
        /// </summary>
        /// <param name="s">The object that raises the event.</param>
        /// <param name="e">The args for the prog event.</param>
        void m_callback_UpdateProgressChange(object s, EventArgs<int, int> e) { m_logger.Log(string.Format("Raised UpdateProgressChange {0}% {1}ms.", e.Value.ToString().PadLeft(3), e.Value2.ToString().PadLeft(7))); }
        /// <summary>Logging callback for Update Failure with no event hookups.</summary>
        /// <param name="s">The object that raises the event.</param>
        /// <param name="e">The args for the event.</param>
        void m_callback_UpdateFailure(object s, EventArgs<string> e) { m_logger.Log("Raised UpdateFailure"); }
        /// <summary>Logging callback for when the wait for device connect begins. Used only when no logging callbacks are set by the users.</summary>
        /// <param name="s">The object that raises the event.</param>
        /// <param name="e">The args for the event.</param>
        void m_callback_DeviceReconnectStart(object s, System.EventArgs e) { m_logger.Log("Raised DeviceReconnectStart"); }
        /// <summary>Logging callback for when the update has completed successfully. Used only when no logging callbacks are set by the users.</summary>
        /// <param name="s">The object that raises the event.</param>
        /// <param name="e">The args for the event.</param>
        void m_callback_UpdateComplete(object s, System.EventArgs e) { m_logger.Log("Raised UpdateComplete"); }
        /// <summary>Logging callback for when the update has been canceled. Used only when no logging callbacks are set by the users.</summary>
        /// <param name="s">The object that raises the event.</param>
        /// <param name="e">The args for the event.</param>
        void m_callback_UpdateCanceled(object s, System.EventArgs e) { m_logger.Log("Raised UpdateCanceled"); }

        /// <summary>Cancel an on-going update. Eventually, will raise UpdateCanceled.</summary>
        public void Cancel()
        {
            // This blocks the caller until the worker thread finishes, which can take up to the
            // full retry interval or the reconnect wait; without an update it returns at once.
            m_cancelEvent.Set();
            m_evtUpdateThreadDone.WaitOne();
        }

        #endregion


    }
}
