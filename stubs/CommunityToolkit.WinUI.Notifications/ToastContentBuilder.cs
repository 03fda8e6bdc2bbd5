// Stand-in for CommunityToolkit.WinUI.Notifications, which is not served here: hands on to the same toolkit's earlier package.
namespace CommunityToolkit.WinUI.Notifications
{
    public class ToastContentBuilder : Microsoft.Toolkit.Uwp.Notifications.ToastContentBuilder
    {
    }
}
