namespace VisualGitSafe
{
    /// <summary>
    /// One entry of the list of files other people edit; Users is shown after the file name.
    /// </summary>
    public class OtherPeoplesFile
    {
        public string FileName;
        public string Users;
    }
}
