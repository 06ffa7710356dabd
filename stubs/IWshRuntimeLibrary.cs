// Stand-in for the Windows Script Host object model (COM, wshom.ocx) in builds without COM:
// only what src/Pages/Finish.xaml.cs calls. Its shortcut is a plain text file, not a Windows link.
using System;
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public WshSpecialFolders SpecialFolders { get; } = new WshSpecialFolders();

        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    public class WshSpecialFolders
    {
        public object Item(ref object index)
        {
            var folder = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), (string)index, true);
            return Environment.GetFolderPath(folder);
        }
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string _path;

        public WshShortcut(string path)
        {
            _path = path;
        }

        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }

        public void Save()
        {
            File.WriteAllLines(_path, new[] { TargetPath, WorkingDirectory });
        }
    }
}
