/*
 * Holds the program's settings and turns them into five "Label:value" text lines and back.
 * Serialize writes one line per setting. Deserialize resets the fields, then scans the lines and
 * matches each one by its label prefix through FindMatchingLine. IsDirty is not written out; the
 * configuration form sets it when a value changes.
 */
using System;

namespace VisualGitSafe
{
    public class Configuration
    {
        public string YourName;
        public string ProgramRootFolder;
        public string SharedFolder;
        public bool MakeEditedFilesReadOnly;
        public string Extensions;
        public bool IsDirty;

        public static string DefaultExtensions
        {
            get { return ".cs,.csproj,.sln,.php,.htm,.html,.js,.png,.jpg,.jpeg,.gif,.bmp,.css,.ts,.asp,.aspx,.c,.cpp,.h,.def,.dlg,.resx,.vb,.asmx,.bat,.sh,.ico,.ini,.java,.src,.zip"; }
        }
        public string[] Serialize()
        {
            // The flag is written as "1" or "0" plus a trailing space, e.g. "Make Edited Files
            // Read Only:1 ".
            return new string[] { "Your Name:" + YourName, "Program Root Folder:" + ProgramRootFolder, "Shared Folder:" + SharedFolder, "Make Edited Files Read Only:" + (MakeEditedFilesReadOnly ? "1" : "0") + " ", "Extensions:" + Extensions };
        }
        /// <summary>
        /// Copies the text after the prefix into output only when the line starts with it, so a
        /// line that doesn't match leaves output untouched; the match is case-sensitive.
        /// </summary>
        static bool FindMatchingLine(string line, ref string output, string startsWith)
        {
            bool result = line.StartsWith(startsWith);
            if (result)
            {
                output = line.Substring(startsWith.Length);
            }
            return result;
        }

        public void Deserialize(string[] data)
        {
            YourName = string.Empty;
            ProgramRootFolder = string.Empty;
            SharedFolder = string.Empty;
            MakeEditedFilesReadOnly = false;
            // Extensions is not reset above, so it keeps its earlier value when no Extensions line
            // is present. Unknown lines are ignored, and a repeated label overwrites the earlier
            // value.
            if (data != null && data.Length > 0)
            {
                foreach (string line in data)
                {
                    if (FindMatchingLine(line, ref YourName, "Your Name:"))
                    {
                        continue;
                    }
                    if (FindMatchingLine(line, ref ProgramRootFolder, "Program Root Folder:"))
                    {
                        continue;
                    }
                    if (FindMatchingLine(line, ref SharedFolder, "Shared Folder:"))
                    {
                        continue;
                    }
                    if (line.StartsWith("Make Edited Files Read Only:"))
                    {
                        // 28 is the length of the label, so index 28 holds the flag digit: "Make
                        // Edited Files Read Only:1 " gives true, while a line that is exactly the
                        // label gives false.
                        MakeEditedFilesReadOnly = line.Length > 28 ? line.Substring(28, 1) == "1" : false;
                        continue;
                    }
                    if (FindMatchingLine(line, ref Extensions, "Extensions:"))
                    {
                        continue;
                    }
                }
            }
        }
    }
}
