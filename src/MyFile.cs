namespace VisualGitSafe
{
    /// <summary>
    /// One entry of the list of this user's own files.
    /// </summary>
    public class MyFile
    {
        public string FileName;
    }
}
