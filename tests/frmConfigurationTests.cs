/*
 * Tests the settings dialog on a shown form built from a Configuration loaded from five lines. It
 * checks that the controls show the values, and that closing copies edits back and marks the
 * configuration dirty only when something changed. It also checks that the default button fills
 * the extensions box, and that widening the form stretches the shared-folder box and group while
 * moving its browse button.
 */
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

namespace VisualGitSafe.Tests
{
    [TestFixture]
    public class frmConfigurationTests
    {
        private Configuration _configuration;
        private frmConfiguration _form;

        [SetUp]
        public void SetUp()
        {
            _configuration = new Configuration();
            // The flag line ends in "1 " with a trailing space, and the checkbox test still
            // expects it to read as true.
            _configuration.Deserialize(new string[] { "Your Name:alice", "Program Root Folder:/src/app", "Shared Folder:/net/share", "Make Edited Files Read Only:1 ", "Extensions:.cs" });
            _form = new frmConfiguration(_configuration);
            _form.Show();
        }

        [TearDown]
        public void TearDown()
        {
            _form.Dispose();
        }

        /// <summary>
        /// Searches all nested controls by name and takes the first match. It throws if no control
        /// has that name, and the cast throws if the control is of another type.
        /// </summary>
        private T Find<T>(string name) where T : Control
        {
            return (T)_form.Controls.Find(name, true)[0];
        }

        [Test]
        public void ShowsTheConfigurationValues()
        {
            Assert.AreEqual("alice", Find<TextBox>("txtYourName").Text);
            Assert.AreEqual("/src/app", Find<TextBox>("txtProgramRootFolder").Text);
            Assert.AreEqual("/net/share", Find<TextBox>("txtSharedFolder").Text);
            Assert.IsTrue(Find<CheckBox>("chkMakeEditedFilesReadOnly").Checked);
            Assert.AreEqual(".cs", Find<TextBox>("txtFileExtensions").Text);
        }

        [Test]
        public void CloseCopiesAnEditIntoTheCallersConfiguration()
        {
            Find<TextBox>("txtYourName").Text = "bob";
            _form.Close();

            Assert.AreEqual("bob", _configuration.YourName);
            Assert.IsTrue(_configuration.IsDirty);
        }

        [Test]
        public void CloseWithoutEditsLeavesTheConfigurationClean()
        {
            _form.Close();

            Assert.AreEqual("alice", _configuration.YourName);
            Assert.IsFalse(_configuration.IsDirty);
        }

        [Test]
        public void DefaultButtonFillsInTheDefaultExtensions()
        {
            Find<Button>("btnExtensionDefault").PerformClick();

            Assert.AreEqual(Configuration.DefaultExtensions, Find<TextBox>("txtFileExtensions").Text);
        }

        [Test]
        public void WideningTheFormStretchesBoxesAndMovesButtons()
        {
            TextBox box = Find<TextBox>("txtSharedFolder");
            GroupBox group = Find<GroupBox>("grpSharedFolder");
            Button button = Find<Button>("btnBrowseSharedFolder");
            Rectangle boxBefore = box.Bounds;
            Rectangle groupBefore = group.Bounds;
            Rectangle buttonBefore = button.Bounds;

            _form.ClientSize = new Size(_form.ClientSize.Width + 100, _form.ClientSize.Height);
            // Processes pending window messages before the bounds are read.
            Application.DoEvents();

            // With a width change of 100 and the height unchanged, the box and group must take a
            // width factor of 1 and the button a left factor of 1. None of them may move
            // vertically.
            Assert.AreEqual(boxBefore.Width + 100, box.Width);
            Assert.AreEqual(groupBefore.Width + 100, group.Width);
            Assert.AreEqual(buttonBefore.Left + 100, button.Left);
            Assert.AreEqual(boxBefore.Top, box.Top);
            Assert.AreEqual(groupBefore.Top, group.Top);
            Assert.AreEqual(buttonBefore.Top, button.Top);
        }
    }
}
