/*
 * Extension helpers over the program's user and file lists. Every name lookup ignores case and
 * returns the first match. Add keeps one read-only entry per name. Items turns a list into display
 * strings and returns null, not an empty array, when the list is null or empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VisualGitSafe
{
    public static class Extensions
    {
        /// <summary>
        /// Returns the first user whose name matches ignoring case, or null when none does.
        /// </summary>
        public static User Find(this List<User> that, string userName)
        {
            foreach (User user in that)
            {
                if (string.Compare(user.UserName, userName, true) == 0)
                {
                    return user;
                }
            }
            return null;
        }
        public static void SetIsReadOnlyFlag(this List<ReadOnlyFile> that, bool isReadOnly)
        {
            foreach (ReadOnlyFile file in that)
            {
                file.IsReadOnly = isReadOnly;
            }
        }
        /// <summary>
        /// List&lt;T&gt; has no two-argument Add, so list.Add(name, root) binds here, while the
        /// inner that.Add(readOnlyFile) is the list's own Add. A name already present (ignoring
        /// case) only has IsReadOnly set to true and gets no new entry. SetReadOnly with the root
        /// folder is called only for a new entry.
        /// </summary>
        public static void Add(this List<ReadOnlyFile> that, string fileToAdd, string programRootFolder)
        {
            ReadOnlyFile readOnlyFile;

            bool done = false;
            foreach (ReadOnlyFile file in that)
            {
                if (string.Compare(file.FileName, fileToAdd, true) == 0)
                {
                    file.IsReadOnly = true;
                    done = true;
                    break;
                }
            }
            if (!done)
            {
                readOnlyFile = new ReadOnlyFile();
                readOnlyFile.FileName = fileToAdd;
                readOnlyFile.SetReadOnly(programRootFolder, true);
                that.Add(readOnlyFile);
            }
        }

        public static object[] Items(this List<MyFile> that)
        {
            object[] result = null;
            if (that != null && that.Count > 0)
            {
                result = that.Select(item => item.FileName).ToArray();
            }
            return result;
        }
        public static object[] Items(this List<OtherPeoplesFile> that)
        {
            object[] result = null;
            if (that != null && that.Count > 0)
            {
                // Each entry becomes the file name, a space, then its Users text.
                result = that.Select(item => item.FileName + " " + item.Users).ToArray();
            }
            return result;
        }
        /// <summary>
        /// A string argument can't match List&lt;T&gt;.IndexOf(T), so calls with a file name bind
        /// here. Returns -1 for a null or empty list or when no name matches.
        /// </summary>
        public static int IndexOf(this List<OtherPeoplesFile> that, string fileName)
        {
            if (that != null && that.Count > 0)
            {
                for (var i = 0; i < that.Count; i++)
                {
                    if (string.Compare(that[i].FileName, fileName, true) == 0)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        public static int IndexOf(this List<MyFile> that, string fileName)
        {
            if (that != null && that.Count > 0)
            {
                for (var i = 0; i < that.Count; i++)
                {
                    if (string.Compare(that[i].FileName, fileName, true) == 0)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
