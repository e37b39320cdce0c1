/*
 * Shows a fixed-size dialog for company and inspector details. The constructor copies each value
 * from RegistrySettings into a text box or picture box, and OK writes those same values back
 * before closing. Cancel closes the dialog without saving. Each logo can be loaded from an image
 * file, cleared, or pasted from the clipboard as an enhanced metafile through direct Win32 calls.
 * replaceLogo disposes the image it replaces for the file and clear paths.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace TelveDex
{
	/// <summary>
	/// Controls are built in InitializeComponent and split across two tab pages, Company and
	/// Inspector; the OK and Cancel buttons sit on the form itself, below the tab control.
	/// </summary>
	public class OptionsForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Win32 clipboard format identifiers for IsClipboardFormatAvailable and GetClipboardData;
        /// both paste handlers ask for CF_ENHMETAFILE.
        /// </summary>
        public const uint CF_METAFILEPICT = 3;
        public const uint CF_ENHMETAFILE = 14;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label CompanyNameLabel;
		private System.Windows.Forms.TextBox CompanyName;
		private System.Windows.Forms.Label CompanyLogoLabel;
		private System.Windows.Forms.PictureBox CompanyLogo;
		private System.Windows.Forms.Button ChooseLogoButton;
		private System.Windows.Forms.Button Button_Cancel;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Label CompanyAddressLabel;
		private System.Windows.Forms.TextBox CompanyAddress;
		private System.Windows.Forms.Label CompanyPhoneNumbersLabel;
		private System.Windows.Forms.TextBox CompanyPhoneNumbers;
		private System.Windows.Forms.Label CompanyWebsiteLabel;
		private System.Windows.Forms.TextBox CompanyWebsite;
		private System.Windows.Forms.Label CompanyEmailAddressLabel;
		private System.Windows.Forms.TextBox CompanyEmailAddress;
		private System.Windows.Forms.Label InspectorNameLabel;
		private System.Windows.Forms.TextBox InspectorName;
		private System.Windows.Forms.Label InspectorCredentialsLogoLabel;
		private System.Windows.Forms.TabControl TabControl1;
		private System.Windows.Forms.TabPage CompanyTab;
		private System.Windows.Forms.TabPage InspectorTab;
		private System.Windows.Forms.Label CompanyEINLabel;
		private System.Windows.Forms.TextBox CompanyEIN;
		private System.Windows.Forms.Button ClearLogoButton;
		private System.Windows.Forms.Button PasteLogoButton;
		private System.Windows.Forms.Button PasteCredLogoButton;
		private System.Windows.Forms.Button ClearCredLogoButton;
		private System.Windows.Forms.Button ChooseCredLogoButton;
		private System.Windows.Forms.PictureBox InspectorCredentialsLogo;
		private System.Windows.Forms.TextBox InspectorCredentials;
		private System.Windows.Forms.Label InspectorCredentialsLabel;

        //	(PInvoke) Open the Clipboard
        [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);
        //	(PInvoke) Close the Clipboard
        [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
        public static extern bool CloseClipboard();
        //	(PInvoke) Get clipboard data
        [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
        public static extern IntPtr GetClipboardData(uint format);
        //	(PInvoke) Check clipboard format availability
        [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
        public static extern bool IsClipboardFormatAvailable(uint format);
        //	(PInvoke) Copy an enhanced metafile into memory (a null file name)
        [DllImport("gdi32.dll")]
        public static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, string lpszFile);

		public OptionsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent so the controls exist. It is called once for the form
            // and again for each tab page, because each page holds its own child controls rather
            // than the form holding them.
            ControlXYSorter.setTabOrderControls(this);
            foreach (TabPage tp in this.TabControl1.TabPages)
                ControlXYSorter.setTabOrderControls(tp);
            // These ten loads pair one to one with the ten stores in OKButton_Click, so a new
            // setting needs a line in both places.
            CompanyName.Text = RegistrySettings.CompanyName;
            CompanyAddress.Text = RegistrySettings.CompanyAddress;
            CompanyPhoneNumbers.Text = RegistrySettings.CompanyPhoneNumbers;
            CompanyWebsite.Text = RegistrySettings.CompanyWebsite;
            CompanyEmailAddress.Text = RegistrySettings.CompanyEmailAddress;
            CompanyEIN.Text = RegistrySettings.CompanyEIN;
            CompanyLogo.Image = RegistrySettings.CompanyLogo;
            InspectorName.Text = RegistrySettings.InspectorName;
            InspectorCredentials.Text = RegistrySettings.InspectorCredentials;
            InspectorCredentialsLogo.Image = RegistrySettings.InspectorCredentialsLogo;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it can still be null here; the
			// check avoids calling Dispose on null.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CompanyNameLabel = new System.Windows.Forms.Label();
			this.CompanyName = new System.Windows.Forms.TextBox();
			this.CompanyLogoLabel = new System.Windows.Forms.Label();
			this.CompanyLogo = new System.Windows.Forms.PictureBox();
			this.ChooseLogoButton = new System.Windows.Forms.Button();
			this.Button_Cancel = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.CompanyAddressLabel = new System.Windows.Forms.Label();
			this.CompanyAddress = new System.Windows.Forms.TextBox();
			this.CompanyPhoneNumbersLabel = new System.Windows.Forms.Label();
			this.CompanyPhoneNumbers = new System.Windows.Forms.TextBox();
			this.CompanyWebsiteLabel = new System.Windows.Forms.Label();
			this.CompanyWebsite = new System.Windows.Forms.TextBox();
			this.CompanyEmailAddressLabel = new System.Windows.Forms.Label();
			this.CompanyEmailAddress = new System.Windows.Forms.TextBox();
			this.InspectorNameLabel = new System.Windows.Forms.Label();
			this.InspectorName = new System.Windows.Forms.TextBox();
			this.InspectorCredentialsLogoLabel = new System.Windows.Forms.Label();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.CompanyTab = new System.Windows.Forms.TabPage();
			this.PasteLogoButton = new System.Windows.Forms.Button();
			this.ClearLogoButton = new System.Windows.Forms.Button();
			this.CompanyEINLabel = new System.Windows.Forms.Label();
			this.CompanyEIN = new System.Windows.Forms.TextBox();
			this.InspectorTab = new System.Windows.Forms.TabPage();
			this.InspectorCredentialsLabel = new System.Windows.Forms.Label();
			this.PasteCredLogoButton = new System.Windows.Forms.Button();
			this.ClearCredLogoButton = new System.Windows.Forms.Button();
			this.ChooseCredLogoButton = new System.Windows.Forms.Button();
			this.InspectorCredentialsLogo = new System.Windows.Forms.PictureBox();
			this.InspectorCredentials = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.CompanyLogo)).BeginInit();
			this.TabControl1.SuspendLayout();
			this.CompanyTab.SuspendLayout();
			this.InspectorTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.InspectorCredentialsLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// CompanyNameLabel
			// 
			this.CompanyNameLabel.AutoSize = true;
			this.CompanyNameLabel.Location = new System.Drawing.Point(8, 16);
			this.CompanyNameLabel.Name = "CompanyNameLabel";
			this.CompanyNameLabel.Size = new System.Drawing.Size(85, 13);
			this.CompanyNameLabel.TabIndex = 0;
			this.CompanyNameLabel.Text = "Company Name:";
			// 
			// CompanyName
			// 
			this.CompanyName.Location = new System.Drawing.Point(112, 16);
			this.CompanyName.Name = "CompanyName";
			this.CompanyName.Size = new System.Drawing.Size(296, 20);
			this.CompanyName.TabIndex = 1;
			// 
			// CompanyLogoLabel
			// 
			this.CompanyLogoLabel.AutoSize = true;
			this.CompanyLogoLabel.Location = new System.Drawing.Point(8, 40);
			this.CompanyLogoLabel.Name = "CompanyLogoLabel";
			this.CompanyLogoLabel.Size = new System.Drawing.Size(81, 13);
			this.CompanyLogoLabel.TabIndex = 5;
			this.CompanyLogoLabel.Text = "Company Logo:";
			// 
			// CompanyLogo
			// 
			this.CompanyLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.CompanyLogo.Location = new System.Drawing.Point(112, 40);
			this.CompanyLogo.Name = "CompanyLogo";
			this.CompanyLogo.Size = new System.Drawing.Size(208, 112);
			this.CompanyLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.CompanyLogo.TabIndex = 6;
			this.CompanyLogo.TabStop = false;
			// 
			// ChooseLogoButton
			// 
			this.ChooseLogoButton.Location = new System.Drawing.Point(328, 40);
			this.ChooseLogoButton.Name = "ChooseLogoButton";
			this.ChooseLogoButton.Size = new System.Drawing.Size(75, 23);
			this.ChooseLogoButton.TabIndex = 2;
			this.ChooseLogoButton.Text = "Choose...";
			this.ChooseLogoButton.UseVisualStyleBackColor = true;
			this.ChooseLogoButton.Click += new System.EventHandler(this.ChooseLogoButton_Click);
			// 
			// Button_Cancel
			// 
			this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Button_Cancel.Location = new System.Drawing.Point(368, 400);
			this.Button_Cancel.Name = "Button_Cancel";
			this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.Button_Cancel.TabIndex = 3;
			this.Button_Cancel.Text = "Cancel";
			this.Button_Cancel.UseVisualStyleBackColor = true;
			this.Button_Cancel.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(288, 400);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CompanyAddressLabel
			// 
			this.CompanyAddressLabel.AutoSize = true;
			this.CompanyAddressLabel.Location = new System.Drawing.Point(8, 160);
			this.CompanyAddressLabel.Name = "CompanyAddressLabel";
			this.CompanyAddressLabel.Size = new System.Drawing.Size(48, 13);
			this.CompanyAddressLabel.TabIndex = 10;
			this.CompanyAddressLabel.Text = "Address:";
			// 
			// CompanyAddress
			// 
			this.CompanyAddress.Location = new System.Drawing.Point(112, 160);
			this.CompanyAddress.Multiline = true;
			this.CompanyAddress.Name = "CompanyAddress";
			this.CompanyAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.CompanyAddress.Size = new System.Drawing.Size(296, 48);
			this.CompanyAddress.TabIndex = 3;
			// 
			// CompanyPhoneNumbersLabel
			// 
			this.CompanyPhoneNumbersLabel.AutoSize = true;
			this.CompanyPhoneNumbersLabel.Location = new System.Drawing.Point(8, 216);
			this.CompanyPhoneNumbersLabel.Name = "CompanyPhoneNumbersLabel";
			this.CompanyPhoneNumbersLabel.Size = new System.Drawing.Size(92, 13);
			this.CompanyPhoneNumbersLabel.TabIndex = 12;
			this.CompanyPhoneNumbersLabel.Text = "Phone Number(s):";
			// 
			// CompanyPhoneNumbers
			// 
			this.CompanyPhoneNumbers.Location = new System.Drawing.Point(112, 216);
			this.CompanyPhoneNumbers.Multiline = true;
			this.CompanyPhoneNumbers.Name = "CompanyPhoneNumbers";
			this.CompanyPhoneNumbers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.CompanyPhoneNumbers.Size = new System.Drawing.Size(296, 48);
			this.CompanyPhoneNumbers.TabIndex = 4;
			// 
			// CompanyWebsiteLabel
			// 
			this.CompanyWebsiteLabel.AutoSize = true;
			this.CompanyWebsiteLabel.Location = new System.Drawing.Point(8, 272);
			this.CompanyWebsiteLabel.Name = "CompanyWebsiteLabel";
			this.CompanyWebsiteLabel.Size = new System.Drawing.Size(49, 13);
			this.CompanyWebsiteLabel.TabIndex = 14;
			this.CompanyWebsiteLabel.Text = "Website:";
			// 
			// CompanyWebsite
			// 
			this.CompanyWebsite.Location = new System.Drawing.Point(112, 272);
			this.CompanyWebsite.Name = "CompanyWebsite";
			this.CompanyWebsite.Size = new System.Drawing.Size(296, 20);
			this.CompanyWebsite.TabIndex = 5;
			// 
			// CompanyEmailAddressLabel
			// 
			this.CompanyEmailAddressLabel.AutoSize = true;
			this.CompanyEmailAddressLabel.Location = new System.Drawing.Point(8, 296);
			this.CompanyEmailAddressLabel.Name = "CompanyEmailAddressLabel";
			this.CompanyEmailAddressLabel.Size = new System.Drawing.Size(76, 13);
			this.CompanyEmailAddressLabel.TabIndex = 16;
			this.CompanyEmailAddressLabel.Text = "Email Address:";
			// 
			// CompanyEmailAddress
			// 
			this.CompanyEmailAddress.Location = new System.Drawing.Point(112, 296);
			this.CompanyEmailAddress.Name = "CompanyEmailAddress";
			this.CompanyEmailAddress.Size = new System.Drawing.Size(296, 20);
			this.CompanyEmailAddress.TabIndex = 6;
			// 
			// InspectorNameLabel
			// 
			this.InspectorNameLabel.AutoSize = true;
			this.InspectorNameLabel.Location = new System.Drawing.Point(8, 16);
			this.InspectorNameLabel.Name = "InspectorNameLabel";
			this.InspectorNameLabel.Size = new System.Drawing.Size(85, 13);
			this.InspectorNameLabel.TabIndex = 18;
			this.InspectorNameLabel.Text = "Inspector Name:";
			// 
			// InspectorName
			// 
			this.InspectorName.Location = new System.Drawing.Point(112, 16);
			this.InspectorName.Name = "InspectorName";
			this.InspectorName.Size = new System.Drawing.Size(296, 20);
			this.InspectorName.TabIndex = 19;
			// 
			// InspectorCredentialsLogoLabel
			// 
			this.InspectorCredentialsLogoLabel.AutoSize = true;
			this.InspectorCredentialsLogoLabel.Location = new System.Drawing.Point(8, 40);
			this.InspectorCredentialsLogoLabel.Name = "InspectorCredentialsLogoLabel";
			this.InspectorCredentialsLogoLabel.Size = new System.Drawing.Size(89, 13);
			this.InspectorCredentialsLogoLabel.TabIndex = 20;
			this.InspectorCredentialsLogoLabel.Text = "Credentials Logo:";
			// 
			// TabControl1
			// 
			this.TabControl1.Controls.Add(this.CompanyTab);
			this.TabControl1.Controls.Add(this.InspectorTab);
			this.TabControl1.Location = new System.Drawing.Point(16, 8);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(432, 384);
			this.TabControl1.TabIndex = 1;
			// 
			// CompanyTab
			// 
			this.CompanyTab.Controls.Add(this.PasteLogoButton);
			this.CompanyTab.Controls.Add(this.ClearLogoButton);
			this.CompanyTab.Controls.Add(this.CompanyEINLabel);
			this.CompanyTab.Controls.Add(this.CompanyEIN);
			this.CompanyTab.Controls.Add(this.CompanyName);
			this.CompanyTab.Controls.Add(this.CompanyNameLabel);
			this.CompanyTab.Controls.Add(this.CompanyLogo);
			this.CompanyTab.Controls.Add(this.CompanyLogoLabel);
			this.CompanyTab.Controls.Add(this.ChooseLogoButton);
			this.CompanyTab.Controls.Add(this.CompanyEmailAddress);
			this.CompanyTab.Controls.Add(this.CompanyAddressLabel);
			this.CompanyTab.Controls.Add(this.CompanyEmailAddressLabel);
			this.CompanyTab.Controls.Add(this.CompanyAddress);
			this.CompanyTab.Controls.Add(this.CompanyWebsite);
			this.CompanyTab.Controls.Add(this.CompanyPhoneNumbersLabel);
			this.CompanyTab.Controls.Add(this.CompanyWebsiteLabel);
			this.CompanyTab.Controls.Add(this.CompanyPhoneNumbers);
			this.CompanyTab.Location = new System.Drawing.Point(4, 22);
			this.CompanyTab.Name = "CompanyTab";
			this.CompanyTab.Padding = new System.Windows.Forms.Padding(3);
			this.CompanyTab.Size = new System.Drawing.Size(424, 358);
			this.CompanyTab.TabIndex = 0;
			this.CompanyTab.Text = "Company";
			this.CompanyTab.UseVisualStyleBackColor = true;
			// 
			// PasteLogoButton
			// 
			this.PasteLogoButton.Location = new System.Drawing.Point(328, 88);
			this.PasteLogoButton.Name = "PasteLogoButton";
			this.PasteLogoButton.Size = new System.Drawing.Size(75, 23);
			this.PasteLogoButton.TabIndex = 20;
			this.PasteLogoButton.Text = "Paste";
			this.PasteLogoButton.UseVisualStyleBackColor = true;
			this.PasteLogoButton.Click += new System.EventHandler(this.PasteLogoButton_Click);
			// 
			// ClearLogoButton
			// 
			this.ClearLogoButton.Location = new System.Drawing.Point(328, 64);
			this.ClearLogoButton.Name = "ClearLogoButton";
			this.ClearLogoButton.Size = new System.Drawing.Size(75, 23);
			this.ClearLogoButton.TabIndex = 19;
			this.ClearLogoButton.Text = "Clear";
			this.ClearLogoButton.UseVisualStyleBackColor = true;
			this.ClearLogoButton.Click += new System.EventHandler(this.ClearLogoButton_Click);
			// 
			// CompanyEINLabel
			// 
			this.CompanyEINLabel.AutoSize = true;
			this.CompanyEINLabel.Location = new System.Drawing.Point(8, 320);
			this.CompanyEINLabel.Name = "CompanyEINLabel";
			this.CompanyEINLabel.Size = new System.Drawing.Size(28, 13);
			this.CompanyEINLabel.TabIndex = 18;
			this.CompanyEINLabel.Text = "EIN:";
			// 
			// CompanyEIN
			// 
			this.CompanyEIN.Location = new System.Drawing.Point(112, 320);
			this.CompanyEIN.Name = "CompanyEIN";
			this.CompanyEIN.Size = new System.Drawing.Size(296, 20);
			this.CompanyEIN.TabIndex = 17;
			// 
			// InspectorTab
			// 
			this.InspectorTab.Controls.Add(this.InspectorCredentialsLabel);
			this.InspectorTab.Controls.Add(this.PasteCredLogoButton);
			this.InspectorTab.Controls.Add(this.ClearCredLogoButton);
			this.InspectorTab.Controls.Add(this.ChooseCredLogoButton);
			this.InspectorTab.Controls.Add(this.InspectorCredentialsLogo);
			this.InspectorTab.Controls.Add(this.InspectorCredentials);
			this.InspectorTab.Controls.Add(this.InspectorNameLabel);
			this.InspectorTab.Controls.Add(this.InspectorName);
			this.InspectorTab.Controls.Add(this.InspectorCredentialsLogoLabel);
			this.InspectorTab.Location = new System.Drawing.Point(4, 22);
			this.InspectorTab.Name = "InspectorTab";
			this.InspectorTab.Padding = new System.Windows.Forms.Padding(3);
			this.InspectorTab.Size = new System.Drawing.Size(424, 358);
			this.InspectorTab.TabIndex = 1;
			this.InspectorTab.Text = "Inspector";
			this.InspectorTab.UseVisualStyleBackColor = true;
			// 
			// InspectorCredentialsLabel
			// 
			this.InspectorCredentialsLabel.AutoSize = true;
			this.InspectorCredentialsLabel.Location = new System.Drawing.Point(8, 160);
			this.InspectorCredentialsLabel.Name = "InspectorCredentialsLabel";
			this.InspectorCredentialsLabel.Size = new System.Drawing.Size(62, 13);
			this.InspectorCredentialsLabel.TabIndex = 26;
			this.InspectorCredentialsLabel.Text = "Credentials:";
			// 
			// PasteCredLogoButton
			// 
			this.PasteCredLogoButton.Location = new System.Drawing.Point(328, 88);
			this.PasteCredLogoButton.Name = "PasteCredLogoButton";
			this.PasteCredLogoButton.Size = new System.Drawing.Size(75, 23);
			this.PasteCredLogoButton.TabIndex = 25;
			this.PasteCredLogoButton.Text = "Paste";
			this.PasteCredLogoButton.UseVisualStyleBackColor = true;
			this.PasteCredLogoButton.Click += new System.EventHandler(this.PasteCredLogoButton_Click);
			// 
			// ClearCredLogoButton
			// 
			this.ClearCredLogoButton.Location = new System.Drawing.Point(328, 64);
			this.ClearCredLogoButton.Name = "ClearCredLogoButton";
			this.ClearCredLogoButton.Size = new System.Drawing.Size(75, 23);
			this.ClearCredLogoButton.TabIndex = 24;
			this.ClearCredLogoButton.Text = "Clear";
			this.ClearCredLogoButton.UseVisualStyleBackColor = true;
			this.ClearCredLogoButton.Click += new System.EventHandler(this.ClearCredLogoButton_Click);
			// 
			// ChooseCredLogoButton
			// 
			this.ChooseCredLogoButton.Location = new System.Drawing.Point(328, 40);
			this.ChooseCredLogoButton.Name = "ChooseCredLogoButton";
			this.ChooseCredLogoButton.Size = new System.Drawing.Size(75, 23);
			this.ChooseCredLogoButton.TabIndex = 23;
			this.ChooseCredLogoButton.Text = "Choose...";
			this.ChooseCredLogoButton.UseVisualStyleBackColor = true;
			this.ChooseCredLogoButton.Click += new System.EventHandler(this.ChooseCredLogoButton_Click);
			// 
			// InspectorCredentialsLogo
			// 
			this.InspectorCredentialsLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.InspectorCredentialsLogo.Location = new System.Drawing.Point(112, 40);
			this.InspectorCredentialsLogo.Name = "InspectorCredentialsLogo";
			this.InspectorCredentialsLogo.Size = new System.Drawing.Size(208, 112);
			this.InspectorCredentialsLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.InspectorCredentialsLogo.TabIndex = 22;
			this.InspectorCredentialsLogo.TabStop = false;
			// 
			// InspectorCredentials
			// 
			this.InspectorCredentials.Location = new System.Drawing.Point(112, 160);
			this.InspectorCredentials.Multiline = true;
			this.InspectorCredentials.Name = "InspectorCredentials";
			this.InspectorCredentials.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.InspectorCredentials.Size = new System.Drawing.Size(296, 128);
			this.InspectorCredentials.TabIndex = 21;
			// 
			// OptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Button_Cancel;
			this.ClientSize = new System.Drawing.Size(459, 433);
			this.Controls.Add(this.TabControl1);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.Button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SOLMEREN Home Inspector Options";
			((System.ComponentModel.ISupportInitialize)(this.CompanyLogo)).EndInit();
			this.TabControl1.ResumeLayout(false);
			this.CompanyTab.ResumeLayout(false);
			this.CompanyTab.PerformLayout();
			this.InspectorTab.ResumeLayout(false);
			this.InspectorTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.InspectorCredentialsLogo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Closes without touching RegistrySettings, so text edits are dropped; the Escape key
		/// reaches this too because the form's CancelButton is Button_Cancel.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Stores every field back to RegistrySettings, including a null image for a cleared logo,
		/// and then closes the dialog.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
            RegistrySettings.CompanyName = this.CompanyName.Text;
            RegistrySettings.CompanyAddress = this.CompanyAddress.Text;
            RegistrySettings.CompanyPhoneNumbers = this.CompanyPhoneNumbers.Text;
            RegistrySettings.CompanyWebsite = this.CompanyWebsite.Text;
            RegistrySettings.CompanyEmailAddress = this.CompanyEmailAddress.Text;
            RegistrySettings.CompanyEIN = this.CompanyEIN.Text;
            RegistrySettings.CompanyLogo = this.CompanyLogo.Image;
            RegistrySettings.InspectorName = this.InspectorName.Text;
            RegistrySettings.InspectorCredentials = this.InspectorCredentials.Text;
            RegistrySettings.InspectorCredentialsLogo = this.InspectorCredentialsLogo.Image;
            this.Close();
		}

		/// <summary>
		/// Bitmap(string) keeps the file open and locked for as long as the image lives, so the
		/// replaced logo is disposed to release its file.
		/// </summary>
		private static void replaceLogo(PictureBox logo, Image image)
		{
			// The old image is taken first and disposed only after the PictureBox points at the
			// new one, so the box never holds a disposed image. A null previous image (no logo
			// yet) is skipped, and passing null as image clears the box.
			Image previous = logo.Image;
			logo.Image = image;
			if (previous != null)
				previous.Dispose();
		}

		private void ChooseLogoButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			// Two filter entries: the listed image extensions, then every file.
			ofd.Filter = "Image Files (*.jpg,*.jpeg,*.gif,*.bmp,*.png)|*.jpg;*.jpeg;*.gif;*.bmp;*.png|All Files (*.*)|*.*";
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				// The Bitmap is created only when the user confirms a file; a cancelled dialog
				// leaves the current logo untouched.
				replaceLogo(this.CompanyLogo, new System.Drawing.Bitmap(ofd.FileName));
			}
			// Runs on both the OK and cancel paths, so the dialog is released either way.
			ofd.Dispose();
		}

		private void ClearLogoButton_Click(object sender, System.EventArgs e)
		{
			// Passing null empties the picture box and disposes the old image; OK then stores null
			// as the logo.
			replaceLogo(this.CompanyLogo, null);
		}

		private void PasteLogoButton_Click(object sender, System.EventArgs e)
		{
            // OpenClipboard fails when another window holds the clipboard, and in that case
            // nothing happens.
            if (OpenClipboard(this.Handle))
            {
                // Select the Clipboard image type
                if (IsClipboardFormatAvailable(CF_ENHMETAFILE))
                {
                    IntPtr hEmf;      // Pointer to new image
                    Metafile Img;	  // New metafile

                    // Returns IntPtr.Zero when the data cannot be had, which the next check guards
                    // against.
                    hEmf = GetClipboardData(CF_ENHMETAFILE);
                    if (hEmf != IntPtr.Zero)
                    {
                        // The handle is the clipboard's own enhanced metafile, valid only until
                        // the clipboard changes, so the logo takes a copy of its own; passing true
                        // has the Metafile delete that copy on dispose.
                        Img = new Metafile(CopyEnhMetaFile(hEmf, null), true);
						this.CompanyLogo.Image = Img;
                    }
                }
				// Called whether or not a metafile was found, so every successful OpenClipboard is
				// matched by a close.
				CloseClipboard();
            }
		}

		/// <summary>
		/// Same steps as ChooseLogoButton_Click, but for the credentials picture box on the
		/// Inspector tab.
		/// </summary>
		private void ChooseCredLogoButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Image Files (*.jpg,*.jpeg,*.gif,*.bmp,*.png)|*.jpg;*.jpeg;*.gif;*.bmp;*.png|All Files (*.*)|*.*";
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				replaceLogo(this.InspectorCredentialsLogo, new System.Drawing.Bitmap(ofd.FileName));
			}
			ofd.Dispose();
		}

		private void ClearCredLogoButton_Click(object sender, System.EventArgs e)
		{
			// Empties the credentials picture box and disposes its old image; OK then stores null.
			replaceLogo(this.InspectorCredentialsLogo, null);
		}

		private void PasteCredLogoButton_Click(object sender, System.EventArgs e)
		{
			// Same clipboard sequence as PasteLogoButton_Click, but aimed at the credentials
			// picture box.
			if (OpenClipboard(this.Handle))
			{
				// Select the Clipboard image type
				if (IsClipboardFormatAvailable(CF_ENHMETAFILE))
				{
					IntPtr hEmf;      // Pointer to new image
					Metafile Img;	  // New metafile

					hEmf = GetClipboardData(CF_ENHMETAFILE);
					if (hEmf != IntPtr.Zero)
					{
						// The handle is the clipboard's own enhanced metafile, valid only until
						// the clipboard changes, so the logo takes a copy of its own; passing true
						// has the Metafile delete that copy on dispose.
						Img = new Metafile(CopyEnhMetaFile(hEmf, null), true);
						this.InspectorCredentialsLogo.Image = Img;
					}
				}
				// Called here as well on both outcomes of the format check, so every successful
				// open is matched by a close.
				CloseClipboard();
			}
		}
	}
}
