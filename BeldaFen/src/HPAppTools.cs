namespace Com.HP.App.HPAppTools
{
    // The toolbox shell's page contracts. The shell is not in the checkout and nothing calls a
    // member of them, so they are declared without members.

    /// <summary>A page that adds items to the shell's tool bar.</summary>
    public interface IToolBarItems
    {
    }

    /// <summary>A page the shell can print.</summary>
    public interface IPrintablePage
    {
    }

    /// <summary>A page the shell can refresh from the device.</summary>
    public interface IRefreshable
    {
    }

    /// <summary>A page with help.</summary>
    public interface INeedsHelp
    {
    }

    /// <summary>A page the shell switches to and from.</summary>
    public interface IPageSwitch
    {
    }

    /// <summary>A page that shows device errors.</summary>
    public interface IDeviceError
    {
    }
}
