// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which exists only on
// Windows: the members commonFunction.createShortCut calls. A shortcut is saved as a desktop
// entry text file (target, icon, working folder) under the name given to CreateShortcut.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string IconLocation { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(Path.GetFullPath(pathLink));
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string pathLink;
            public string TargetPath { get; set; }
            public string IconLocation { get; set; }
            public string WorkingDirectory { get; set; }

            public Shortcut(string pathLink)
            {
                this.pathLink = pathLink;
            }

            public void Save()
            {
                File.WriteAllLines(pathLink, new string[] { "[Desktop Entry]", "Type=Application",
                    "Name=" + Path.GetFileNameWithoutExtension(TargetPath), "Exec=mono \"" + TargetPath + "\"",
                    "Icon=" + IconLocation, "Path=" + WorkingDirectory });
            }
        }
    }
}
