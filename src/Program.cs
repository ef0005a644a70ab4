using System;
using System.IO;
using System.Windows.Forms;

namespace VisualGitSafe
{
    static class Program
    {
        /// <summary>
        /// Shows the settings dialog for the file named by the first argument, or VisualGitSafe.cfg
        /// in the current folder, and writes the file back when the dialog changed anything.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : "VisualGitSafe.cfg";
            Configuration configuration = new Configuration();
            if (File.Exists(path))
            {
                configuration.Deserialize(File.ReadAllLines(path));
            }
            Application.Run(new frmConfiguration(configuration));
            if (configuration.IsDirty)
            {
                File.WriteAllLines(path, configuration.Serialize());
            }
        }
    }
}
