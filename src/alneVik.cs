/*
 * A hidden window runs two background loops. One checks once a second for the game hall process
 * and shuts the application down when none is found. The other serves a named pipe and turns each
 * incoming line into a Windows toast, pulling its "title" and "message" fields out by regex.
 */
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using CommunityToolkit.WinUI.Notifications;

namespace _alneVik
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            Hide();

            CheckIsGameHallRunning();

            StartPipeServer();
        }

        public void CheckIsGameHallRunning()
        {
            bool isGameHallRunning = true;
            
            Task.Run(() =>
            {
                Thread.Sleep(1000);
                while (isGameHallRunning)
                {
                    if (Process.GetProcessesByName(App.GAME_HALL_EXE_NAME).Length == 0)
                    {
                        // Clearing the flag ends the loop once shutdown is requested, and Shutdown
                        // is sent to the UI thread through the dispatcher.
                        isGameHallRunning = false;

                        Dispatcher.Invoke(() =>
                        {
                            Application.Current.Shutdown();
                        });
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
            });
        }

        public void StartPipeServer()
        {
            Task.Run(async () =>
            {
                while (true) 
                {
                    // Each pass creates a fresh server instance, so clients are served one at a
                    // time and the pipe is disposed after each message.
                    using (var server = new NamedPipeServerStream("ToastPipe", PipeDirection.In))
                    {
                        server.WaitForConnection();

                        using (var reader = new StreamReader(server, Encoding.GetEncoding("GB2312")))
                        {
                            var json = reader.ReadLine();
                            // Empty lines and closed streams are skipped, and continue still
                            // disposes the server before the next wait.
                            if (string.IsNullOrEmpty(json)) continue;

                            string title = GetJsonValue(json, "title");
                            string message = GetJsonValue(json, "message");

                            ShowToast(title, message);
                        }
                    }
                }
            });
        }

        public void ShowToast(string title, string message)
        {
            new ToastContentBuilder()
                .AddText(title)
                .AddText(message)
                .AddArgument("action", "openFromToast")
                .Show();
        }

        private string GetJsonValue(string json, string key)
        {
            // Matches "key": "value" with optional whitespace, so {"title":"Hi"} with key title
            // gives Hi, and a missing key gives an empty string.
            var match = Regex.Match(json, $"\"{key}\"\\s*:\\s*\"([^\"]*)\"");
            return match.Success ? match.Groups[1].Value : "";
        }
    }
}
