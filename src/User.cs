namespace VisualGitSafe
{
    /// <summary>
    /// One entry of the user list.
    /// </summary>
    public class User
    {
        public string UserName;
    }
}
