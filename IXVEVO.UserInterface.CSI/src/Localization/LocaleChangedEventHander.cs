/*
 * Handler signature taking a sender and LocaleChangedEventArgs, for locale-change notifications.
 */
namespace IXVEVO.UserInterface.CSI.Localization
{
        public delegate void LocaleChangedEventHander(object sender, LocaleChangedEventArgs e);
}
