// Stand-in for the updater program SdKp.ClientUpd.exe, which is not part of these sources.
// FormEx.Updater starts it with four quoted arguments: the update.xml URL, the folder URL of the
// new version, the old version and the client's path. It only writes what it was handed to its
// console and to ClientUpd.log beside itself, then exits.
using System;
using System.IO;

namespace SdKp.ClientUpd
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + string.Join(" | ", args);
            Console.WriteLine(text);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientUpd.log"), text + Environment.NewLine);
        }
    }
}
