namespace IXVEVO.InstallManager.CSI
{
    /// <summary>
    /// A user interface the installer program loads and starts.
    /// </summary>
    public interface IUserInterface
    {
        string Name { get; }

        /// <summary>
        /// Runs the user interface until it closes; returns its exit code.
        /// </summary>
        int Start();
    }

    /// <summary>
    /// Sets printers up as network (WSD) devices. Nothing calls it through this contract yet.
    /// </summary>
    public interface IInstallWSD
    {
    }
}
