/*
 * Drives the main inspection form through its controls and checks what the user would see. The
 * areas covered are start-up dialogs and the window title, the heading combo box, mirroring into
 * the large editor, input error marks, fee rounding, the formatting buttons, the panel scroll
 * keys, the quick-answer tool box, edits to priority summaries, and picture annotation. Each test
 * creates its form inside a DialogAnswerer scope, so modal dialogs get scripted results, and
 * disposes the form before that scope closes. Private members are reached by name through the
 * TestSupport helpers field, call, control and mouse.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static TelveDex.Tests.TestSupport;

namespace TelveDex.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void startOffersOptionsOnceAndListsEveryHeading()
        {
            // Turning the start-up flag on lets showing the form offer the options dialog. The
            // later check that the flag reads false shows that one showing clears it, which is the
            // "once" in the test name.
            RegistrySettings.ShowOptionsAtStartup = true;
            // The options dialog is cancelled, so no settings change. Every other dialog, such as
            // the evaluation notice, is answered OK.
            using (DialogAnswerer answerer = new DialogAnswerer(form => form is OptionsForm ? DialogResult.Cancel : DialogResult.OK))
            {
                MainForm form = new MainForm();
                form.Show();
                // Pumps the queued window messages so work posted while the form was shown has
                // finished before anything is checked.
                Application.DoEvents();

                Assert.Contains(answerer.Seen, text => text.StartsWith("Unregistered Evaluation Version: "));
                Assert.Contains("SOLMEREN Home Inspector Options: OptionsForm", answerer.Seen);
                Assert.False(RegistrySettings.ShowOptionsAtStartup);
                // A fresh form has no [modified] marker in its title. Compare the test below,
                // where an edit adds one.
                Assert.Equal("Untitled - SOLMEREN Home Inspector", form.Text);

                // Top-level headings appear as written. Subsections are indented by three spaces,
                // as "   Roof Covering" shows.
                ComboBox.ObjectCollection headings = form.toolStripComboBox.Items;
                Assert.Equal("General Information", headings[0]);
                foreach (string title in new string[] { "Structure", "Roofing", "Plumbing", "Heating/Air Conditioning", "Electrical", "Interiors",
                                                        "Kitchens", "Bathrooms", "Garage/Carport", "Grounds", "Pools/Hot Tubs" })
                {
                    Assert.True(headings.Contains(title), title);
                    // reportDescriptionsByTitle uses the same titles as the combo box, and each
                    // entry must hold at least one section.
                    Assert.True(form.reportDescriptionsByTitle[title].sectionsInOrder.Count > 0);
                }
                Assert.True(headings.Contains("   Roof Covering"));
                form.Dispose();
            }
        }

        [Fact]
        public void fieldsMirrorTheBigEditorAndMarkTheReportModified()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                RichTextBoxEx clientName = control<RichTextBoxEx>(form, "clientName");
                RichTextBox bigEditor = (RichTextBox)field(form, "richTextBox");

                // Focusing the field links it to the large editor. Text typed into the field then
                // appears there, and text set in the editor is written back to the field.
                focus(clientName);
                clientName.Text = "Jane Doe";
                Assert.Equal("Jane Doe", bigEditor.Text);

                bigEditor.Text = "John Doe";
                Assert.Equal("John Doe", clientName.Text);
                // The write-back counts as a user edit, so the title gains the [modified] marker.
                Assert.Equal("Untitled [modified] - SOLMEREN Home Inspector", form.Text);
                form.Dispose();
            }
        }

        [Fact]
        public void badNumbersAndTimesAreMarkedAndFeesGetCents()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                ErrorProvider errors = (ErrorProvider)field(form, "errorProvider");
                RichTextBoxEx squareFeet = control<RichTextBoxEx>(form, "squareFeet");
                RichTextBoxEx time = control<RichTextBoxEx>(form, "timeScheduled");
                RichTextBoxEx fee = control<RichTextBoxEx>(form, "inspectionFee");

                // A letter makes the square footage invalid and sets an error message. A number
                // with a thousands comma such as "2,400" clears the message.
                squareFeet.Text = "12a";
                Assert.NotEqual("", errors.GetError(squareFeet));
                squareFeet.Text = "2,400";
                Assert.Equal("", errors.GetError(squareFeet));

                // "13:00" is rejected while "9:05" passes, which fits the separate AM/PM box
                // beside the time field.
                time.Text = "13:00";
                Assert.NotEqual("", errors.GetError(time));
                time.Text = "9:05";
                Assert.Equal("", errors.GetError(time));

                // A comma is not taken as a decimal point here, so "1,25" is flagged.
                fee.Text = "1,25";
                Assert.NotEqual("", errors.GetError(fee));
                // standardizeCurrency pads to two decimals: "125" becomes "125.00" and "12."
                // becomes "12.00". "18.50" stays as it is, and an empty field stays empty rather
                // than turning into a zero amount.
                foreach (string[] pair in new string[][] { new[] { "125", "125.00" }, new[] { "12.", "12.00" }, new[] { "18.50", "18.50" }, new[] { "", "" } })
                {
                    fee.Text = pair[0];
                    form.standardizeCurrency(fee, EventArgs.Empty);
                    Assert.Equal(pair[1], fee.Text);
                }
                form.Dispose();
            }
        }

        [Fact]
        public void formattingButtonsToggleTheSelectionsStyle()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                RichTextBoxEx clientName = control<RichTextBoxEx>(form, "clientName");
                focus(clientName);
                clientName.Text = "Jane Doe";
                // Selects "Jane", the first four characters, and leaves the rest unselected.
                clientName.Select(0, 4);

                // Each toolbar handler toggles one style on the selection. The three together give
                // bold, italic and underline at once.
                call(form, "ToolBar_Bold_Click", null, EventArgs.Empty);
                call(form, "ToolBar_Italic_Click", null, EventArgs.Empty);
                call(form, "ToolBar_Underline_Click", null, EventArgs.Empty);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, clientName.SelectionFont.Style);

                // A second Bold click removes only bold, and italic and underline remain.
                call(form, "ToolBar_Bold_Click", null, EventArgs.Empty);
                Assert.False(clientName.SelectionFont.Bold);
                // "Doe" (characters 5 to 7) was never selected and still reads as regular, so the
                // buttons change only the selection.
                clientName.Select(5, 3);
                Assert.Equal(FontStyle.Regular, clientName.SelectionFont.Style);
                form.Dispose();
            }
        }

        [Fact]
        public void jumpToSectionAndPageKeysScrollThePanel()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                Label roofing = null;
                foreach (Control control in form.MainPanel.Controls)
                {
                    if (control is Label && control.Text == "ROOFING")
                        roofing = (Label)control;
                }

                // Choosing a heading scrolls the panel until that section's label sits at the top
                // of its client area.
                form.toolStripComboBox.SelectedItem = "Roofing";
                Assert.Equal(0, roofing.Top);

                call(form, "MainPanel_PreviewKeyDown", form.MainPanel, new PreviewKeyDownEventArgs(Keys.Home));
                // AutoScrollPosition.Y is zero at the top and more negative the further down the
                // panel is scrolled, so Home should leave it close to zero.
                int home = form.MainPanel.AutoScrollPosition.Y;
                Assert.True(home > -20);
                // Mono reads AutoScrollPosition 10 pixels off what was set, so the steps come out
                // a little short of 400 and 50.
                call(form, "MainPanel_PreviewKeyDown", form.MainPanel, new PreviewKeyDownEventArgs(Keys.PageDown));
                int pageDown = form.MainPanel.AutoScrollPosition.Y;
                // home minus pageDown is the distance one Page Down moved the panel.
                Assert.InRange(home - pageDown, 380, 400);
                call(form, "MainPanel_PreviewKeyDown", form.MainPanel, new PreviewKeyDownEventArgs(Keys.Up));
                // Up scrolls back by a single line step, which makes Y less negative again.
                Assert.InRange(form.MainPanel.AutoScrollPosition.Y - pageDown, 40, 60);
                call(form, "MainPanel_PreviewKeyDown", form.MainPanel, new PreviewKeyDownEventArgs(Keys.End));
                // After End, the lowest control's bottom must lie inside the visible client area,
                // give or take 20 pixels, so the last field is on screen.
                int bottom = 0;
                foreach (Control control in form.MainPanel.Controls)
                    bottom = Math.Max(bottom, control.Bottom);
                Assert.InRange(bottom, 1, form.MainPanel.ClientSize.Height + 20);
                call(form, "MainPanel_PreviewKeyDown", form.MainPanel, new PreviewKeyDownEventArgs(Keys.Home));
                // Home returns exactly to the first position, not merely near it.
                Assert.Equal(home, form.MainPanel.AutoScrollPosition.Y);
                form.Dispose();
            }
        }

        [Fact]
        public void quickAnswersFollowTheFieldAndAppendSentences()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                Silver.UI.ToolBox toolBox = (Silver.UI.ToolBox)field(form, "toolBox");
                RichTextBoxEx area = control<RichTextBoxEx>(form, "surroundingArea");

                focus(area);
                // Focusing a field loads its quick answers into the first tab, and the caption
                // names the field in quotes.
                Assert.Equal("\"Surrounding Area\" Options", toolBox[0].Caption);
                Assert.Equal(3, toolBox[0].ItemCount);
                Assert.True(toolBox.Enabled);

                // Items lie below the 18-pixel caption, 20 high with 1 between them.
                mouse(toolBox, "OnMouseDown", 20, 19 + 21 + 10);
                Assert.Equal("Suburb. ", area.Text);
                mouse(toolBox, "OnMouseDown", 20, 19 + 42 + 10);
                // Each click appends the answer followed by a space. Because the first answer
                // already ends in a space, two spaces separate the answers.
                Assert.Equal("Suburb.  Rural. ", area.Text);

                focus(control<RichTextBoxEx>(form, "roofCoveringMaterial"));
                // Moving focus to another field reloads the tab with that field's answers.
                Assert.Equal("Metal", toolBox[0][1].Caption);

                focus(control<RichTextBoxEx>(form, "loanNumber"));
                // A field with no quick answers shows a placeholder caption and disables the whole
                // tool box.
                Assert.Equal("No options available", toolBox[0].Caption);
                Assert.False(toolBox.Enabled);

                focus(control<RichTextBoxEx>(form, "roofCoveringMaterial"));
                // Returning to a field with answers restores its items and enables the box again.
                Assert.Equal("Metal", toolBox[0][1].Caption);
                Assert.True(toolBox.Enabled);
                form.Dispose();
            }
        }

        [Fact]
        public void priorityShowsTheEditLinkAndTheEditedTextIsKept()
        {
            // The summary editor dialog is answered by replacing its text and pressing OK.
            using (DialogAnswerer answerer = new DialogAnswerer(on<EditSummaryInfoForm>(dialog =>
            {
                dialog.richTextBoxEx1.Text = "Replace the roof soon.";
                return DialogResult.OK;
            })))
            {
                MainForm form = startMainForm(answerer);
                ComboBox priority = control<ComboBox>(form, "roofCoveringCondition_summary");
                Label edit = control<Label>(form, "roofCoveringCondition_edit");
                control<RichTextBoxEx>(form, "roofCoveringCondition").Text = "Worn";

                // Any priority other than index 0 shows the edit link next to the field.
                priority.SelectedIndex = 1;
                Assert.True(edit.Visible);

                form.editLabel_Click(edit, EventArgs.Empty);
                // The edited text is kept as RTF under the edit label's name, so it is converted
                // to plain text before the search.
                Assert.Contains("Replace the roof soon.", TextUtils.rtfToText(form.editedSummaryItems["roofCoveringCondition_edit"]));

                // Setting the priority back to 0 hides the link and discards the edited summary.
                priority.SelectedIndex = 0;
                Assert.False(edit.Visible);
                Assert.False(form.editedSummaryItems.ContainsKey("roofCoveringCondition_edit"));
                form.Dispose();
            }
        }

        [Fact]
        public void annotateDrawsOnACopyAndCancelKeepsThePicture()
        {
            // The dialog lambda captures this variable, so assigning it later changes how the next
            // editor session ends.
            DialogResult result = DialogResult.OK;
            using (DialogAnswerer answerer = new DialogAnswerer(on<ImageEditor>(dialog =>
            {
                PictureBox canvas = dialog.pictureBox1;
                // The simulated drag draws a line from (100,100) to (200,100). The pixel at
                // (150,100) therefore lies on it.
                mouse(canvas, "OnMouseDown", 100, 100);
                mouse(canvas, "OnMouseMove", 200, 100);
                mouse(canvas, "OnMouseUp", 200, 100);
                return result;
            })))
            {
                MainForm form = startMainForm(answerer);
                PictureBox picture = control<PictureBox>(form, "roofPictures1");
                Button annotate = control<Button>(form, "roofPictures1_annotate");

                form.imageAnnotateButton_Click(annotate, EventArgs.Empty);
                // With no picture in the box, annotating opens no image editor at all.
                Assert.Empty(answerer.Seen.FindAll(text => text.Contains("ImageEditor")));

                Bitmap original = blankPicture(Color.White);
                picture.Image = original;
                // The line colour is taken from this registry setting.
                RegistrySettings.ImageEditorColor = Color.Green.ToArgb();
                form.imageAnnotateButton_Click(annotate, EventArgs.Empty);
                // Annotating produces a new bitmap, and the check at (150,100) below shows the
                // original stays white.
                Assert.NotSame(original, picture.Image);
                Assert.Equal(Color.Green.ToArgb(), ((Bitmap)picture.Image).GetPixel(150, 100).ToArgb());
                Assert.Equal(Color.White.ToArgb(), original.GetPixel(150, 100).ToArgb());
                Assert.Contains("[modified]", form.Text);

                Image annotated = picture.Image;
                // Cancelling the editor leaves the previously annotated image object in place.
                result = DialogResult.Cancel;
                form.imageAnnotateButton_Click(annotate, EventArgs.Empty);
                Assert.Same(annotated, picture.Image);

                // Clear empties the picture box.
                form.imageClearButton_Click(control<Button>(form, "roofPictures1_clear"), EventArgs.Empty);
                Assert.Null(picture.Image);
                form.Dispose();
            }
        }
    }
}
