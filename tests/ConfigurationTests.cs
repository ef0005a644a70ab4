/*
 * Checks Configuration's text round trip: lines from Serialize fed to Deserialize restore every
 * field. Deserialize also resets the fields its lines don't name to empty, and reads a flag with
 * nothing after the colon as false.
 */
using NUnit.Framework;

namespace VisualGitSafe.Tests
{
    [TestFixture]
    public class ConfigurationTests
    {
        [Test]
        public void SerializeThenDeserializeGivesBackAllFields()
        {
            Configuration saved = new Configuration();
            saved.YourName = "alice";
            saved.ProgramRootFolder = "/src/app";
            saved.SharedFolder = "/net/share";
            saved.MakeEditedFilesReadOnly = true;
            saved.Extensions = ".cs,.txt";

            // A fresh object is loaded, so the asserts can pass only through the serialized lines
            // and not through leftover state.
            Configuration loaded = new Configuration();
            loaded.Deserialize(saved.Serialize());

            Assert.AreEqual("alice", loaded.YourName);
            Assert.AreEqual("/src/app", loaded.ProgramRootFolder);
            Assert.AreEqual("/net/share", loaded.SharedFolder);
            Assert.IsTrue(loaded.MakeEditedFilesReadOnly);
            Assert.AreEqual(".cs,.txt", loaded.Extensions);
        }

        [Test]
        public void DeserializeEmptiesUnnamedFieldsAndReadsAnEmptyFlagAsFalse()
        {
            Configuration configuration = new Configuration();
            configuration.YourName = "alice";
            configuration.ProgramRootFolder = "/src/app";
            configuration.SharedFolder = "/net/share";
            configuration.MakeEditedFilesReadOnly = true;

            // Only the flag line is given, with no value. The three text fields set above must
            // come back empty, which shows Deserialize starts from a reset rather than merging
            // into the old values.
            configuration.Deserialize(new string[] { "Make Edited Files Read Only:" });

            Assert.AreEqual(string.Empty, configuration.YourName);
            Assert.AreEqual(string.Empty, configuration.ProgramRootFolder);
            Assert.AreEqual(string.Empty, configuration.SharedFolder);
            Assert.IsFalse(configuration.MakeEditedFilesReadOnly);
        }
    }
}
