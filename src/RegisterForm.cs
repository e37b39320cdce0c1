/*
 * Provides a dialog where the user enters a company name and a registration key, both prefilled
 * from RegistrySettings. Pressing OK with a blank key stores both fields as typed and closes the
 * form. Otherwise the key must parse as a 64-bit integer equal to HashAlgorithm.RSHash of the
 * company name. When they match, both values are saved and the form closes; when they don't, a
 * warning is shown and the form stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelveDex
{
	public class RegisterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.GroupBox GroupBox1;
		private System.Windows.Forms.TextBox txtRegistrationKey;
		private System.Windows.Forms.TextBox txtCompanyName;
		private System.Windows.Forms.Label registrationKey;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public RegisterForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Prefilling means that reopening the dialog shows the stored values.
			txtCompanyName.Text = RegistrySettings.CompanyName;	
			txtRegistrationKey.Text = RegistrySettings.RegistrationKey;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A key that is empty or only whitespace skips the check, and both fields are saved
			// exactly as typed.
			if (txtRegistrationKey.Text.Trim().Length == 0)
			{
				RegistrySettings.CompanyName = txtCompanyName.Text;	
				RegistrySettings.RegistrationKey = txtRegistrationKey.Text;
				
				this.Close();
			}
			else
			{
				// The expected key is derived from the company name text exactly as typed, so any
				// difference in spelling or spacing changes it.
				Int64 keyCalc = HashAlgorithm.RSHash(txtCompanyName.Text);
	
				Int64 keyEntered;

				try
				{
					// Non-digit input raises FormatException; other failures, such as a number too
					// large for Int64, fall to the general catch below.
					keyEntered = Convert.ToInt64(txtRegistrationKey.Text);
				}
				catch (FormatException)
				{
					MessageBox.Show ("Registration Keys contain only numbers (0-9).  Please try again.", "Registration Key Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtRegistrationKey.Text = "";  // clear out reg key
					// The key box is cleared and focused, and the form stays open for another try.
					txtRegistrationKey.Focus();
					return;
				}
				catch
				{
					keyEntered = 0; // won't be valid
				}

				if (keyCalc == keyEntered)
				{
					MessageBox.Show ("Registration Key successfully entered.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
						
					RegistrySettings.CompanyName = txtCompanyName.Text;	
					RegistrySettings.RegistrationKey = txtRegistrationKey.Text;
					
					this.Close();
				}
				else
				{
					// Both fields keep their text so the user can correct them.
					MessageBox.Show ("The Registration Key you entered is invalid.  Please be sure to enter the Company Name and Registration Key exactly as they appear in the registration information you received and try again.", "Registration Key Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Starts the link label's own text through the shell.
			System.Diagnostics.Process.Start(((LinkLabel)sender).Text);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.txtRegistrationKey = new System.Windows.Forms.TextBox();
			this.txtCompanyName = new System.Windows.Forms.TextBox();
			this.registrationKey = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(281, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "To register your copy of SOLMEREN Home Inspector, please visit ";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(296, 16);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(85, 13);
			this.linkLabel1.TabIndex = 0;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "www.product-registration.example";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.txtRegistrationKey);
			this.GroupBox1.Controls.Add(this.txtCompanyName);
			this.GroupBox1.Controls.Add(this.registrationKey);
			this.GroupBox1.Controls.Add(this.label3);
			this.GroupBox1.Controls.Add(this.label2);
			this.GroupBox1.Location = new System.Drawing.Point(16, 48);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(424, 120);
			this.GroupBox1.TabIndex = 2;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Enter Registration Key";
			// 
			// txtRegistrationKey
			// 
			this.txtRegistrationKey.Location = new System.Drawing.Point(112, 80);
			this.txtRegistrationKey.Name = "txtRegistrationKey";
			this.txtRegistrationKey.Size = new System.Drawing.Size(296, 20);
			this.txtRegistrationKey.TabIndex = 2;
			// 
			// txtCompanyName
			// 
			this.txtCompanyName.Location = new System.Drawing.Point(112, 56);
			this.txtCompanyName.Name = "txtCompanyName";
			this.txtCompanyName.Size = new System.Drawing.Size(296, 20);
			this.txtCompanyName.TabIndex = 1;
			// 
			// registrationKey
			// 
			this.registrationKey.AutoSize = true;
			this.registrationKey.Location = new System.Drawing.Point(16, 80);
			this.registrationKey.Name = "registrationKey";
			this.registrationKey.Size = new System.Drawing.Size(87, 13);
			this.registrationKey.TabIndex = 2;
			this.registrationKey.Text = "Registration Key:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(85, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "Company Name:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(384, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Once you have purchased a registration key, please enter your information here:";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(360, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(280, 176);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// RegisterForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(456, 212);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "RegisterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register SOLMEREN Home Inspector";
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
