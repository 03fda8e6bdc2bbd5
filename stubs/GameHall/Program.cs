// Stand-in for the game hall, which this project does not hold: sends each line typed on standard input
// to alneVik over the named pipe ToastPipe, one connection a line, in GB2312, and exits when the input ends.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace GameHall
{
    public static class Program
    {
        public static void Main()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                using (var client = new NamedPipeClientStream(".", "ToastPipe", PipeDirection.Out))
                {
                    client.Connect();
                    using (var writer = new StreamWriter(client, Encoding.GetEncoding("GB2312")))
                    {
                        writer.WriteLine(line);
                    }
                }
            }
        }
    }
}
