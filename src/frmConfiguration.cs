/*
 * Edits a Configuration in a dialog form. The constructor copies the configuration's fields into
 * the text boxes and check box. When the form closes for any reason, FormClosing writes each
 * control's value back through SaveField, which sets IsDirty only for values that changed. The
 * Configuration passed in is the object that receives the edits, so the caller reads it and its
 * IsDirty flag after the form closes. The browse buttons fill their group's text box from a folder
 * dialog, and the Default button restores the built-in extension list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VisualGitSafe
{
    public class frmConfiguration : Form
    {
        private Configuration _configuration;
        private bool _allowClose;
        private AspectRatio _aspectRatio;

        private System.Windows.Forms.GroupBox grpYourName;
        private System.Windows.Forms.TextBox txtYourName;
        private System.Windows.Forms.GroupBox grpProgramRootFolder;
        private System.Windows.Forms.Button btnBrowseRootFolder;
        private System.Windows.Forms.TextBox txtProgramRootFolder;
        private System.Windows.Forms.GroupBox grpSharedFolder;
        private System.Windows.Forms.Button btnBrowseSharedFolder;
        private System.Windows.Forms.TextBox txtSharedFolder;
        private GroupBox grpOptions;
        private CheckBox chkMakeEditedFilesReadOnly;

        private GroupBox grpFileExtensions;
        private Button btnExtensionDefault;
        private TextBox txtFileExtensions;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With no configuration the controls keep their empty designer defaults, and the new
        /// Configuration's string fields start null. Closing then writes "" over each null and
        /// marks the configuration dirty even when nothing was typed.
        /// </summary>
        public frmConfiguration()
        {
            _configuration = new Configuration();
            _allowClose = false;
            InitializeComponent();
            LoadAspectRatio();
        }
        /// <summary>
        /// A null argument is replaced by a new Configuration. The controls are filled only after
        /// InitializeComponent creates them, and before LoadAspectRatio registers them.
        /// </summary>
        public frmConfiguration(Configuration configuration)
        {
            _configuration = configuration;
            if (_configuration == null)
            {
                _configuration = new Configuration();
            }
            _allowClose = false;
            InitializeComponent();
            txtYourName.Text = _configuration.YourName;
            txtProgramRootFolder.Text = _configuration.ProgramRootFolder;
            txtSharedFolder.Text = _configuration.SharedFolder;
            chkMakeEditedFilesReadOnly.Checked = _configuration.MakeEditedFilesReadOnly;
            txtFileExtensions.Text = _configuration.Extensions;
            LoadAspectRatio();
        }
        private void LoadAspectRatio()
        {
            // The numbers are the parts of a change in the form's width and height that each
            // control's left, width, top and height take on: text boxes and group boxes stretch
            // with the width, and the buttons move with it.
            _aspectRatio = new AspectRatio(this);
            _aspectRatio.AddControl(grpProgramRootFolder, 0D, 1D, 0D, 0D);
            _aspectRatio.AddControl(txtProgramRootFolder, 0D, 1D, 0D, 0D);
            _aspectRatio.AddControl(btnBrowseRootFolder, 1D, 0D, 0D, 0D);
            _aspectRatio.AddControl(grpYourName, 0D, 1D, 0D, 0D);
            _aspectRatio.AddControl(txtYourName, 0D, 1D, 0D, 0D);
            _aspectRatio.AddControl(grpSharedFolder, 0D, 1D, 0D, 0D);
            _aspectRatio.AddControl(txtSharedFolder, 0D, 1D, 0D, 0D);
            _aspectRatio.AddControl(btnBrowseSharedFolder, 1D, 0D, 0D, 0D);
            _aspectRatio.AddControl(grpFileExtensions, 0D, 1D, 0D, 0D);
            _aspectRatio.AddControl(txtFileExtensions, 0D, 1D, 0D, 0D);
            _aspectRatio.AddControl(btnExtensionDefault, 1D, 0D, 0D, 0D);
            _aspectRatio.AddControl(grpOptions, 0D, 1D, 0D, 0D);
        }

        private void btnBrowseRootFolder_Click(object sender, EventArgs e)
        {
            Browse(grpProgramRootFolder);
        }

        private void Browse(GroupBox group)
        {
            // Assumes the group holds a text box; if it has none, txtFolder is null and reading its
            // Text throws.
            TextBox txtFolder = GetTextBox(group);
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // The dialog opens at the folder already typed, and only OK writes the chosen path
            // back; cancelling leaves the text as it was.
            dialog.SelectedPath = txtFolder.Text;
            dialog.Description = "Browse " + group.Text;
            DialogResult result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                txtFolder.Text = dialog.SelectedPath;
            }
            dialog.Dispose();
        }
        /// <summary>
        /// Returns the first child whose type name contains "TextBox", which skips the Browse or
        /// Default button in the same group, or null if there is none.
        /// </summary>
        private TextBox GetTextBox(GroupBox group)
        {
            foreach (Control control in group.Controls)
            {
                if (control.GetType().ToString().Contains("TextBox"))
                {
                    return (TextBox)control;
                }
            }
            return null;
        }

        private void btnBrowseSharedFolder_Click(object sender, EventArgs e)
        {
            Browse(grpSharedFolder);
        }

        /// <summary>
        /// Compares before assigning, so IsDirty becomes true only when a value differs. Nothing
        /// here sets it back to false, so a single change keeps it true.
        /// </summary>
        private void SaveField(ref string target, string source)
        {
            if (target != source)
            {
                target = source;
                _configuration.IsDirty = true;
            }
        }
        private void SaveField(ref bool target, bool source)
        {
            if (target != source)
            {
                target = source;
                _configuration.IsDirty = true;
            }
        }
        /// <summary>
        /// Runs on every close and has no discard path, so edits always reach the configuration;
        /// e.Cancel is never set here.
        /// </summary>
        private void frmConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveField(ref _configuration.YourName, txtYourName.Text);
            SaveField(ref _configuration.ProgramRootFolder, txtProgramRootFolder.Text);
            SaveField(ref _configuration.SharedFolder, txtSharedFolder.Text);
            SaveField(ref _configuration.MakeEditedFilesReadOnly, chkMakeEditedFilesReadOnly.Checked);
            SaveField(ref _configuration.Extensions, txtFileExtensions.Text);
        }

        private void btnExtensionDefault_Click(object sender, EventArgs e)
        {
            // Only replaces the text; the list reaches the configuration when the form closes and
            // SaveField compares it.
            txtFileExtensions.Text = Configuration.DefaultExtensions;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: each group box holds its own text box, which GetTextBox depends on. The
        /// closing handler wired at the end is how the values return to the configuration.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfiguration));
            this.grpYourName = new System.Windows.Forms.GroupBox();
            this.txtYourName = new System.Windows.Forms.TextBox();
            this.grpProgramRootFolder = new System.Windows.Forms.GroupBox();
            this.btnBrowseRootFolder = new System.Windows.Forms.Button();
            this.txtProgramRootFolder = new System.Windows.Forms.TextBox();
            this.grpSharedFolder = new System.Windows.Forms.GroupBox();
            this.btnBrowseSharedFolder = new System.Windows.Forms.Button();
            this.txtSharedFolder = new System.Windows.Forms.TextBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.chkMakeEditedFilesReadOnly = new System.Windows.Forms.CheckBox();
            this.grpFileExtensions = new System.Windows.Forms.GroupBox();
            this.txtFileExtensions = new System.Windows.Forms.TextBox();
            this.btnExtensionDefault = new System.Windows.Forms.Button();
            this.grpYourName.SuspendLayout();
            this.grpProgramRootFolder.SuspendLayout();
            this.grpSharedFolder.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.grpFileExtensions.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpYourName
            // 
            this.grpYourName.Controls.Add(this.txtYourName);
            this.grpYourName.ForeColor = System.Drawing.Color.Blue;
            this.grpYourName.Location = new System.Drawing.Point(12, 12);
            this.grpYourName.Name = "grpYourName";
            this.grpYourName.Size = new System.Drawing.Size(660, 65);
            this.grpYourName.TabIndex = 0;
            this.grpYourName.TabStop = false;
            this.grpYourName.Text = "Your Name";
            // 
            // txtYourName
            // 
            this.txtYourName.Location = new System.Drawing.Point(24, 22);
            this.txtYourName.Name = "txtYourName";
            this.txtYourName.Size = new System.Drawing.Size(620, 22);
            this.txtYourName.TabIndex = 0;
            // 
            // grpProgramRootFolder
            // 
            this.grpProgramRootFolder.Controls.Add(this.btnBrowseRootFolder);
            this.grpProgramRootFolder.Controls.Add(this.txtProgramRootFolder);
            this.grpProgramRootFolder.ForeColor = System.Drawing.Color.Blue;
            this.grpProgramRootFolder.Location = new System.Drawing.Point(12, 83);
            this.grpProgramRootFolder.Name = "grpProgramRootFolder";
            this.grpProgramRootFolder.Size = new System.Drawing.Size(660, 65);
            this.grpProgramRootFolder.TabIndex = 1;
            this.grpProgramRootFolder.TabStop = false;
            this.grpProgramRootFolder.Text = "Program Root Folder";
            // 
            // btnBrowseRootFolder
            // 
            this.btnBrowseRootFolder.Location = new System.Drawing.Point(573, 22);
            this.btnBrowseRootFolder.Name = "btnBrowseRootFolder";
            this.btnBrowseRootFolder.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseRootFolder.TabIndex = 1;
            this.btnBrowseRootFolder.Text = "&Browse";
            this.btnBrowseRootFolder.UseVisualStyleBackColor = true;
            this.btnBrowseRootFolder.Click += new System.EventHandler(this.btnBrowseRootFolder_Click);
            // 
            // txtProgramRootFolder
            // 
            this.txtProgramRootFolder.Location = new System.Drawing.Point(24, 22);
            this.txtProgramRootFolder.Name = "txtProgramRootFolder";
            this.txtProgramRootFolder.Size = new System.Drawing.Size(543, 22);
            this.txtProgramRootFolder.TabIndex = 0;
            // 
            // grpSharedFolder
            // 
            this.grpSharedFolder.Controls.Add(this.btnBrowseSharedFolder);
            this.grpSharedFolder.Controls.Add(this.txtSharedFolder);
            this.grpSharedFolder.ForeColor = System.Drawing.Color.Blue;
            this.grpSharedFolder.Location = new System.Drawing.Point(12, 154);
            this.grpSharedFolder.Name = "grpSharedFolder";
            this.grpSharedFolder.Size = new System.Drawing.Size(660, 65);
            this.grpSharedFolder.TabIndex = 2;
            this.grpSharedFolder.TabStop = false;
            this.grpSharedFolder.Text = "Shared Folder";
            // 
            // btnBrowseSharedFolder
            // 
            this.btnBrowseSharedFolder.Location = new System.Drawing.Point(573, 22);
            this.btnBrowseSharedFolder.Name = "btnBrowseSharedFolder";
            this.btnBrowseSharedFolder.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseSharedFolder.TabIndex = 1;
            this.btnBrowseSharedFolder.Text = "&Browse";
            this.btnBrowseSharedFolder.UseVisualStyleBackColor = true;
            this.btnBrowseSharedFolder.Click += new System.EventHandler(this.btnBrowseSharedFolder_Click);
            // 
            // txtSharedFolder
            // 
            this.txtSharedFolder.Location = new System.Drawing.Point(24, 22);
            this.txtSharedFolder.Name = "txtSharedFolder";
            this.txtSharedFolder.Size = new System.Drawing.Size(543, 22);
            this.txtSharedFolder.TabIndex = 0;
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkMakeEditedFilesReadOnly);
            this.grpOptions.ForeColor = System.Drawing.Color.Blue;
            this.grpOptions.Location = new System.Drawing.Point(12, 298);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(660, 55);
            this.grpOptions.TabIndex = 4;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // chkMakeEditedFilesReadOnly
            // 
            this.chkMakeEditedFilesReadOnly.AutoSize = true;
            this.chkMakeEditedFilesReadOnly.Location = new System.Drawing.Point(24, 21);
            this.chkMakeEditedFilesReadOnly.Name = "chkMakeEditedFilesReadOnly";
            this.chkMakeEditedFilesReadOnly.Size = new System.Drawing.Size(310, 21);
            this.chkMakeEditedFilesReadOnly.TabIndex = 0;
            this.chkMakeEditedFilesReadOnly.Text = "Make Other People\'s Edited Files Read Only";
            this.chkMakeEditedFilesReadOnly.UseVisualStyleBackColor = true;
            // 
            // grpFileExtensions
            // 
            this.grpFileExtensions.Controls.Add(this.btnExtensionDefault);
            this.grpFileExtensions.Controls.Add(this.txtFileExtensions);
            this.grpFileExtensions.ForeColor = System.Drawing.Color.Blue;
            this.grpFileExtensions.Location = new System.Drawing.Point(12, 227);
            this.grpFileExtensions.Name = "grpFileExtensions";
            this.grpFileExtensions.Size = new System.Drawing.Size(660, 65);
            this.grpFileExtensions.TabIndex = 3;
            this.grpFileExtensions.TabStop = false;
            this.grpFileExtensions.Text = "File Extensions";
            // 
            // txtFileExtensions
            // 
            this.txtFileExtensions.Location = new System.Drawing.Point(24, 22);
            this.txtFileExtensions.Name = "txtFileExtensions";
            this.txtFileExtensions.Size = new System.Drawing.Size(543, 22);
            this.txtFileExtensions.TabIndex = 0;
            // 
            // btnExtensionDefault
            // 
            this.btnExtensionDefault.Location = new System.Drawing.Point(573, 21);
            this.btnExtensionDefault.Name = "btnExtensionDefault";
            this.btnExtensionDefault.Size = new System.Drawing.Size(75, 23);
            this.btnExtensionDefault.TabIndex = 2;
            this.btnExtensionDefault.Text = "&Default";
            this.btnExtensionDefault.UseVisualStyleBackColor = true;
            this.btnExtensionDefault.Click += new System.EventHandler(this.btnExtensionDefault_Click);
            // 
            // frmConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 379);
            this.Controls.Add(this.grpFileExtensions);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.grpSharedFolder);
            this.Controls.Add(this.grpProgramRootFolder);
            this.Controls.Add(this.grpYourName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConfiguration";
            this.Text = "Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConfiguration_FormClosing);
            this.grpYourName.ResumeLayout(false);
            this.grpYourName.PerformLayout();
            this.grpProgramRootFolder.ResumeLayout(false);
            this.grpProgramRootFolder.PerformLayout();
            this.grpSharedFolder.ResumeLayout(false);
            this.grpSharedFolder.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.grpFileExtensions.ResumeLayout(false);
            this.grpFileExtensions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
