/*
 * Builds the data-entry screen of the main form by placing labels, rich text boxes, pickers, combo
 * boxes, image panels and buttons onto mainForm.MainPanel in one top-to-bottom column. Every
 * public method reads the shared y coordinate, lays its controls out from there and then advances
 * y, so the order of calls is the order of rows on screen. Input controls are registered by name
 * in mainForm's lookup collections, and the headings seen most recently feed each text box's
 * description. Focus, change and click events are wired to handlers on mainForm, so that form, not
 * this class, reacts to user input. ReportDescription drives the builder from a report structure:
 * one top heading, one subheading per section, one control per supported question.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelveDex
{
    /// <summary>
    /// This utility class simplifies creation of input controls on the main form.
    /// </summary>
    class InterfaceBuilder
    {
        /// <summary>
        /// Left edge, in pixels, of every input control. Labels fill the gap between labelX and
        /// this column, so a label is 170 - 20 - 20 = 130 pixels wide.
        /// </summary>
        private static Int32 inputColumnX = 170;
        /// <summary>
        /// Left edge, in pixels, of labels and headings.
        /// </summary>
        private static Int32 labelX = 20;

        /// <summary>
        /// Every public method adds a positive amount to y, so y only grows over a builder's life.
        /// Names that end in y rely on this to differ.
        /// </summary>
        private Int32 y;                // the current y-coordinate for use in placing the next control on the form


        /// <summary>
        /// Bold font, used only for H1 and H2 headings.
        /// </summary>
        private Font headerFont = new Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        /// <summary>
        /// Underlined font, used for the summary "edit" link so that it reads like a hyperlink.
        /// </summary>
        private Font labelFont = new Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

        private MainForm mainForm;      // the main form, to which all controls are added
        private String currentH1;       // last header level 1 encountered; used to track which image controls are under which headers
        private String currentH2;       // last header level 2 encountered; used to track which image controls are under which headers
        private Int32 formWidth;        // used so that control width can adapt to the width of the window (with minimum and maximum widths)
        /// <summary>
        /// Width from the input column to the panel's right edge. Image controls measure against
        /// it; text boxes use richTextBoxWidth.
        /// </summary>
        private Int32 inputColumnWidth;
        /// <summary>
        /// The handler fields are created once in the constructor and reused, so the same delegate
        /// instances are attached to many controls. Each one forwards the event to the matching
        /// method on mainForm.
        /// </summary>
        private EventHandler updateBigEditorEvHandler;
        private EventHandler enableFormattingButtonsEvHandler;
        private EventHandler setActiveRichTextBoxEvHandler;
        private EventHandler updateTreeviewEvHandler;
        private EventHandler setDirtyFlagEvHandler;
        private EventHandler clearActiveRichTextBoxEvHandler;
        private EventHandler disableBigEditorEvHandler;
        /// <summary>
        /// Default edit box width: the input column width less a 30-pixel right margin.
        /// </summary>
        private Int32 richTextBoxWidth;


        /// <summary>
        /// Captures the main form and derives all widths from the panel's current width, then
        /// starts layout at the top with y = 0. Call it only once MainPanel has its starting width,
        /// because later resizing is handled by control anchors, not by these fields.
        /// </summary>
        public InterfaceBuilder(MainForm mainForm)
        {
            this.mainForm = mainForm;

            // Read once. For example, with a panel width of 800, inputColumnWidth is 630 and
            // richTextBoxWidth is 600.
            this.formWidth = mainForm.MainPanel.Width;
            this.inputColumnWidth = formWidth - InterfaceBuilder.inputColumnX;
            this.richTextBoxWidth = formWidth - InterfaceBuilder.inputColumnX - 30;

            // set up some event handlers
            this.updateBigEditorEvHandler = new EventHandler(mainForm.updateBigEditor);
            this.enableFormattingButtonsEvHandler = new EventHandler(mainForm.enableFormattingButtons);
            this.setActiveRichTextBoxEvHandler = new EventHandler(mainForm.setActiveRichTextBox);
            this.updateTreeviewEvHandler = new EventHandler(mainForm.updateTreeview);
            this.setDirtyFlagEvHandler = new EventHandler(mainForm.setDirtyFlag);
            this.clearActiveRichTextBoxEvHandler = new EventHandler(mainForm.clearActiveRichTextBox);
            this.disableBigEditorEvHandler = new EventHandler(mainForm.disableBigEditor);

            // Layout starts at the very top of the panel. Each control method then moves y
            // downward.
            this.y = 0;
        }

        /// <summary>
        /// Adds a full-width, upper-cased, blue banner heading and lists it in the toolbar combo
        /// box. It also records the heading as the current top-level heading for the controls that
        /// follow.
        /// </summary>
        public void H1(String heading)
        {
            y += 10;

            Label labelHeading = new Label();
            labelHeading.AutoSize = false;
            labelHeading.Location = new System.Drawing.Point(InterfaceBuilder.labelX, y);
            // The name includes y so that headings with the same text still get different control
            // names.
            labelHeading.Name = "label_" + y;
            labelHeading.Text = heading.ToUpper();
            mainForm.MainPanel.Controls.Add(labelHeading);
            labelHeading.BackColor = System.Drawing.Color.SteelBlue;
            labelHeading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            labelHeading.Font = headerFont;
            labelHeading.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            // The banner spans the panel with a labelX margin on both sides. For example, a width
            // of 800 gives 800 - 40 = 760 by 23 pixels. The left and right anchors keep the
            // margins when the panel resizes.
            labelHeading.Size = new Size(formWidth - 2 * InterfaceBuilder.labelX, 23);
            labelHeading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelHeading.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelHeading.Click += new EventHandler(mainForm.setFocusToMainPanel);
            // The heading is added without its upper-casing, exactly as passed in.
            mainForm.toolStripComboBox.Items.Add(heading);

            // currentH2 is not reset here. Controls placed after a new H1 but before the next H2
            // still carry the previous H2 in their description and in firstControlUnderHeading.
            currentH1 = heading;

            // Together with the 10 pixels added at the start, an H1 advances y by 30 pixels.
            y += 20;
        }

        /// <summary>
        /// Adds a bold, upper-cased subheading with no banner, lists it indented in the toolbar
        /// combo box and makes it the current second-level heading.
        /// </summary>
        public void H2(String heading)
        {
            y += 10;

            Label labelHeading = new Label();
            labelHeading.AutoSize = false;
            labelHeading.Location = new System.Drawing.Point(InterfaceBuilder.labelX, y);
            labelHeading.Name = "label_" + y;
            labelHeading.Text = heading.ToUpper();
            mainForm.MainPanel.Controls.Add(labelHeading);
            // AutoSize is turned back on after the label is added, so the subheading sizes to its
            // text instead of a fixed box.
            labelHeading.AutoSize = true;
            labelHeading.Font = this.headerFont;
            labelHeading.Click += new EventHandler(mainForm.setFocusToMainPanel);
            // Three leading spaces indent subheadings under their top-level heading in the combo
            // box list.
            mainForm.toolStripComboBox.Items.Add("   " + heading);

            currentH2 = heading;

            y += 20;
        }

        /// <summary>
        /// Adds a one-line text control without summary controls.
        /// </summary>
        public void Text(String controlName, String labelText)
        {
            // The shortest overload: one line, no summary controls, no quick answers.
            this.Text(controlName, labelText, false, 1);
        }

        /// <summary>
        /// Adds a text control to the form.
        /// </summary>
        /// <param name="labelText">Text to tell the inspector what manner of info to enter.</param>
        /// <param name="numLines">Size of the control, in terms of number of lines of text.</param>
        public void Text(String controlName, String labelText, Boolean summary, Int32 numLines)
        {
            // Passes null for quick answers, so none are registered for this control.
            this.Text(controlName, labelText, summary, numLines, null);
        }

        /// <summary>
        /// Adds a label and a rich text box sized for numLines lines. It can also register quick
        /// answers and, when summary is true, add a priority combo box and an "edit" link on the
        /// right. y then advances by the box height plus 7.
        /// </summary>
        public void Text(String controlName, String labelText, Boolean summary, Int32 numLines, String[] quickAnswers)
        {
            addLabel(controlName, labelText);
            // Each line past the first adds 13 pixels. For example, 1 line gives 20 pixels and 3
            // lines give 20 + 2 * 13 = 46.
            Int32 height = 20 + (numLines - 1) * 13;


            Int32 editBoxWidth = richTextBoxWidth;
            // Narrows the box by 80 pixels to make room for the summary controls. With a width of
            // 800, a summary box spans 170 to 690, and the combo box starts at 705.
            if (summary)
                editBoxWidth -= 80;
            
            RichTextBoxEx editBox = addRichTextBox(InterfaceBuilder.inputColumnX, y, editBoxWidth, height, controlName, labelText, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            // Only the first Text call on a form sets firstControl. Number, Time and Currency
            // boxes never do.
            if (mainForm.firstControl == null)
                mainForm.firstControl = editBox;


            // populate quick answers if necessary
            if (quickAnswers != null)
                populateQuickAnswers(controlName, quickAnswers);


            // The summary controls are anchored top-right, so they stay pinned to the right edge
            // while the left-and-right anchored edit box stretches.
            if (summary)
            {
                // add summary page details edit button
                ComboBox summaryPageDetailsEdit = new ComboBox();
                // Placed at formWidth - 95. At a width of 800 the combo box covers 705 to 740, and
                // the link starts at 752.
                summaryPageDetailsEdit.Location = new System.Drawing.Point(formWidth - 95, y);
                summaryPageDetailsEdit.Name = controlName + "_summary";
                // Because of DropDownList, the user can only pick the blank entry, "1" or "2".
                summaryPageDetailsEdit.Items.Add("");
                summaryPageDetailsEdit.Items.Add("1");
                summaryPageDetailsEdit.Items.Add("2");
                summaryPageDetailsEdit.Width = 35;
                summaryPageDetailsEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // TabStop is false, so tabbing moves between text boxes without stopping at the
                // priority box.
                summaryPageDetailsEdit.TabStop = false;
                summaryPageDetailsEdit.FormattingEnabled = true;
                summaryPageDetailsEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                summaryPageDetailsEdit.TextChanged += new EventHandler(mainForm.comboBox_TextChanged);
                summaryPageDetailsEdit.SelectedIndexChanged += new EventHandler(mainForm.comboBox_SelectedIndexChanged);
                // when the control gains the focus...
                //      hides the text editing controls
                //      enables the big summary editor, if visible
                summaryPageDetailsEdit.GotFocus += this.clearActiveRichTextBoxEvHandler;
                summaryPageDetailsEdit.GotFocus += this.disableBigEditorEvHandler;
                summaryPageDetailsEdit.GotFocus += this.updateTreeviewEvHandler;


                // add edit link
                Label summaryPageDetailsEditLink = new Label();
                summaryPageDetailsEditLink.AutoSize = true;
                // Raised 2 pixels to line its text up with the combo box's text.
                summaryPageDetailsEditLink.Location = new System.Drawing.Point(formWidth - 48, y + 2);
                summaryPageDetailsEditLink.Cursor = System.Windows.Forms.Cursors.Hand;
                summaryPageDetailsEditLink.Font = labelFont;
                summaryPageDetailsEditLink.ForeColor = System.Drawing.Color.Black;
                summaryPageDetailsEditLink.Name = controlName + "_edit";
                summaryPageDetailsEditLink.Text = "edit";
                summaryPageDetailsEditLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                // The link starts hidden and is created together with the combo box for every
                // summary field.
                summaryPageDetailsEditLink.Visible = false;
                summaryPageDetailsEditLink.Click += new EventHandler(mainForm.editLabel_Click);

                // add to form
                mainForm.MainPanel.Controls.Add(summaryPageDetailsEditLink);
                mainForm.MainPanel.Controls.Add(summaryPageDetailsEdit);

                // create tooltips
                mainForm.toolTip.SetToolTip(summaryPageDetailsEdit, "Summary Page Priority");
                mainForm.toolTip.SetToolTip(summaryPageDetailsEditLink, "Edit this item's summary page info");

                // store in dictionary in mainForm
                mainForm.interfaceControls.Add(summaryPageDetailsEdit.Name, summaryPageDetailsEdit);
                // Both summary controls are keyed by controlName plus a suffix ("_summary",
                // "_edit"), so they can be found from the text box's name.
                mainForm.interfaceControls.Add(summaryPageDetailsEditLink.Name, summaryPageDetailsEditLink);
            }

            // The extra 7 pixels are the gap before the next row. A one-line box advances y by 27.
            y += height + 7;
        }

        /// <summary>
        /// Adds an image area to the form containing the small image, 2 buttons, and a label.
        /// </summary>
        /// <param name="labelText">Text of the label to the left of the image.</param>
        public void Image(String controlName, String labelText)
        {
            // Fixed image area height. Together with the 6-pixel gap added at the end, y advances
            // by 156.
            Int32 height = 150;
            Int32 buttonWidth = 75;
            Int32 buttonHeight = 25;
            Int32 scrollBarWidth = 20;

            Label label = new Label();
            label.AutoSize = false;
            label.Location = new System.Drawing.Point(InterfaceBuilder.labelX, y);
            // The label spans the full 150-pixel height, with its text aligned top-right beside
            // the image.
            label.Size = new System.Drawing.Size(InterfaceBuilder.inputColumnX - InterfaceBuilder.labelX - 20, height);
            label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            label.Name = controlName + "_label";
            // Unlike addLabel, the colon is always appended, even when the text ends in "?".
            label.Text = labelText + ":";
            label.Click += new EventHandler(mainForm.setFocusToMainPanel);
            mainForm.MainPanel.Controls.Add(label);


            VisualStylePanel imagePanel = new VisualStylePanel();
            imagePanel.Location = new System.Drawing.Point(InterfaceBuilder.inputColumnX, y);
            // Leaves room for the buttons, the scroll bar and a 6-pixel gap. With inputColumnWidth
            // 630 the panel is 630 - 75 - 20 - 6 = 529 wide and ends at 699, just before the
            // buttons at 705.
            imagePanel.Size = new Size(inputColumnWidth - buttonWidth - scrollBarWidth - 6, height);
            imagePanel.TabStop = false;
            imagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The panel name uses y, not controlName, so the panel itself is not looked up by
            // field name.
            imagePanel.Name = "panel_" + y;
            mainForm.MainPanel.Controls.Add(imagePanel);


            PictureBox image = new PictureBox();
            image.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // The picture fills its wrapping panel and zooms the image to fit without distortion.
            image.Dock = DockStyle.Fill;
            image.Name = controlName;
            image.TabStop = false;
            image.BackColor = System.Drawing.SystemColors.Window;
            image.SizeMode = PictureBoxSizeMode.Zoom;           // http://www.dotnetperls.com/picturebox
            imagePanel.Controls.Add(image);
            // Only the PictureBox is registered, under the bare controlName. The buttons are found
            // through their own names.
            mainForm.interfaceControls.Add(image.Name, image);


            Button buttonChoose = new Button();
            // The buttons sit in a column flush left of the scroll bar area and are anchored right
            // so they follow the edge.
            buttonChoose.Location = new System.Drawing.Point(formWidth - buttonWidth - scrollBarWidth, y);
            buttonChoose.Name = controlName + "_choose";
            buttonChoose.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            buttonChoose.Text = "Choose ...";
            buttonChoose.UseVisualStyleBackColor = true;
            buttonChoose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonChoose.Click += new EventHandler(mainForm.imageChooseButton_Click);
            // Focusing a non-text control runs the same three handlers as the other non-text
            // controls, instead of the rich-text-box focus handlers.
            buttonChoose.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonChoose.GotFocus += this.disableBigEditorEvHandler;
            buttonChoose.GotFocus += this.updateTreeviewEvHandler;
            mainForm.MainPanel.Controls.Add(buttonChoose);

            Button buttonClear = new Button();
            // The Clear button sits one button height plus 4 pixels below Choose, at y + 29.
            buttonClear.Location = new System.Drawing.Point(formWidth - buttonWidth - scrollBarWidth, y + buttonHeight + 4);
            buttonClear.Name = controlName + "_clear";
            buttonClear.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            buttonClear.Text = "Clear";
            buttonClear.UseVisualStyleBackColor = true;
            buttonClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonClear.Click += new EventHandler(mainForm.imageClearButton_Click);
            buttonClear.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonClear.GotFocus += this.disableBigEditorEvHandler;
            buttonClear.GotFocus += this.updateTreeviewEvHandler;
            mainForm.MainPanel.Controls.Add(buttonClear);

            // The 6-pixel gap follows the 150-pixel image area.
            y += height + 6;
        }

        /// <summary>
        /// Adds a number control to the form.
        /// </summary>
        /// <param name="labelText">Text to tell the inspector what manner of info to enter.</param>
        public void Number(String controlName, String labelText)
        {
            // Adds a label and a fixed 60-by-20 rich text box that is anchored left only, so it
            // keeps its width when the panel resizes. validateNumber runs on every text change.
            addLabel(controlName, labelText);

            RichTextBoxEx editBox = addRichTextBox(InterfaceBuilder.inputColumnX, y, 60, 20, controlName, labelText, AnchorStyles.Top | AnchorStyles.Left);
            editBox.TextChanged += new EventHandler(mainForm.validateNumber);

            // A 20-pixel box plus a 5-pixel gap.
            y += 25;
        }

        /// <summary>
        /// Adds an empty space between the two columns (input column and label column).
        /// </summary>
        public void EmptySpace()
        {
            // workaround for the empty space between the label and input columns being a dead zone
            y += 20;
            // The label is placed after y has advanced, in the label column, so that area holds a
            // control rather than being empty.
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(labelX, y);
            l.Name = "label_" + y;
            l.Text = ".";
            // Text in the panel's own background color keeps the "." invisible while the label
            // still occupies space.
            l.ForeColor = mainForm.MainPanel.BackColor;
            mainForm.MainPanel.Controls.Add(l);
        }

        /// <summary>
        /// Adds a control with "Yes" and "No" boxes.
        /// </summary>
        public void YesNo(String controlName, String labelText)
        {
            // A one-line text field with two quick answers. It has no summary controls.
            String[] quickAnswers = { "Yes", "No" };

            Text(controlName, labelText, false, 1, quickAnswers);
        }

        /// <summary>
        /// Adds a control with "On" and "Off" boxes.
        /// </summary>
        public void OnOff(String controlName, String labelText)
        {
            // Same as YesNo, but with "On" and "Off" as the quick answers.
            String[] quickAnswers = { "On", "Off" };

            Text(controlName, labelText, false, 1, quickAnswers);
        }

        /// <summary>
        /// Adds a grid of 4 pictures to the form, with 2 columns and 2 rows each containing a small image and "Choose", "Annotate" and "Clear" buttons.
        /// </summary>
        /// <param name="labelText">Text of the label to the left of the pictures.</param>
        public void ImageGroup(String controlName, String labelText)
        {
            // Builds a 2-by-2 grid in which each cell pairs a zoomed picture with a vertical stack
            // of Choose, Annotate and Clear buttons, all inside one TableLayoutPanel anchored to
            // both sides.
            Int32 scrollBarWidth = 20;
            Int32 imageWidth = 150;
            Int32 imageMargin = 5;
            Int32 buttonWidth = 75;
            Int32 buttonHeight = 25;
            // Two 150-pixel rows plus a 5-pixel margin gives 305. This sets the label height and,
            // with the final 6-pixel gap, an advance of 311.
            Int32 height = imageWidth * 2 + imageMargin;


            Label label = new Label();
            label.AutoSize = false;
            label.Location = new System.Drawing.Point(InterfaceBuilder.labelX, y);
            label.Size = new System.Drawing.Size(InterfaceBuilder.inputColumnX - InterfaceBuilder.labelX - 20, height);
            label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            label.Name = controlName + "_label";
            label.Text = labelText + ":";
            mainForm.MainPanel.Controls.Add(label);

            Size buttonSize = new Size(buttonWidth, buttonHeight);
            Button buttonChoose1 = new Button();
            // Button names are controlName, the cell number 1 to 4, and an action suffix, while
            // the pictures use controlName plus the cell number alone. The cells are numbered left
            // to right, top to bottom.
            buttonChoose1.Name = controlName + "1_choose";
            buttonChoose1.Size = buttonSize;
            buttonChoose1.Text = "Choose ...";
            buttonChoose1.UseVisualStyleBackColor = true;
            buttonChoose1.Click += new EventHandler(mainForm.imageChooseButton_Click);
            buttonChoose1.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonChoose1.GotFocus += this.disableBigEditorEvHandler;
            buttonChoose1.GotFocus += this.updateTreeviewEvHandler;
            Button buttonAnnotate1 = new Button();
            buttonAnnotate1.Name = controlName + "1_annotate";
            buttonAnnotate1.Size = buttonSize;
            buttonAnnotate1.Text = "Annotate ...";
            buttonAnnotate1.UseVisualStyleBackColor = true;
            buttonAnnotate1.Click += new EventHandler(mainForm.imageAnnotateButton_Click);
            buttonAnnotate1.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonAnnotate1.GotFocus += this.disableBigEditorEvHandler;
            buttonAnnotate1.GotFocus += this.updateTreeviewEvHandler;
            Button buttonClear1 = new Button();
            buttonClear1.Name = controlName + "1_clear";
            buttonClear1.Size = buttonSize;
            buttonClear1.Text = "Clear";
            buttonClear1.UseVisualStyleBackColor = true;
            buttonClear1.Click += new EventHandler(mainForm.imageClearButton_Click);
            buttonClear1.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonClear1.GotFocus += this.disableBigEditorEvHandler;
            buttonClear1.GotFocus += this.updateTreeviewEvHandler;

            Button buttonChoose2 = new Button();
            buttonChoose2.Name = controlName + "2_choose";
            buttonChoose2.Size = buttonSize;
            buttonChoose2.Text = "Choose ...";
            buttonChoose2.UseVisualStyleBackColor = true;
            buttonChoose2.Click += new EventHandler(mainForm.imageChooseButton_Click);
            buttonChoose2.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonChoose2.GotFocus += this.disableBigEditorEvHandler;
            buttonChoose2.GotFocus += this.updateTreeviewEvHandler;
            Button buttonAnnotate2 = new Button();
            buttonAnnotate2.Name = controlName + "2_annotate";
            buttonAnnotate2.Size = buttonSize;
            buttonAnnotate2.Text = "Annotate ...";
            buttonAnnotate2.UseVisualStyleBackColor = true;
            buttonAnnotate2.Click += new EventHandler(mainForm.imageAnnotateButton_Click);
            buttonAnnotate2.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonAnnotate2.GotFocus += this.disableBigEditorEvHandler;
            buttonAnnotate2.GotFocus += this.updateTreeviewEvHandler;
            Button buttonClear2 = new Button();
            buttonClear2.Name = controlName + "2_clear";
            buttonClear2.Size = buttonSize;
            buttonClear2.Text = "Clear";
            buttonClear2.UseVisualStyleBackColor = true;
            buttonClear2.Click += new EventHandler(mainForm.imageClearButton_Click);
            buttonClear2.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonClear2.GotFocus += this.disableBigEditorEvHandler;
            buttonClear2.GotFocus += this.updateTreeviewEvHandler;

            Button buttonChoose3 = new Button();
            buttonChoose3.Name = controlName + "3_choose";
            buttonChoose3.Size = buttonSize;
            buttonChoose3.Text = "Choose ...";
            buttonChoose3.UseVisualStyleBackColor = true;
            buttonChoose3.Click += new EventHandler(mainForm.imageChooseButton_Click);
            buttonChoose3.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonChoose3.GotFocus += this.disableBigEditorEvHandler;
            buttonChoose3.GotFocus += this.updateTreeviewEvHandler;
            Button buttonAnnotate3 = new Button();
            buttonAnnotate3.Name = controlName + "3_annotate";
            buttonAnnotate3.Size = buttonSize;
            buttonAnnotate3.Text = "Annotate ...";
            buttonAnnotate3.UseVisualStyleBackColor = true;
            buttonAnnotate3.Click += new EventHandler(mainForm.imageAnnotateButton_Click);
            buttonAnnotate3.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonAnnotate3.GotFocus += this.disableBigEditorEvHandler;
            buttonAnnotate3.GotFocus += this.updateTreeviewEvHandler;
            Button buttonClear3 = new Button();
            buttonClear3.Name = controlName + "3_clear";
            buttonClear3.Size = buttonSize;
            buttonClear3.Text = "Clear";
            buttonClear3.UseVisualStyleBackColor = true;
            buttonClear3.Click += new EventHandler(mainForm.imageClearButton_Click);
            buttonClear3.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonClear3.GotFocus += this.disableBigEditorEvHandler;
            buttonClear3.GotFocus += this.updateTreeviewEvHandler;

            Button buttonChoose4 = new Button();
            buttonChoose4.Name = controlName + "4_choose";
            buttonChoose4.Size = buttonSize;
            buttonChoose4.Text = "Choose ...";
            buttonChoose4.UseVisualStyleBackColor = true;
            buttonChoose4.Click += new EventHandler(mainForm.imageChooseButton_Click);
            buttonChoose4.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonChoose4.GotFocus += this.disableBigEditorEvHandler;
            buttonChoose4.GotFocus += this.updateTreeviewEvHandler;
            Button buttonAnnotate4 = new Button();
            buttonAnnotate4.Name = controlName + "4_annotate";
            buttonAnnotate4.Size = buttonSize;
            buttonAnnotate4.Text = "Annotate ...";
            buttonAnnotate4.UseVisualStyleBackColor = true;
            buttonAnnotate4.Click += new EventHandler(mainForm.imageAnnotateButton_Click);
            buttonAnnotate4.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonAnnotate4.GotFocus += this.disableBigEditorEvHandler;
            buttonAnnotate4.GotFocus += this.updateTreeviewEvHandler;
            Button buttonClear4 = new Button();
            buttonClear4.Name = controlName + "4_clear";
            buttonClear4.Size = buttonSize;
            buttonClear4.Text = "Clear";
            buttonClear4.UseVisualStyleBackColor = true;
            buttonClear4.Click += new EventHandler(mainForm.imageClearButton_Click);
            buttonClear4.GotFocus += this.clearActiveRichTextBoxEvHandler;
            buttonClear4.GotFocus += this.disableBigEditorEvHandler;
            buttonClear4.GotFocus += this.updateTreeviewEvHandler;



            // create flows
            FlowLayoutPanel flow1 = new FlowLayoutPanel();
            // Each FlowLayoutPanel stacks its three buttons vertically in the cell beside a
            // picture.
            flow1.FlowDirection = FlowDirection.TopDown;
            flow1.Name = "flowLayoutPanel1_" + y;
            // The flow is 85 wide, matching the table's fixed button columns, and 3 * 25 + 20 = 95
            // high, leaving room for the margins between buttons.
            flow1.Size = new Size(buttonWidth + 10, buttonHeight * 3 + 20);
            flow1.Controls.Add(buttonChoose1);
            flow1.Controls.Add(buttonAnnotate1);
            flow1.Controls.Add(buttonClear1);

            FlowLayoutPanel flow2 = new FlowLayoutPanel();
            flow2.FlowDirection = FlowDirection.TopDown;
            flow2.Name = "flowLayoutPanel2_" + y;
            flow2.Size = new Size(buttonWidth + 10, buttonHeight * 3 + 20);
            flow2.Controls.Add(buttonChoose2);
            flow2.Controls.Add(buttonAnnotate2);
            flow2.Controls.Add(buttonClear2);

            FlowLayoutPanel flow3 = new FlowLayoutPanel();
            flow3.FlowDirection = FlowDirection.TopDown;
            flow3.Name = "flowLayoutPanel3_" + y;
            flow3.Size = new Size(buttonWidth + 10, buttonHeight * 3 + 20);
            flow3.Controls.Add(buttonChoose3);
            flow3.Controls.Add(buttonAnnotate3);
            flow3.Controls.Add(buttonClear3);

            FlowLayoutPanel flow4 = new FlowLayoutPanel();
            flow4.FlowDirection = FlowDirection.TopDown;
            flow4.Name = "flowLayoutPanel4_" + y;
            flow4.Size = new Size(buttonWidth + 10, buttonHeight * 3 + 20);
            flow4.Controls.Add(buttonChoose4);
            flow4.Controls.Add(buttonAnnotate4);
            flow4.Controls.Add(buttonClear4);



            // create image panels      
            PictureBox image1 = new PictureBox();
            image1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            image1.Dock = DockStyle.Fill;
            // Only the four pictures are registered in interfaceControls. The buttons, flows and
            // panels are reached through the table.
            image1.Name = controlName + "1";
            image1.TabStop = false;
            image1.BackColor = System.Drawing.SystemColors.Window;
            image1.SizeMode = PictureBoxSizeMode.Zoom;           // http://www.dotnetperls.com/picturebox
            mainForm.interfaceControls.Add(image1.Name, image1);

            PictureBox image2 = new PictureBox();
            image2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            image2.Dock = DockStyle.Fill;
            image2.Name = controlName + "2";
            image2.TabStop = false;
            image2.BackColor = System.Drawing.SystemColors.Window;
            image2.SizeMode = PictureBoxSizeMode.Zoom;           // http://www.dotnetperls.com/picturebox
            mainForm.interfaceControls.Add(image2.Name, image2);

            PictureBox image3 = new PictureBox();
            image3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            image3.Dock = DockStyle.Fill;
            image3.Name = controlName + "3";
            image3.TabStop = false;
            image3.BackColor = System.Drawing.SystemColors.Window;
            image3.SizeMode = PictureBoxSizeMode.Zoom;           // http://www.dotnetperls.com/picturebox
            mainForm.interfaceControls.Add(image3.Name, image3);

            PictureBox image4 = new PictureBox();
            image4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            image4.Dock = DockStyle.Fill;
            image4.Name = controlName + "4";
            image4.TabStop = false;
            image4.BackColor = System.Drawing.SystemColors.Window;
            image4.SizeMode = PictureBoxSizeMode.Zoom;           // http://www.dotnetperls.com/picturebox
            mainForm.interfaceControls.Add(image4.Name, image4);


            // create surrounding panels for visual style
            VisualStylePanel panel1 = new VisualStylePanel();
            // Each picture is wrapped in a VisualStylePanel that fills its table cell, as with the
            // single Image control.
            panel1.TabStop = false;
            panel1.Dock = DockStyle.Fill;
            panel1.Controls.Add(image1);

            VisualStylePanel panel2 = new VisualStylePanel();
            panel2.TabStop = false;
            panel2.Dock = DockStyle.Fill;
            panel2.Controls.Add(image2);

            VisualStylePanel panel3 = new VisualStylePanel();
            panel3.TabStop = false;
            panel3.Dock = DockStyle.Fill;
            panel3.Controls.Add(image3);

            VisualStylePanel panel4 = new VisualStylePanel();
            panel4.TabStop = false;
            panel4.Dock = DockStyle.Fill;
            panel4.Controls.Add(image4);


            // add all those flows and panels to a table layout to produce the desired grid
            TableLayoutPanel table = new TableLayoutPanel();
            // Anchored left and right, so the two percentage columns grow and shrink with the
            // panel.
            table.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            table.ColumnCount = 4;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // The button columns are fixed at 85 pixels. With a table width of 610, the picture
            // columns split the remaining 440 into 220 each.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, buttonWidth + 10));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, buttonWidth + 10));
            table.Location = new System.Drawing.Point(InterfaceBuilder.inputColumnX, y);
            table.Name = "tableLayoutPanel_" + y;
            table.RowCount = 2;
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            // The table is the input column width less the scroll bar, and two image rows tall
            // (300). Each row is 50 percent, giving 150 pixels per row.
            table.Size = new Size(inputColumnWidth - scrollBarWidth, imageWidth * 2);
            // The columns alternate picture, buttons, picture, buttons. Cells 1 and 2 are on the
            // top row, cells 3 and 4 on the bottom.
            table.Controls.Add(panel1, 0, 0);
            table.Controls.Add(flow1, 1, 0);
            table.Controls.Add(panel2, 2, 0);
            table.Controls.Add(flow2, 3, 0);
            table.Controls.Add(panel3, 0, 1);
            table.Controls.Add(flow3, 1, 1);
            table.Controls.Add(panel4, 2, 1);
            table.Controls.Add(flow4, 3, 1);
            mainForm.MainPanel.Controls.Add(table);



            // Advances past the 305-pixel block and a 6-pixel gap.
            y += height + 6;
        }

        /// <summary>
        /// Add a date control to the form.
        /// </summary>
        public void Date(String controlName, String labelText)
        {
            // label
            this.addLabel(controlName, labelText);


            // date
            DateTimePicker dateBox = new DateTimePicker();
            // The picker is 200 pixels wide and anchored by default. It is not built through
            // addRichTextBox, so it gets no entry in interfaceControlsLabels,
            // interfaceControlsDescriptions or firstControlUnderHeading.
            dateBox.Location = new System.Drawing.Point(InterfaceBuilder.inputColumnX, y);
            dateBox.Name = controlName;
            dateBox.Size = new System.Drawing.Size(200, 20);
            // A date change marks the document dirty straight away. Text boxes do the same through
            // their TextChanged handler.
            dateBox.ValueChanged += this.setDirtyFlagEvHandler;
            dateBox.GotFocus += this.clearActiveRichTextBoxEvHandler;
            dateBox.GotFocus += this.disableBigEditorEvHandler;
            dateBox.GotFocus += this.updateTreeviewEvHandler;
            // The picker is registered under the plain controlName.
            mainForm.MainPanel.Controls.Add(dateBox);


            // store
            mainForm.interfaceControls.Add(dateBox.Name, dateBox);


            // update y
            y += 25;
        }

        /// <summary>
        /// Add a time control (with perfunctory validation) to the form.
        /// </summary>
        public void Time(String controlName, String labelText)
        {
            // label
            this.addLabel(controlName, labelText);


            // time
            RichTextBoxEx timeBox = addRichTextBox(InterfaceBuilder.inputColumnX, y, 60, 21, controlName, labelText, AnchorStyles.Top | AnchorStyles.Left);
            // The time box is 60 by 21 and registered by addRichTextBox under controlName.
            // validateTime runs on every text change.
            timeBox.TextChanged += new EventHandler(mainForm.validateTime);


            // am / pm combobox
            ComboBox amPmOption = new ComboBox();
            amPmOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            amPmOption.FormattingEnabled = true;
            amPmOption.Items.AddRange(new object[] { "AM", "PM"});
            // The AM/PM list sits 5 pixels right of the time box: 170 + 60 + 5 = 235.
            amPmOption.Location = new System.Drawing.Point(InterfaceBuilder.inputColumnX + timeBox.Width + 5, y);
            amPmOption.Name = controlName + "AmPm";
            amPmOption.Size = new System.Drawing.Size(60, 20);
            amPmOption.TextChanged += new EventHandler(mainForm.comboBox_TextChanged);
            amPmOption.SelectedIndexChanged += new EventHandler(mainForm.comboBox_SelectedIndexChanged);
            amPmOption.GotFocus += this.clearActiveRichTextBoxEvHandler;
            amPmOption.GotFocus += this.disableBigEditorEvHandler;
            amPmOption.GotFocus += this.updateTreeviewEvHandler;
            mainForm.MainPanel.Controls.Add(amPmOption);


            // store controls
            mainForm.interfaceControls.Add(amPmOption.Name, amPmOption);


            // update y
            y += 26;
        }

        /// <summary>
        /// Add a currency control to the form.
        /// </summary>
        public void Currency(String controlName, String labelText)
        {
            // label
            this.addLabel(controlName, labelText);


            // dollar sign
            Label dollarSignLabel = new Label();
            // AutoSize lets the "$" label take only the width its text needs. The edit box then
            // starts 5 pixels past that width.
            dollarSignLabel.AutoSize = true;
            dollarSignLabel.Location = new System.Drawing.Point(InterfaceBuilder.inputColumnX, y);
            dollarSignLabel.Name = controlName + "_dollarSignLabel";
            dollarSignLabel.Text = "$";
            dollarSignLabel.Click += new EventHandler(mainForm.setFocusToMainPanel);
            mainForm.MainPanel.Controls.Add(dollarSignLabel);


            // text box
            RichTextBoxEx editBox = addRichTextBox(InterfaceBuilder.inputColumnX + dollarSignLabel.Width + 5, y, 60, 20, controlName, labelText, AnchorStyles.Top | AnchorStyles.Left);
            // validateCurrency runs on each change. standardizeCurrency runs when the box loses
            // focus.
            editBox.TextChanged += new EventHandler(mainForm.validateCurrency);
            // Standardizing on LostFocus, not TextChanged, reformats the value once the user
            // leaves the box rather than while typing.
            editBox.LostFocus += new EventHandler(mainForm.standardizeCurrency);


            // A 20-pixel box plus a 5-pixel gap.
            y += 25;
        }

        /// <summary>
        /// Add the reporting controls relevant to the specified report description.
        /// </summary>
        /// <param name="reportDescription"></param>
        public void ReportDescription(ReportDescription reportDescription)
        {
            // Emits the report title as an H1 heading and each section title as an H2 heading, in
            // order. Each question becomes a summary-enabled Text field or an ImageGroup.
            this.H1(reportDescription.title);

            foreach (ReportSection section in reportDescription.sectionsInOrder)
            {
                this.H2(section.title);

                foreach (ReportQuestion question in section.questionsInOrder)
                {
                    // The type match is exact and case-sensitive. Questions of any other type are
                    // skipped and produce no control. An empty answer list still gives a non-null
                    // array, so an empty quick-answer entry is registered.
                    if (question.type == "Text")
                        this.Text(question.variable, question.description, true, question.lines, question.answers.ToArray());
                    else if (question.type == "ImageGroup")
                        this.ImageGroup(question.variable, question.description);
                }
            }
        }

        /// <summary>
        /// Create and style a rich text box with the specified bounds; store a reference and add it to the form.
        /// </summary>
        private RichTextBoxEx addRichTextBox(Int32 x_dim, Int32 y_dim, Int32 width, Int32 height, String controlName, String labelText, AnchorStyles anchor)
        {
            // Central factory for every rich text box on the form. It positions, anchors and names
            // the box, wires the focus and change handlers, adds it to the panel and registers it
            // with mainForm by controlName.
            RichTextBoxEx textBox = new RichTextBoxEx();
            textBox.Location = new System.Drawing.Point(x_dim, y_dim);
            textBox.Anchor = anchor;
            textBox.Size = new System.Drawing.Size(width, height);
            textBox.Name = controlName;
            // On focus, the four handlers run in subscription order: enable formatting buttons,
            // set the active box, update the big editor, then update the tree view.
            textBox.GotFocus += enableFormattingButtonsEvHandler;
            textBox.GotFocus += setActiveRichTextBoxEvHandler;
            textBox.GotFocus += updateBigEditorEvHandler;
            textBox.GotFocus += updateTreeviewEvHandler;
            // Every edit both marks the document dirty and refreshes the big editor.
            textBox.TextChanged += this.setDirtyFlagEvHandler;
            textBox.TextChanged += this.updateBigEditorEvHandler;
            mainForm.MainPanel.Controls.Add(textBox);

            // The text box, its label text and its description are all keyed by controlName, so
            // each name should be built only once per form.
            mainForm.interfaceControls.Add(textBox.Name, textBox);
            mainForm.interfaceControlsLabels.Add(controlName, labelText);
            // The description joins the current H1, the current H2 and the label with commas, for
            // example "Site,Roof,Condition". A heading not yet set contributes an empty part.
            mainForm.interfaceControlsDescriptions.Add(controlName, currentH1 + "," + currentH2 + "," + labelText);

            // Only the first text box under each H2 title is kept. Two subheadings with the same
            // title under different H1 headings share one entry.
            if (!mainForm.firstControlUnderHeading.ContainsKey(currentH2))
                mainForm.firstControlUnderHeading.Add(currentH2, textBox);

            return textBox;
        }


        /// <summary>
        /// Add a label to the left of the box ...
        /// </summary>
        private void addLabel(String controlName, String labelText)
        {
            // Adds the right-aligned label that sits in the label column beside an input control.
            // Clicking it runs setFocusToMainPanel.
            Label lbl = new Label();
            lbl.AutoSize = false;
            lbl.Click += new EventHandler(mainForm.setFocusToMainPanel);
            // Starting 10 pixels above y with a height of 32 centers the label text around y + 6,
            // roughly level with a 20-pixel box at y.
            lbl.Location = new System.Drawing.Point(InterfaceBuilder.labelX, y - 10);
            lbl.Size = new System.Drawing.Size(InterfaceBuilder.inputColumnX - InterfaceBuilder.labelX - 20, 32);
            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lbl.Name = controlName + "_label";
            // A colon is appended unless the text already ends in "?". For example, "Age" becomes
            // "Age:", while "Occupied?" stays unchanged.
            if (!labelText.EndsWith("?"))
                labelText += ":";
            lbl.Text = labelText;
            mainForm.MainPanel.Controls.Add(lbl);
        }



        /// <summary>
        /// Turns each quick answer into a TreeNode and registers the array in mainForm.quickAnswers
        /// under the control's name. For example, YesNo registers two nodes, "Yes" and "No".
        /// </summary>
        private void populateQuickAnswers(String controlName, String[] quickAnswers)
        {
            // create array of nodes
            TreeNode[] quickAnswerNodes = new TreeNode[quickAnswers.Length];
            for (int i = 0; i < quickAnswers.Length; i++)
            {
                // Each node's tooltip repeats its text, so the full answer is still readable if
                // the node is shown truncated.
                quickAnswerNodes[i] = new TreeNode(quickAnswers[i]);
                quickAnswerNodes[i].ToolTipText = quickAnswers[i];
            }
            
            // add it to the main form's global collection
            mainForm.quickAnswers.Add(controlName, quickAnswerNodes);
        }
    }
}
