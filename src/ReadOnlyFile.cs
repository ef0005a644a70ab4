using System.IO;

namespace VisualGitSafe
{
    /// <summary>
    /// One entry of the list of files made read-only, named relative to the program root folder.
    /// </summary>
    public class ReadOnlyFile
    {
        public string FileName;
        public bool IsReadOnly;

        /// <summary>
        /// Sets or clears the read-only attribute of the file on disk and sets the flag to match.
        /// </summary>
        public void SetReadOnly(string programRootFolder, bool isReadOnly)
        {
            FileInfo file = new FileInfo(Path.Combine(programRootFolder, FileName));
            file.IsReadOnly = isReadOnly;
            IsReadOnly = isReadOnly;
        }
    }
}
