/*
 * The form hosts a web browser control and acts as the view a presenter drives, showing pages
 * fetched from a device as local files. The constructor applies the requested culture and
 * right-to-left layout, builds localized title strings and records the device's connection state.
 * The Load handler then creates the presenter and either quits or loads the first page. Setting
 * _file navigates the browser. BeforeNavigate2 intercepts each navigation, passes the URL and any
 * post body to GetWebPageFromUrl, and assigns the returned file back to _file. Connection and
 * error changes go through the UpdateUI event to ToolboxProxyUI_UpdateUI, which shows messages or
 * an authentication dialog.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Com.HP.EVRARIA.ToolboxProxyLib;

namespace Com.HP.EVRARIA.ToolboxProxyUI
{
  public partial class ToolboxProxyUI : Form, IToolboxProxyDataView
  {
    /// <summary>
    /// Prefix put in front of "user:password" when the credentials from the authentication dialog
    /// are handed to the presenter.
    /// </summary>
    const string AUTHORIZATION = "Authorization=";
    /// <summary>
    /// A URL containing this text is forwarded to the presenter even when it equals the file
    /// already shown.
    /// </summary>
    const string REFRESH_REQUEST = "DeviceRefreshClicked";

    #region IToolboxProxyDataView Members

    /// <summary>
    /// Starts true. The constructor overwrites it from the device, or sets it false when there is
    /// no device.
    /// </summary>
    bool _deviceIsConnected = true;

    /// <summary>
    /// The setter raises UpdateUI before storing the value. The handler therefore still sees the
    /// old state, logs the change and updates the field itself.
    /// </summary>
    public bool _connected
    {
      get
      {
        return _deviceIsConnected;
      }
      set
      {
        if (UpdateUI != null)
        {
          UpdateUI(value, false, null);
        }
        _deviceIsConnected = value;
      }
    }

    CErrorData _err = null;

    /// <summary>
    /// The getter builds a new record on every call, with code 400 and the generic error text. The
    /// setter raises UpdateUI with showError true, and that is what shows a message box or the
    /// authentication dialog.
    /// </summary>
    public CErrorData _showError
    {
      get 
      {
        CErrorData tempErrData = new CErrorData();
        tempErrData.errCode = 400;
        tempErrData.errUri = _StringGenericError;
        tempErrData.errDisplayed = true;
        tempErrData.errFilename = _StringGenericError;
        return tempErrData;
      }
      set
      {
        if (UpdateUI != null)
        {
          UpdateUI(_deviceIsConnected, true, value);
        }
        _err = value;
      }
    }

    /// <summary>
    /// Path or URL the browser was last told to navigate to. It is emptied while a form post is
    /// handled, so the page returned for the post is always navigated, even if it has the same
    /// path.
    /// </summary>
    string _currentFile = String.Empty;
    /// <summary>
    /// Holds the shown file during a form post. It is cleared again when a plain link is followed.
    /// </summary>
    string _savedLastFile = String.Empty;

    /// <summary>
    /// Assigning the empty string or the file already shown does nothing except mark the parent's
    /// splash done.
    /// </summary>
    public string _file
    {
      get
      {
        return _currentFile;
      }
      set
      {
        setNewFile(value);
      }
    }

    /// <summary>
    /// Last non-post, HTML-like URL navigated to, or the presenter's current URL page after the
    /// start page loads.
    /// </summary>
    string _clickedUrl = String.Empty;
    public string _url
    {
      get
      {
        // After a form post, the page the post was sent from wins until the next link is clicked.
        if (_savedLastFile != String.Empty)
        {
          return _savedLastFile;
        }
        else
        {
          return _clickedUrl;
        }
      }
      set
      {
      }
    }
    
    /// <summary>
    /// UTF-8 text of the latest navigation's post body, with trailing NUL characters removed. It is
    /// empty for a plain link.
    /// </summary>
    private string _postDataFromUrl = String.Empty;

    /// <summary>
    /// Shows a save dialog preset to the suggested file's name and extension. It returns the chosen
    /// path, or an empty string when the dialog is not confirmed. The filter reads the extension
    /// back from DefaultExt, which drops a leading dot, so for "report.csv" the filter pairs *.csv
    /// with *.*.
    /// </summary>
    public string SaveFile(string uri, string filename)
    {
      string fileName = String.Empty;

      SaveFileDialog saveFileDialog = new SaveFileDialog();

      saveFileDialog.DefaultExt = Path.GetExtension(filename);
      saveFileDialog.FileName = Path.GetFileName(filename);

      string extension = "|*." + saveFileDialog.DefaultExt + "| *|*.*";
      saveFileDialog.Filter = extension;

      DialogResult result = saveFileDialog.ShowDialog();

      if (result == DialogResult.OK)
      {
        fileName = saveFileDialog.FileName;
      }
      saveFileDialog.Dispose();

      return fileName;
    }

    /// <summary>
    /// The constructor subscribes ToolboxProxyUI_UpdateUI to this event. The _connected and
    /// _showError setters raise it.
    /// </summary>
    public event UpdateUIHandler UpdateUI;

    /// <summary>
    /// Closes the form and returns true in every case.
    /// </summary>
    public bool CloseUI()
    {
      Close();
      return true;
    }
    #endregion

    /// <summary>
    /// These three strings are filled only when a device is passed to the constructor. Otherwise
    /// they stay empty.
    /// </summary>
    private string _StringConnected = String.Empty;
    private string _StringDisconnected = String.Empty;
    private string _StringGenericError = String.Empty;

    /// <summary>
    /// Without a device the title is left as it is, because the title strings were never built.
    /// </summary>
    private void SetDlgTitle(bool isConnected)
    {
      if (_device != null)
      {
        if (isConnected)
        {
          Text = _StringConnected;
        }
        else
        {
          Text = _StringDisconnected;
        }
      }
    }

    System.ComponentModel.IContainer components;
    /// <summary>
    /// Tracks whether addHandler has subscribed BeforeNavigate2. removeHandler clears it.
    /// </summary>
    private bool _handlerAdded;
    /// <summary>
    /// The presenter seen through its interface. It stays null until Load creates the presenter, so
    /// navigations before then are not forwarded.
    /// </summary>
    private IToolboxProxyExeSide _interface = null;
    private ResourceManager _resmgr = null;
    private ToolboxProxy.ToolboxProxyPresenter _presenter = null;
    private Com.HP.App.HPToolkit.HPDevice.ClientDevice _device;
    private Com.HP.App.HPToolkit.IBeldaFenService _hsc = null;
    private MainUI _parent;

    #region constructor
    /// <summary>
    /// Culture is set before InitializeComponent and before any resource lookup, so the layout and
    /// all strings use the chosen culture.
    /// </summary>
    public ToolboxProxyUI(MainUI parent, Com.HP.App.HPToolkit.HPDevice.ClientDevice device, Com.HP.App.HPToolkit.IBeldaFenService hsc, string culture)
    {
      _parent = parent;

      if ( null != culture && culture != string.Empty )
      {
        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("ToolboxProxyUI::testSetCulture set to {0}", 3, culture);

        testSetCulture(culture);
      }

      // Arabic and Hebrew UI cultures mirror the whole form. The RightToLeftLayout flag is later
      // checked to choose right-aligned, RTL-reading message boxes.
      if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ar" || Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "he")
      {
        this.RightToLeft = RightToLeft.Yes;
        this.RightToLeftLayout = true;
      }

      Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("ToolboxProxyUI::Thread.CurrentThread.CurrentUICulture is {0} LCID {1}", 3,
        Thread.CurrentThread.CurrentUICulture.EnglishName, Thread.CurrentThread.CurrentUICulture.LCID);

      int culId = Thread.CurrentThread.CurrentUICulture.LCID;
      // These two LCIDs are replaced by 1028 for both the UI culture and the formatting culture.
      if (culId == 3076 ||
        culId == 5124)
      {
        culId = 1028;
        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("ToolboxProxyUI remapped to LCID {0}", 3, culId);

        Thread.CurrentThread.CurrentUICulture = new CultureInfo(culId);
        Thread.CurrentThread.CurrentCulture = new CultureInfo(culId);

        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("new ToolboxProxyUI::Thread.CurrentThread.CurrentUICulture is {0} LCID {1}", 3,
          Thread.CurrentThread.CurrentUICulture.EnglishName, Thread.CurrentThread.CurrentUICulture.LCID);
      }

      // The device's own state replaces the default true. Without a device, the else branch below
      // sets the state to false.
      _device = device;

      if (_device != null)
      {
        _deviceIsConnected = _device.IsConnected;
      }
      _hsc = hsc;

      InitializeComponent();

      this.Load += new System.EventHandler(this.ToolboxProxyUI_Load);

      this.UpdateUI += new UpdateUIHandler(ToolboxProxyUI_UpdateUI);

      if (_resmgr == null)
      {
        _resmgr = new System.Resources.ResourceManager("Com.HP.EVRARIA.ToolboxProxyUI.Resources.TbpResource", Assembly.GetExecutingAssembly());
      }

      if (null != _device)
      {
        // With title T and device name N, the connected title becomes "T : N : " plus the ready
        // text, and the disconnected title uses the disconnected text in the same place.
        string tempStr = _resmgr.GetString("IDS_TBP_Title") + " : " + _device.FriendlyName;
        _StringConnected = tempStr + " : " + _resmgr.GetString("IDS_TBP_Device_Ready");
        _StringDisconnected = tempStr + " : " + _resmgr.GetString("IDS_TBP_Device_Disconnected");
        _StringGenericError = _resmgr.GetString("IDS_TBP_GenericError");
      }
      else
      {
        _deviceIsConnected = false;
      }

      SetDlgTitle(_deviceIsConnected);
    }
    #endregion

    /// <summary>
    /// When the state really changes it is stored and logged. The showError flag then picks a
    /// dialog by error code.
    /// </summary>
    void ToolboxProxyUI_UpdateUI(bool newConnectionState, bool showError, CErrorData errorData)
    {
      if (_deviceIsConnected != newConnectionState)
      {
        _deviceIsConnected = newConnectionState;
        if (newConnectionState)
        {
          Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("Device is now Connected", 1);
        }
        else
        {
          Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("Device is now Disconnected", 1);
        }
      }

      if (showError)
      {
        // The parent's splash is marked done before any dialog is shown.
        if (null != _parent)
        {
          _parent.DoneWithSplash = true;
        }

        // Code 904 shows the localized disconnect message, with the device's name as the caption.
        if (errorData.errCode == 904)
        {
          string tmpStr = _resmgr.GetString("IDS_TBP_DisconnectMessage");
          if (RightToLeftLayout)
          {
            MessageBox.Show(tmpStr, _device.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
              MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
          }
          else
          {
            MessageBox.Show(tmpStr, _device.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
          Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine(tmpStr, 1);
        }
        else if (errorData.errCode == 401)
        {
          // Code 401 asks for credentials. On OK the presenter receives
          // "Authorization=user:password". If the dialog is cancelled, nothing further happens.
          AuthenticationUI authentication = new AuthenticationUI();
          DialogResult AuthenticateUser = authentication.ShowDialog();
          if (AuthenticateUser == DialogResult.OK)
          {
            string authnUsername = authentication.AuthUserName;
            string authnPassword = authentication.AuthPassword;
            authentication.Close();
            string authnString = AUTHORIZATION + authnUsername + ":" + authnPassword;
            if (_presenter != null)
            {
              _presenter.SetUserData(authnString);
            }
          }
          authentication.Dispose();
        }
        else//show error if the code is not connected or could not be response
        {
          // Any other code shows the generic error text, and the error's URI is written to the
          // debug log.
          if (RightToLeftLayout)
          {
            MessageBox.Show(_StringGenericError, _device.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
              MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
          }
          else
          {
            MessageBox.Show(_StringGenericError, _device.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }

          Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine(_StringGenericError + "\n" + errorData.errUri, 1);
        }
      }
    }

    /// <summary>
    /// Sets both the formatting culture and the UI culture of the current thread from a culture
    /// name. The CultureInfo constructor throws on a name it does not know.
    /// </summary>
    private void testSetCulture(string specifiedCulture)
    {
      Thread.CurrentThread.CurrentCulture = new CultureInfo(specifiedCulture);
      Thread.CurrentThread.CurrentUICulture = new CultureInfo(specifiedCulture);
    }

    #region web init

    public delegate void UpdateUIHandler(bool newConnectionState, bool showError, CErrorData errorCode);

    /// <summary>
    /// Static, so one timer is shared by every instance. TimerEventProcessor stops it first, which
    /// makes each start fire only once.
    /// </summary>
    static System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();

    /// <summary>
    /// Unsubscribes itself, so it runs once. Without a device it shows the disconnect message and
    /// exits. If the presenter is showing its web proxy, nothing more is done here. If the device
    /// is disconnected and no old pages are available, it quits. If the device is disconnected but
    /// old pages exist, only the title is set. If the device is connected, it loads the start page.
    /// </summary>
    private void ToolboxProxyUI_Load(object sender, EventArgs e)
    {
      if (null != _device)
      {
        this.Load -= new System.EventHandler(this.ToolboxProxyUI_Load);

        _presenter = new ToolboxProxy.ToolboxProxyPresenter(this, _device, _hsc);
        _interface = _presenter;

        if (!_presenter.DisplayingWebProxy)
        {
          bool quitNow = false;

          if (!_deviceIsConnected && !_presenter.DisplayingOldPages)
          {
            quitNow = true;
          }

          if (quitNow)
          {
            if (null != _parent)
            {
              _parent.DoneWithSplash = true;
            }

            if( ! _deviceIsConnected )
            {
              string tmpStr = _resmgr.GetString("IDS_TBP_DisconnectMessage");
              if (RightToLeftLayout)
              {
                MessageBox.Show(tmpStr, _device.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                  MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
              }
              else
              {
                MessageBox.Show(tmpStr, _device.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              }
            }

            this.FindForm().Close();
            Application.Exit();
          }
          else
          {
            if (_deviceIsConnected)
            {
              Text = _StringConnected;
              // An empty URL and empty post data ask the presenter for its start page. _clickedUrl
              // is then taken from the presenter's current URL page.
              string newFileName = _interface.GetWebPageFromUrl("", "", false);
              if (_presenter != null)
              {
                _clickedUrl = _presenter._currentURLpage;
              }
              if (newFileName.Length > 0)
              {
                _file = newFileName;
              }
              else
              {
                // If no page came back, the presenter's master file is shown when it exists on
                // disk. Otherwise the application exits.
                if (File.Exists(_presenter._masterFile))
                {
                  _file = _presenter._masterFile;
                }
                else
                {
                  this.FindForm().Close();
                  Application.Exit();
                }
              }
            }
            else
            {
              Text = _StringDisconnected;
            }
          }
        }
      }
      else
      {
        if (null != _parent)
        {
          _parent.DoneWithSplash = true;
        }

        this.Load -= new System.EventHandler(this.ToolboxProxyUI_Load);

        if (!_deviceIsConnected)
        {
          string deviceName = _resmgr.GetString("IDS_TBP_DisconnectMessage");
          string tbpTitle = _resmgr.GetString("IDS_TBP_Title");
          if (RightToLeftLayout)
          {
            MessageBox.Show(deviceName, tbpTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
              MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
          }
          else
          {
            MessageBox.Show(deviceName, tbpTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
        }

        this.FindForm().Close();
        Application.Exit();
      }
    }

    #endregion


    #region Event Handling

    /// <summary>
    /// Removing the handler before adding it keeps BeforeNavigate2 from being subscribed twice.
    /// </summary>
    private void addHandler()
    {
      if (!_handlerAdded)
      {
        axWebBrowser1.BeforeNavigate2 -= new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(axWebBrowser1_BeforeNavigate2);
        axWebBrowser1.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(axWebBrowser1_BeforeNavigate2);
        _handlerAdded = true;
      }
    }

    private void removeHandler()
    {
      if (_handlerAdded == true)
      {
        axWebBrowser1.BeforeNavigate2 -= new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(axWebBrowser1_BeforeNavigate2);
        _handlerAdded = false;
      }
    }

    #endregion

    /// <summary>
    /// Only a non-empty path that differs from the current one is navigated. BeforeNavigate2 is
    /// unsubscribed while Navigate is called and subscribed again afterwards.
    /// </summary>
    private void setNewFile(string val)
    {
      Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("ENTERING setNewFile fileName : {0}", 3, val);

      if (_parent != null)
      {
        _parent.DoneWithSplash = true;
      }

      if (val != string.Empty && val != _currentFile)
      {
        // This extension check only writes to the log. The file is still navigated.
        if (val.EndsWith(".exe") || val.EndsWith(".pfx") ||
          val.EndsWith(".cer") || val.EndsWith(".xml") || val.EndsWith(".csv"))
        {
          Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("Not HTML in setNewFile (may not contain all extensions) fileName : {0}", 3, val);
        }

        removeHandler();
        _currentFile = val;
        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("In setNewFile _clickedUrl is {0}, _currentFile is {1}", 3, _clickedUrl, _currentFile);

        axWebBrowser1.BeforeNavigate2 -= new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(axWebBrowser1_BeforeNavigate2);

        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("In setNewFile calling Navigate on _currentFile : {0}", 3, _currentFile);
        axWebBrowser1.Navigate(_currentFile);
        axWebBrowser1.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(axWebBrowser1_BeforeNavigate2);
      }

      Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("EXITTING setNewFile fileName : {0}", 3, _currentFile);
    }

    /// <summary>
    /// For a plain link to a.htm, the URL is recorded in _clickedUrl, the presenter fetches it, and
    /// the returned file is assigned to _file, which navigates the browser. For a form post, the
    /// body is decoded, the shown file is saved in _savedLastFile and _currentFile is emptied, so
    /// the page the presenter returns is navigated even if it has the same path.
    /// </summary>
    private void axWebBrowser1_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
    {
      bool saveClickedUrl = true;
      String currentClickedUrl = e.uRL.ToString();

      Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("ENTERING axWebBrowser1_BeforeNavigate2 _file is [{0}], _clickedUrl is [{1}] and e.uRL is [{2}]", 1, _currentFile, _clickedUrl, currentClickedUrl);

      // URLs with these extensions are not recorded as _clickedUrl.
      if (currentClickedUrl.EndsWith(".exe") || currentClickedUrl.EndsWith(".pfx") ||
          currentClickedUrl.EndsWith(".cer") || currentClickedUrl.EndsWith(".xml"))
      {
        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("Not HTML file in (may not contain all extensions) in axWebBrowser1_BeforeNavigate2", 3);
        saveClickedUrl = false;
      }

      // A navigation to the file already shown, with no post and no refresh marker, is passed to
      // the browser unchanged. If it has one of the extensions above, the file saved before a post
      // is navigated again.
      if (null == e.postData && currentClickedUrl.Equals(_currentFile) && !currentClickedUrl.Contains(REFRESH_REQUEST))
      {
        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("EXITTING axWebBrowser1_BeforeNavigate2 without doing anything", 3);
        if (!saveClickedUrl)
        {
          _file = _savedLastFile;
        }
        return;
      }

      _postDataFromUrl = "";
      if (null != e.postData)
      {
        // The post data arrives as a byte array. A body such as "a=1" followed by NUL padding
        // becomes "a=1".
        _postDataFromUrl = Encoding.UTF8.GetString((byte[])e.postData);

        if (_postDataFromUrl.EndsWith("\0"))
          _postDataFromUrl = _postDataFromUrl.TrimEnd(new char[] { '\0' });

        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("BEFORE emptying _currentFile is {0}", 3, _currentFile);
        _savedLastFile = _currentFile;
        _currentFile = "";
      }
      else if (saveClickedUrl)
      {
        _clickedUrl = currentClickedUrl;
        // A link clicked after a post is the page again, not the file the post was sent from.
        _savedLastFile = String.Empty;
      }

      // Before Load creates the presenter, this is null, and the browser navigates to the URL
      // directly.
      if (null != _interface)
      {
        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("In axWebBrowser1_BeforeNavigate2 (BEFORE GetWebPageFromUrl) _clickedUrl is [{0}] and currentClickedUrl is [{1}], _currentFile is [{2}]", 
          1, _clickedUrl, currentClickedUrl, _currentFile);
        _file = _interface.GetWebPageFromUrl(currentClickedUrl, _postDataFromUrl, false);
        Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("In axWebBrowser1_BeforeNavigate2 (AFTER GetWebPageFromUrl) _clickedUrl is [{0}] and currentClickedUrl is [{1}], _currentFile is [{2}]",
          1, _clickedUrl, currentClickedUrl, _currentFile);
      }

      // The title is rewritten only when it differs from the text for the current connection
      // state.
      if (_deviceIsConnected)
      {
        if (Text != _StringConnected)
        {
          SetDlgTitle(_deviceIsConnected);
        }
      }
      else
      {
        if (Text != _StringDisconnected)
        {
          SetDlgTitle(_deviceIsConnected);
        }
      }
      Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("EXITTING axWebBrowser1_BeforeNavigate2 _file is [{0}], _clickedUrl is [{1}] and currentClickedUrl is [{2}]", 
        1, _currentFile, _clickedUrl, currentClickedUrl);
    }

    #region TBP Stuff

    /// <summary>
    /// Stops the timer, so each start triggers one run. While the device is connected, it
    /// re-initializes the object manager and, on success, loads the presenter's start page. When
    /// the device is disconnected, it closes the form and exits.
    /// </summary>
    private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
    {
      myTimer.Stop();
      if (_deviceIsConnected)
      {
        if (_interface.InitializeObjectManager(_device, _hsc))
        {
          string newFileName = _interface.GetWebPageFromUrl("", "", false);
          if (_presenter != null)
          {
            _clickedUrl = _presenter._currentURLpage;
          }
          _file = newFileName;
        }
      }
      else
      {
        this.FindForm().Close();
        Application.Exit();
      }
    }
    
  }
  #endregion

}
