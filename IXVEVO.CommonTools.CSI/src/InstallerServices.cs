using System.Diagnostics;

namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// The installer's command-line options.
    /// </summary>
    public interface IInstallerParams
    {
        /// <summary>
        /// The option's value; empty when the option was not given.
        /// </summary>
        string GetOption(string name);
    }

    /// <summary>
    /// Starts a program, a document or a URL for the installer.
    /// </summary>
    public interface IProcessStart
    {
        /// <summary>
        /// The start information Setup prepared; callers adjust it before Start.
        /// </summary>
        ProcessStartInfo PSI { get; }

        void Setup(string fileNameOrUrl, string arguments);

        void Setup(string commandPath, string command, string commandOptions);

        void Start();
    }

    /// <summary>
    /// Null tests usable on any object.
    /// </summary>
    public static class ObjectExtensions
    {
        public static bool IsNull(this object o)
        {
            return o == null;
        }

        public static bool IsNotNull(this object o)
        {
            return o != null;
        }
    }

    /// <summary>
    /// Marks a view-model method the view invokes as a command.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class CommandAttribute : System.Attribute
    {
    }
}
