/*
 * Presents a modal dialog of section checkboxes for printing a report. A caller fills the section
 * boxes through initializeCheckboxes, which unchecks and disables any section that has no
 * description or is not populated in the report. Every checkbox's CheckedChanged event runs
 * enabledDisableOKButton, so OK is enabled only while some box is checked. Select All and Select
 * None change only enabled boxes. Those changes fire the same event, so the OK state stays
 * current.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelveDex
{
    public class PrintOptionsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Button_OK;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The checkboxes are public so code outside the form can read which sections are checked
        /// once the dialog returns.
        /// </summary>
        public System.Windows.Forms.CheckBox Checkbox_Structure;
        public System.Windows.Forms.CheckBox Checkbox_Invoice;
        public System.Windows.Forms.CheckBox Checkbox_InspectionOrderForm;
        public System.Windows.Forms.CheckBox Checkbox_Agreement;
        public System.Windows.Forms.CheckBox Checkbox_CoverPage;
        public System.Windows.Forms.CheckBox Checkbox_SummaryLetter;
        public System.Windows.Forms.CheckBox Checkbox_TableOfContents;
        public System.Windows.Forms.CheckBox Checkbox_GeneralPropertyInformation;
        public System.Windows.Forms.CheckBox Checkbox_StandardsOfPractice;
        public System.Windows.Forms.CheckBox Checkbox_CodeOfEthics;
        public System.Windows.Forms.CheckBox Checkbox_Roofing;
        public System.Windows.Forms.CheckBox Checkbox_Plumbing;
        public System.Windows.Forms.CheckBox Checkbox_HeatingAirConditioning;
        public System.Windows.Forms.CheckBox Checkbox_Electrical;
        public System.Windows.Forms.CheckBox Checkbox_Interiors;
        public System.Windows.Forms.CheckBox Checkbox_Kitchens;
        public System.Windows.Forms.CheckBox Checkbox_Bathrooms;
        public System.Windows.Forms.CheckBox Checkbox_GarageCarport;
        public System.Windows.Forms.CheckBox Checkbox_Grounds;
        public System.Windows.Forms.CheckBox Checkbox_PoolsHotTubs;
        private System.Windows.Forms.Button Button_SelectAll;
        private System.Windows.Forms.Button Button_SelectNone;


        public PrintOptionsForm()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the controls must exist before their tab
            // order can be set.
            ControlXYSorter.setTabOrderControls(this);
        }


        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult makes the dialog report a cancel. The designer also assigns the
            // same result to the button and makes it the form's CancelButton, so Escape gets here
            // too.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// A title missing from the dictionary, or a section the report has not populated, leaves
        /// the box unchecked and disabled. A box that was disabled and now qualifies is enabled and
        /// rechecked. A box that is already enabled keeps the user's choice. For example, Roofing
        /// is disabled on one call, then becomes populated: the next call enables and checks it.
        /// </summary>
        private void initializeSingleCheckbox(Dictionary<string, ReportDescription> reportDescriptionsByTitle, string title, InspectionReport inspectionReport, CheckBox cb)
        {
            if (!reportDescriptionsByTitle.ContainsKey(title))
            {
                cb.Checked = false;
                cb.Enabled = false;
                return;
            }

            if (!reportDescriptionsByTitle[title].populatedInInspectionReport(inspectionReport))
            {
                cb.Checked = false;
                cb.Enabled = false;
                return;
            }
            else
            {
                if (!cb.Enabled)
                {
                    cb.Enabled = true;
                    cb.Checked = true;
                }
            }
        }


        /// <summary>
        /// Only the inspection-area sections are set here. The other checkboxes keep the checked
        /// state the designer gave them.
        /// </summary>
        public void initializeCheckboxes(Dictionary<string, ReportDescription> reportDescriptionsByTitle, InspectionReport inspectionReport)
        {
            initializeSingleCheckbox(reportDescriptionsByTitle, "Structure", inspectionReport, this.Checkbox_Structure);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Roofing", inspectionReport, this.Checkbox_Roofing);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Plumbing", inspectionReport, this.Checkbox_Plumbing);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Heating/Air Conditioning", inspectionReport, this.Checkbox_HeatingAirConditioning);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Electrical", inspectionReport, this.Checkbox_Electrical);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Interiors", inspectionReport, this.Checkbox_Interiors);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Kitchens", inspectionReport, this.Checkbox_Kitchens);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Bathrooms", inspectionReport, this.Checkbox_Bathrooms);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Garage/Carport", inspectionReport, this.Checkbox_GarageCarport);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Grounds", inspectionReport, this.Checkbox_Grounds);
            initializeSingleCheckbox(reportDescriptionsByTitle, "Pools/Hot Tubs", inspectionReport, this.Checkbox_PoolsHotTubs);
        }


        /// <summary>
        /// OK is enabled exactly when at least one checkbox is checked. The loop stops at the first
        /// checked one it finds.
        /// </summary>
        private void enabledDisableOKButton(object sender, EventArgs e)
        {
            bool atLeastOneChecked = false;
            // Only the form's direct children are scanned. The exact-type test skips any subclass
            // of CheckBox, and every checkbox here is added straight to the form.
            foreach (Control control in this.Controls)
            {
                if (control.GetType() == typeof(CheckBox))
                {
                    CheckBox cb = (CheckBox)control;
                    if (cb.Checked == true)
                    {
                        atLeastOneChecked = true;
                        break;
                    }
                }
            }

            // A disabled section is always unchecked, so it never keeps OK enabled. If Select None
            // clears every box, OK turns off.
            if (!atLeastOneChecked) this.Button_OK.Enabled = false;
            else this.Button_OK.Enabled = true;
        }


        private void Button_OK_Click(object sender, EventArgs e)
        {
            // A modal form closes once DialogResult is set, so no Close call is needed. Enter
            // triggers this too, because this button is the AcceptButton.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }


        private void Button_SelectAll_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control.GetType() == typeof(CheckBox))
                {
                    CheckBox cb = (CheckBox)control;
                    // Disabled boxes stay unchecked, so a section missing from the report can't be
                    // selected. Each box that changes fires CheckedChanged, which updates the OK
                    // button.
                    if (cb.Enabled) cb.Checked = true;
                }
            }
        }


        private void Button_SelectNone_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control.GetType() == typeof(CheckBox))
                {
                    CheckBox cb = (CheckBox)control;
                    // Clearing every enabled box leaves none checked, and the resulting
                    // CheckedChanged events disable OK.
                    if (cb.Enabled) cb.Checked = false;
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds designer-created components. It is disposed only on
            // an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Checkbox_InspectionOrderForm = new System.Windows.Forms.CheckBox();
            this.Checkbox_Invoice = new System.Windows.Forms.CheckBox();
            this.Checkbox_Structure = new System.Windows.Forms.CheckBox();
            this.Button_OK = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Checkbox_Agreement = new System.Windows.Forms.CheckBox();
            this.Checkbox_CoverPage = new System.Windows.Forms.CheckBox();
            this.Checkbox_SummaryLetter = new System.Windows.Forms.CheckBox();
            this.Checkbox_TableOfContents = new System.Windows.Forms.CheckBox();
            this.Checkbox_GeneralPropertyInformation = new System.Windows.Forms.CheckBox();
            this.Checkbox_StandardsOfPractice = new System.Windows.Forms.CheckBox();
            this.Checkbox_CodeOfEthics = new System.Windows.Forms.CheckBox();
            this.Checkbox_Roofing = new System.Windows.Forms.CheckBox();
            this.Checkbox_Plumbing = new System.Windows.Forms.CheckBox();
            this.Checkbox_HeatingAirConditioning = new System.Windows.Forms.CheckBox();
            this.Checkbox_Electrical = new System.Windows.Forms.CheckBox();
            this.Checkbox_Interiors = new System.Windows.Forms.CheckBox();
            this.Checkbox_Kitchens = new System.Windows.Forms.CheckBox();
            this.Checkbox_Bathrooms = new System.Windows.Forms.CheckBox();
            this.Checkbox_GarageCarport = new System.Windows.Forms.CheckBox();
            this.Checkbox_Grounds = new System.Windows.Forms.CheckBox();
            this.Checkbox_PoolsHotTubs = new System.Windows.Forms.CheckBox();
            this.Button_SelectAll = new System.Windows.Forms.Button();
            this.Button_SelectNone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Checkbox_InspectionOrderForm
            // 
            this.Checkbox_InspectionOrderForm.AutoSize = true;
            this.Checkbox_InspectionOrderForm.Checked = true;
            this.Checkbox_InspectionOrderForm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_InspectionOrderForm.Location = new System.Drawing.Point(40, 40);
            this.Checkbox_InspectionOrderForm.Name = "Checkbox_InspectionOrderForm";
            this.Checkbox_InspectionOrderForm.Size = new System.Drawing.Size(130, 17);
            this.Checkbox_InspectionOrderForm.TabIndex = 0;
            this.Checkbox_InspectionOrderForm.Text = "Inspection Order Form";
            this.Checkbox_InspectionOrderForm.UseVisualStyleBackColor = true;
            this.Checkbox_InspectionOrderForm.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Invoice
            // 
            this.Checkbox_Invoice.AutoSize = true;
            this.Checkbox_Invoice.Checked = true;
            this.Checkbox_Invoice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Invoice.Location = new System.Drawing.Point(40, 72);
            this.Checkbox_Invoice.Name = "Checkbox_Invoice";
            this.Checkbox_Invoice.Size = new System.Drawing.Size(61, 17);
            this.Checkbox_Invoice.TabIndex = 1;
            this.Checkbox_Invoice.Text = "Invoice";
            this.Checkbox_Invoice.UseVisualStyleBackColor = true;
            this.Checkbox_Invoice.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Structure
            // 
            this.Checkbox_Structure.AutoSize = true;
            this.Checkbox_Structure.Checked = true;
            this.Checkbox_Structure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Structure.Location = new System.Drawing.Point(40, 136);
            this.Checkbox_Structure.Name = "Checkbox_Structure";
            this.Checkbox_Structure.Size = new System.Drawing.Size(69, 17);
            this.Checkbox_Structure.TabIndex = 2;
            this.Checkbox_Structure.Text = "Structure";
            this.Checkbox_Structure.UseVisualStyleBackColor = true;
            this.Checkbox_Structure.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Button_OK
            // 
            this.Button_OK.Location = new System.Drawing.Point(160, 376);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(75, 23);
            this.Button_OK.TabIndex = 4;
            this.Button_OK.Text = "OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(240, 376);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 5;
            this.Button_Cancel.Text = "Cancel";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(298, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Please select the sections of the report you would like printed:";
            // 
            // Checkbox_Agreement
            // 
            this.Checkbox_Agreement.AutoSize = true;
            this.Checkbox_Agreement.Checked = true;
            this.Checkbox_Agreement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Agreement.Location = new System.Drawing.Point(40, 344);
            this.Checkbox_Agreement.Name = "Checkbox_Agreement";
            this.Checkbox_Agreement.Size = new System.Drawing.Size(219, 17);
            this.Checkbox_Agreement.TabIndex = 7;
            this.Checkbox_Agreement.Text = "Agreement for Home Inspection Services";
            this.Checkbox_Agreement.UseVisualStyleBackColor = true;
            this.Checkbox_Agreement.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_CoverPage
            // 
            this.Checkbox_CoverPage.AutoSize = true;
            this.Checkbox_CoverPage.Checked = true;
            this.Checkbox_CoverPage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_CoverPage.Location = new System.Drawing.Point(40, 56);
            this.Checkbox_CoverPage.Name = "Checkbox_CoverPage";
            this.Checkbox_CoverPage.Size = new System.Drawing.Size(82, 17);
            this.Checkbox_CoverPage.TabIndex = 8;
            this.Checkbox_CoverPage.Text = "Cover Page";
            this.Checkbox_CoverPage.UseVisualStyleBackColor = true;
            this.Checkbox_CoverPage.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_SummaryLetter
            // 
            this.Checkbox_SummaryLetter.AutoSize = true;
            this.Checkbox_SummaryLetter.Checked = true;
            this.Checkbox_SummaryLetter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_SummaryLetter.Location = new System.Drawing.Point(40, 120);
            this.Checkbox_SummaryLetter.Name = "Checkbox_SummaryLetter";
            this.Checkbox_SummaryLetter.Size = new System.Drawing.Size(99, 17);
            this.Checkbox_SummaryLetter.TabIndex = 9;
            this.Checkbox_SummaryLetter.Text = "Summary Letter";
            this.Checkbox_SummaryLetter.UseVisualStyleBackColor = true;
            this.Checkbox_SummaryLetter.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_TableOfContents
            // 
            this.Checkbox_TableOfContents.AutoSize = true;
            this.Checkbox_TableOfContents.Checked = true;
            this.Checkbox_TableOfContents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_TableOfContents.Location = new System.Drawing.Point(40, 88);
            this.Checkbox_TableOfContents.Name = "Checkbox_TableOfContents";
            this.Checkbox_TableOfContents.Size = new System.Drawing.Size(110, 17);
            this.Checkbox_TableOfContents.TabIndex = 10;
            this.Checkbox_TableOfContents.Text = "Table of Contents";
            this.Checkbox_TableOfContents.UseVisualStyleBackColor = true;
            this.Checkbox_TableOfContents.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_GeneralPropertyInformation
            // 
            this.Checkbox_GeneralPropertyInformation.AutoSize = true;
            this.Checkbox_GeneralPropertyInformation.Checked = true;
            this.Checkbox_GeneralPropertyInformation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_GeneralPropertyInformation.Location = new System.Drawing.Point(40, 104);
            this.Checkbox_GeneralPropertyInformation.Name = "Checkbox_GeneralPropertyInformation";
            this.Checkbox_GeneralPropertyInformation.Size = new System.Drawing.Size(160, 17);
            this.Checkbox_GeneralPropertyInformation.TabIndex = 11;
            this.Checkbox_GeneralPropertyInformation.Text = "General Property Information";
            this.Checkbox_GeneralPropertyInformation.UseVisualStyleBackColor = true;
            this.Checkbox_GeneralPropertyInformation.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_StandardsOfPractice
            // 
            this.Checkbox_StandardsOfPractice.AutoSize = true;
            this.Checkbox_StandardsOfPractice.Checked = true;
            this.Checkbox_StandardsOfPractice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_StandardsOfPractice.Location = new System.Drawing.Point(40, 312);
            this.Checkbox_StandardsOfPractice.Name = "Checkbox_StandardsOfPractice";
            this.Checkbox_StandardsOfPractice.Size = new System.Drawing.Size(128, 17);
            this.Checkbox_StandardsOfPractice.TabIndex = 12;
            this.Checkbox_StandardsOfPractice.Text = "Standards of Practice";
            this.Checkbox_StandardsOfPractice.UseVisualStyleBackColor = true;
            this.Checkbox_StandardsOfPractice.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_CodeOfEthics
            // 
            this.Checkbox_CodeOfEthics.AutoSize = true;
            this.Checkbox_CodeOfEthics.Checked = true;
            this.Checkbox_CodeOfEthics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_CodeOfEthics.Location = new System.Drawing.Point(40, 328);
            this.Checkbox_CodeOfEthics.Name = "Checkbox_CodeOfEthics";
            this.Checkbox_CodeOfEthics.Size = new System.Drawing.Size(95, 17);
            this.Checkbox_CodeOfEthics.TabIndex = 13;
            this.Checkbox_CodeOfEthics.Text = "Code of Ethics";
            this.Checkbox_CodeOfEthics.UseVisualStyleBackColor = true;
            this.Checkbox_CodeOfEthics.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Roofing
            // 
            this.Checkbox_Roofing.AutoSize = true;
            this.Checkbox_Roofing.Checked = true;
            this.Checkbox_Roofing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Roofing.Location = new System.Drawing.Point(40, 152);
            this.Checkbox_Roofing.Name = "Checkbox_Roofing";
            this.Checkbox_Roofing.Size = new System.Drawing.Size(63, 17);
            this.Checkbox_Roofing.TabIndex = 14;
            this.Checkbox_Roofing.Text = "Roofing";
            this.Checkbox_Roofing.UseVisualStyleBackColor = true;
            this.Checkbox_Roofing.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Plumbing
            // 
            this.Checkbox_Plumbing.AutoSize = true;
            this.Checkbox_Plumbing.Checked = true;
            this.Checkbox_Plumbing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Plumbing.Location = new System.Drawing.Point(40, 168);
            this.Checkbox_Plumbing.Name = "Checkbox_Plumbing";
            this.Checkbox_Plumbing.Size = new System.Drawing.Size(69, 17);
            this.Checkbox_Plumbing.TabIndex = 15;
            this.Checkbox_Plumbing.Text = "Plumbing";
            this.Checkbox_Plumbing.UseVisualStyleBackColor = true;
            this.Checkbox_Plumbing.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_HeatingAirConditioning
            // 
            this.Checkbox_HeatingAirConditioning.AutoSize = true;
            this.Checkbox_HeatingAirConditioning.Checked = true;
            this.Checkbox_HeatingAirConditioning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_HeatingAirConditioning.Location = new System.Drawing.Point(40, 184);
            this.Checkbox_HeatingAirConditioning.Name = "Checkbox_HeatingAirConditioning";
            this.Checkbox_HeatingAirConditioning.Size = new System.Drawing.Size(141, 17);
            this.Checkbox_HeatingAirConditioning.TabIndex = 16;
            this.Checkbox_HeatingAirConditioning.Text = "Heating/Air Conditioning";
            this.Checkbox_HeatingAirConditioning.UseVisualStyleBackColor = true;
            this.Checkbox_HeatingAirConditioning.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Electrical
            // 
            this.Checkbox_Electrical.AutoSize = true;
            this.Checkbox_Electrical.Checked = true;
            this.Checkbox_Electrical.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Electrical.Location = new System.Drawing.Point(40, 200);
            this.Checkbox_Electrical.Name = "Checkbox_Electrical";
            this.Checkbox_Electrical.Size = new System.Drawing.Size(69, 17);
            this.Checkbox_Electrical.TabIndex = 17;
            this.Checkbox_Electrical.Text = "Electrical";
            this.Checkbox_Electrical.UseVisualStyleBackColor = true;
            this.Checkbox_Electrical.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Interiors
            // 
            this.Checkbox_Interiors.AutoSize = true;
            this.Checkbox_Interiors.Checked = true;
            this.Checkbox_Interiors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Interiors.Location = new System.Drawing.Point(40, 216);
            this.Checkbox_Interiors.Name = "Checkbox_Interiors";
            this.Checkbox_Interiors.Size = new System.Drawing.Size(63, 17);
            this.Checkbox_Interiors.TabIndex = 18;
            this.Checkbox_Interiors.Text = "Interiors";
            this.Checkbox_Interiors.UseVisualStyleBackColor = true;
            this.Checkbox_Interiors.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Kitchens
            // 
            this.Checkbox_Kitchens.AutoSize = true;
            this.Checkbox_Kitchens.Checked = true;
            this.Checkbox_Kitchens.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Kitchens.Location = new System.Drawing.Point(40, 232);
            this.Checkbox_Kitchens.Name = "Checkbox_Kitchens";
            this.Checkbox_Kitchens.Size = new System.Drawing.Size(67, 17);
            this.Checkbox_Kitchens.TabIndex = 19;
            this.Checkbox_Kitchens.Text = "Kitchens";
            this.Checkbox_Kitchens.UseVisualStyleBackColor = true;
            this.Checkbox_Kitchens.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Bathrooms
            // 
            this.Checkbox_Bathrooms.AutoSize = true;
            this.Checkbox_Bathrooms.Checked = true;
            this.Checkbox_Bathrooms.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Bathrooms.Location = new System.Drawing.Point(40, 248);
            this.Checkbox_Bathrooms.Name = "Checkbox_Bathrooms";
            this.Checkbox_Bathrooms.Size = new System.Drawing.Size(76, 17);
            this.Checkbox_Bathrooms.TabIndex = 20;
            this.Checkbox_Bathrooms.Text = "Bathrooms";
            this.Checkbox_Bathrooms.UseVisualStyleBackColor = true;
            this.Checkbox_Bathrooms.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_GarageCarport
            // 
            this.Checkbox_GarageCarport.AutoSize = true;
            this.Checkbox_GarageCarport.Checked = true;
            this.Checkbox_GarageCarport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_GarageCarport.Location = new System.Drawing.Point(40, 264);
            this.Checkbox_GarageCarport.Name = "Checkbox_GarageCarport";
            this.Checkbox_GarageCarport.Size = new System.Drawing.Size(100, 17);
            this.Checkbox_GarageCarport.TabIndex = 21;
            this.Checkbox_GarageCarport.Text = "Garage/Carport";
            this.Checkbox_GarageCarport.UseVisualStyleBackColor = true;
            this.Checkbox_GarageCarport.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_Grounds
            // 
            this.Checkbox_Grounds.AutoSize = true;
            this.Checkbox_Grounds.Checked = true;
            this.Checkbox_Grounds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_Grounds.Location = new System.Drawing.Point(40, 280);
            this.Checkbox_Grounds.Name = "Checkbox_Grounds";
            this.Checkbox_Grounds.Size = new System.Drawing.Size(66, 17);
            this.Checkbox_Grounds.TabIndex = 22;
            this.Checkbox_Grounds.Text = "Grounds";
            this.Checkbox_Grounds.UseVisualStyleBackColor = true;
            this.Checkbox_Grounds.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Checkbox_PoolsHotTubs
            // 
            this.Checkbox_PoolsHotTubs.AutoSize = true;
            this.Checkbox_PoolsHotTubs.Checked = true;
            this.Checkbox_PoolsHotTubs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Checkbox_PoolsHotTubs.Location = new System.Drawing.Point(40, 296);
            this.Checkbox_PoolsHotTubs.Name = "Checkbox_PoolsHotTubs";
            this.Checkbox_PoolsHotTubs.Size = new System.Drawing.Size(101, 17);
            this.Checkbox_PoolsHotTubs.TabIndex = 23;
            this.Checkbox_PoolsHotTubs.Text = "Pools/Hot Tubs";
            this.Checkbox_PoolsHotTubs.UseVisualStyleBackColor = true;
            this.Checkbox_PoolsHotTubs.CheckedChanged += new System.EventHandler(this.enabledDisableOKButton);
            // 
            // Button_SelectAll
            // 
            this.Button_SelectAll.Location = new System.Drawing.Point(240, 40);
            this.Button_SelectAll.Name = "Button_SelectAll";
            this.Button_SelectAll.Size = new System.Drawing.Size(75, 23);
            this.Button_SelectAll.TabIndex = 24;
            this.Button_SelectAll.Text = "Select All";
            this.Button_SelectAll.UseVisualStyleBackColor = true;
            this.Button_SelectAll.Click += new System.EventHandler(this.Button_SelectAll_Click);
            // 
            // Button_SelectNone
            // 
            this.Button_SelectNone.Location = new System.Drawing.Point(240, 64);
            this.Button_SelectNone.Name = "Button_SelectNone";
            this.Button_SelectNone.Size = new System.Drawing.Size(75, 23);
            this.Button_SelectNone.TabIndex = 25;
            this.Button_SelectNone.Text = "Select None";
            this.Button_SelectNone.UseVisualStyleBackColor = true;
            this.Button_SelectNone.Click += new System.EventHandler(this.Button_SelectNone_Click);
            // 
            // PrintOptionsForm
            // 
            this.AcceptButton = this.Button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(329, 413);
            this.Controls.Add(this.Button_SelectNone);
            this.Controls.Add(this.Button_SelectAll);
            this.Controls.Add(this.Checkbox_PoolsHotTubs);
            this.Controls.Add(this.Checkbox_Grounds);
            this.Controls.Add(this.Checkbox_GarageCarport);
            this.Controls.Add(this.Checkbox_Bathrooms);
            this.Controls.Add(this.Checkbox_Kitchens);
            this.Controls.Add(this.Checkbox_Interiors);
            this.Controls.Add(this.Checkbox_Electrical);
            this.Controls.Add(this.Checkbox_HeatingAirConditioning);
            this.Controls.Add(this.Checkbox_Plumbing);
            this.Controls.Add(this.Checkbox_Roofing);
            this.Controls.Add(this.Checkbox_CodeOfEthics);
            this.Controls.Add(this.Checkbox_StandardsOfPractice);
            this.Controls.Add(this.Checkbox_GeneralPropertyInformation);
            this.Controls.Add(this.Checkbox_TableOfContents);
            this.Controls.Add(this.Checkbox_SummaryLetter);
            this.Controls.Add(this.Checkbox_CoverPage);
            this.Controls.Add(this.Checkbox_Agreement);
            this.Controls.Add(this.Checkbox_Structure);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Checkbox_Invoice);
            this.Controls.Add(this.Checkbox_InspectionOrderForm);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintOptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
