/*
 * Tests list methods for the user and file types: a case-insensitive Find by user name, adding
 * read-only files, clearing their flags, building display items, and a case-insensitive IndexOf by
 * file name. For each test, SetUp makes a fresh, randomly named temporary folder holding two small
 * files, so disk checks don't see other runs.
 */
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;

namespace VisualGitSafe.Tests
{
    [TestFixture]
    public class ExtensionsTests
    {
        private string _folder;

        [SetUp]
        public void SetUp()
        {
            _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_folder);
            File.WriteAllText(Path.Combine(_folder, "a.cs"), "a");
            File.WriteAllText(Path.Combine(_folder, "b.cs"), "b");
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Reads the attribute straight from disk, so asserts can tell the file's real state apart
        /// from the ReadOnlyFile flag.
        /// </summary>
        private bool IsReadOnlyOnDisk(string fileName)
        {
            return new FileInfo(Path.Combine(_folder, fileName)).IsReadOnly;
        }

        [Test]
        public void FindIgnoresCaseAndGivesNullForNoMatch()
        {
            User bob = new User();
            bob.UserName = "Bob";
            List<User> users = new List<User> { bob };

            Assert.AreSame(bob, users.Find("BOB"));
            Assert.IsNull(users.Find("alice"));
        }

        [Test]
        public void AddMakesANewFileReadOnlyAndOnlyFlagsAKnownOne()
        {
            List<ReadOnlyFile> files = new List<ReadOnlyFile>();

            files.Add("a.cs", _folder);
            Assert.AreEqual(1, files.Count);
            Assert.IsTrue(files[0].IsReadOnly);
            Assert.IsTrue(IsReadOnlyOnDisk("a.cs"));

            // Both the flag and the disk attribute are cleared so the second Add shows what it
            // touches: for a name already listed, ignoring case, it sets the flag again, leaves
            // the file writable on disk and adds no entry.
            files[0].IsReadOnly = false;
            new FileInfo(Path.Combine(_folder, "a.cs")).IsReadOnly = false;
            files.Add("A.CS", _folder);
            Assert.AreEqual(1, files.Count);
            Assert.IsTrue(files[0].IsReadOnly);
            Assert.IsFalse(IsReadOnlyOnDisk("a.cs"));
        }

        [Test]
        public void SetIsReadOnlyFlagLeavesTheDiskAsItIs()
        {
            List<ReadOnlyFile> files = new List<ReadOnlyFile>();
            files.Add("a.cs", _folder);
            files.Add("b.cs", _folder);

            // Both files are read-only on disk here, so the checks below show that only the
            // in-memory flags change.
            files.SetIsReadOnlyFlag(false);

            Assert.IsFalse(files[0].IsReadOnly);
            Assert.IsFalse(files[1].IsReadOnly);
            Assert.IsTrue(IsReadOnlyOnDisk("a.cs"));
            Assert.IsTrue(IsReadOnlyOnDisk("b.cs"));
        }

        [Test]
        public void ItemsShowsFileNamesAndUsers()
        {
            OtherPeoplesFile other = new OtherPeoplesFile();
            other.FileName = "a.cs";
            other.Users = "bob";
            MyFile mine = new MyFile();
            mine.FileName = "b.cs";

            // An empty list gives null rather than an empty array. An entry for other people's
            // files shows as the file name, a space, then the users.
            Assert.IsNull(new List<MyFile>().Items());
            Assert.AreEqual(new object[] { "a.cs bob" }, new List<OtherPeoplesFile> { other }.Items());
            Assert.AreEqual(new object[] { "b.cs" }, new List<MyFile> { mine }.Items());
        }

        [Test]
        public void IndexOfIgnoresCaseAndGivesMinusOneForNoMatch()
        {
            OtherPeoplesFile other = new OtherPeoplesFile();
            other.FileName = "a.cs";
            MyFile mine = new MyFile();
            mine.FileName = "b.cs";
            // The first entry has a null FileName, so a match at index 1 shows the search passes
            // over it without failing.
            List<OtherPeoplesFile> others = new List<OtherPeoplesFile> { new OtherPeoplesFile(), other };
            List<MyFile> mineList = new List<MyFile> { mine };

            Assert.AreEqual(1, others.IndexOf("A.CS"));
            Assert.AreEqual(-1, others.IndexOf("c.cs"));
            Assert.AreEqual(0, mineList.IndexOf("B.CS"));
            Assert.AreEqual(-1, mineList.IndexOf("c.cs"));
        }
    }
}
