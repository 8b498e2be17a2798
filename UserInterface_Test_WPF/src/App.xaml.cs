namespace UserInterface_Test_WPF
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application
    {
    }
}
