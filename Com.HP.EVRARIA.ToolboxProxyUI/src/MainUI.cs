using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Com.HP.EVRARIA.InstanceFinderLib;

namespace Com.HP.EVRARIA.ToolboxProxyUI
{
  /// <summary>
  /// The toolbox's start: picks the printer named on the command line and shows a splash until
  /// the toolbox window has something to show.
  ///   Com.HP.EVRARIA.ToolboxProxyUI.exe [friendly name] [/driver name] [/port name] [/culture name]
  /// A friendly name is looked up with the driver as fallback; without one, driver and port pick
  /// the printer.
  /// </summary>
  public class MainUI : Form
  {
    private readonly string[] _args;

    public MainUI(string[] args)
    {
      _args = args;
      ResourceManager resmgr = new ResourceManager("Com.HP.EVRARIA.ToolboxProxyUI.Resources.TbpResource", Assembly.GetExecutingAssembly());
      Text = resmgr.GetString("IDS_TBP_Title");
      ClientSize = new Size(320, 80);
      StartPosition = FormStartPosition.CenterScreen;
      Controls.Add(new Label { Text = Text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
      Shown += new EventHandler(MainUI_Shown);
    }

    /// <summary>
    /// Set by the toolbox window once it shows a page or a message: the splash goes.
    /// </summary>
    public bool DoneWithSplash
    {
      set
      {
        if (value)
        {
          Hide();
        }
      }
    }

    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.Run(new MainUI(args));
    }

    private void MainUI_Shown(object sender, EventArgs e)
    {
      string friendlyName = null, driver = null, port = null, culture = null;
      for (int i = 0; i < _args.Length; i++)
      {
        string value = i + 1 < _args.Length ? _args[i + 1] : null;
        switch (_args[i])
        {
          case "/driver": driver = value; i++; break;
          case "/port": port = value; i++; break;
          case "/culture": culture = value; i++; break;
          default: friendlyName = _args[i]; break;
        }
      }

      DeviceList devices = friendlyName != null
        ? new DeviceList(friendlyName, driver != null, driver, null)
        : new DeviceList(driver, port, null);

      ToolboxProxyUI toolbox = new ToolboxProxyUI(this, devices.SelectedDevice, devices.HPLJServiceInstance, culture);
      toolbox.FormClosed += delegate { Close(); };
      toolbox.Show();
    }
  }
}
