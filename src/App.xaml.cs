/*
 * Registers code-page encodings once, when the application object is built.
 */
using System.Text;
using System.Windows;

namespace _alneVik
{
    public partial class App : Application
    {
        public const string GAME_HALL_EXE_NAME = "GameHall";

        public App()
        {
            // Without this, Encoding.GetEncoding("GB2312") throws on .NET Core.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }
    }
}
