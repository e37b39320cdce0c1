/*
 * Drives MainForm through its private save, new, open and close paths by reflection, with a
 * DialogAnswerer closing each modal dialog the form raises and recording its caption and text. The
 * tests check that a saved report brings back its text, bold formatting, date, combo choices,
 * edited summary and pictures. They also check that a plain text file is refused with the form
 * unchanged, and that Cancel at the save prompt or in Save As keeps both the report and the
 * window. The last test checks that the recent-files manager keeps its list in the registry across
 * instances.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static TelveDex.Tests.TestSupport;

namespace TelveDex.Tests
{
    public class ReportFileTests
    {
        /// <summary>
        /// Returns a path in a shared folder under the user's temp directory, creating the folder
        /// when it is absent. The file itself is not created here, and the recent-files test uses
        /// such paths only as names.
        /// </summary>
        private static string scratchFile(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "telvedex-tests");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        [Fact]
        public void saveNewAndOpenBringTheReportBack()
        {
            // Fills the summary editor with a note and accepts it; on<T> closes every other dialog
            // as OK so nothing blocks the test.
            using (DialogAnswerer answerer = new DialogAnswerer(on<EditSummaryInfoForm>(dialog =>
            {
                dialog.richTextBoxEx1.Text = "Have a roofer look at it.";
                return DialogResult.OK;
            })))
            {
                MainForm form = startMainForm(answerer);
                RichTextBoxEx clientName = control<RichTextBoxEx>(form, "clientName");
                clientName.Text = "Jane Doe";
                // Bolding the whole client name lets the round trip show that rich-text formatting
                // is saved, not just plain text.
                clientName.SelectAll();
                clientName.SelectionFont = new Font(clientName.SelectionFont, FontStyle.Bold);
                control<RichTextBoxEx>(form, "surroundingArea").Text = "Suburb. ";
                control<DateTimePicker>(form, "dateScheduled").Value = new DateTime(2026, 3, 14);
                control<RichTextBoxEx>(form, "timeScheduled").Text = "9:30";
                // Index 1 is expected back as "PM" after reopening.
                control<ComboBox>(form, "timeScheduledAmPm").SelectedIndex = 1;
                control<RichTextBoxEx>(form, "mileageCharge").Text = "18.50";
                control<RichTextBoxEx>(form, "roofCoveringCondition").Text = "Worn";
                control<ComboBox>(form, "roofCoveringCondition_summary").SelectedIndex = 1;
                // Calling the click handler directly opens the summary editor, which the answerer
                // fills. After reopening, this label must be visible and editedSummaryItems must
                // hold the note under the label's name.
                form.editLabel_Click(control<Label>(form, "roofCoveringCondition_edit"), EventArgs.Empty);
                // Solid-colour pictures let a single pixel check after reopening show that each
                // image came back from the file.
                control<PictureBox>(form, "housePicture").Image = blankPicture(Color.Blue);
                control<PictureBox>(form, "roofPictures2").Image = blankPicture(Color.Yellow);

                string path = scratchFile("roundtrip.solmeren");
                // Sets the private openFilename by reflection so saveReport has this path to write
                // to; the caption asserted next shows its file name.
                form.GetType().GetField("openFilename", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, path);
                call(form, "saveReport");
                Assert.Equal("roundtrip.solmeren - SOLMEREN Home Inspector", form.Text);

                // Resetting before the reopen makes sure the values checked afterwards come from
                // the file, not from controls left filled.
                call(form, "newReport");
                Assert.Equal("Untitled - SOLMEREN Home Inspector", form.Text);
                Assert.Equal("", control<RichTextBoxEx>(form, "clientName").Text);
                Assert.Null(control<PictureBox>(form, "housePicture").Image);

                call(form, "openReport", path);
                Assert.Equal("roundtrip.solmeren - SOLMEREN Home Inspector", form.Text);
                // SelectionFont describes the selected text, so the whole name is selected before
                // its boldness is read.
                clientName.SelectAll();
                Assert.Equal("Jane Doe", clientName.Text);
                Assert.True(clientName.SelectionFont.Bold);
                Assert.Equal("Suburb. ", control<RichTextBoxEx>(form, "surroundingArea").Text);
                // Only the date part is compared, since the picker value may carry a time of day.
                Assert.Equal(new DateTime(2026, 3, 14), control<DateTimePicker>(form, "dateScheduled").Value.Date);
                Assert.Equal("9:30", control<RichTextBoxEx>(form, "timeScheduled").Text);
                Assert.Equal("PM", control<ComboBox>(form, "timeScheduledAmPm").Text);
                Assert.Equal("18.50", control<RichTextBoxEx>(form, "mileageCharge").Text);
                Assert.Equal("1", control<ComboBox>(form, "roofCoveringCondition_summary").Text);
                Assert.True(control<Label>(form, "roofCoveringCondition_edit").Visible);
                Assert.Contains("Have a roofer look at it.", TextUtils.rtfToText(form.editedSummaryItems["roofCoveringCondition_edit"]));
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)control<PictureBox>(form, "housePicture").Image).GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), ((Bitmap)control<PictureBox>(form, "roofPictures2").Image).GetPixel(5, 5).ToArgb());
                // The form is disposed before the answerer, whose timer stops when the using block
                // ends.
                form.Dispose();
            }
        }

        [Fact]
        public void aFileThatIsNotAReportIsRefusedAndTheFormStaysAsItWas()
        {
            // With no answer given, every dialog is closed as OK and its text is recorded.
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                string path = scratchFile("notes.txt");
                File.WriteAllText(path, "Shopping list: nails, paint, a new ladder.");
                control<RichTextBoxEx>(form, "clientName").Text = "Jane Doe";
                // Clearing the dirty flag after typing makes the typed name count as saved, so the
                // test is only about the refused file.
                call(form, "clearDirtyFlag");

                // Opening goes through the recent-files entry point rather than openReport.
                form.OpenMRUFile(path);

                // Each recorded entry is the dialog caption, a colon and a space, then the message
                // text.
                Assert.Contains("SOLMEREN Home Inspector: notes.txt is not a SOLMEREN Home Inspector report.", answerer.Seen);
                Assert.Equal("Jane Doe", control<RichTextBoxEx>(form, "clientName").Text);
                Assert.Equal("Untitled - SOLMEREN Home Inspector", form.Text);
                form.Dispose();
            }
        }

        [Fact]
        public void unsavedChangesAreAskedAboutAndCancelKeepsThem()
        {
            DialogResult answer = DialogResult.Cancel;
            // The lambda reads answer each time a dialog appears, so changing answer later changes
            // the reply to prompts with the program's caption. Every other dialog, Save As
            // included, is cancelled.
            using (DialogAnswerer answerer = new DialogAnswerer(dialog => dialog.Text == "SOLMEREN Home Inspector" ? answer : DialogResult.Cancel))
            {
                MainForm form = startMainForm(answerer);
                control<RichTextBoxEx>(form, "clientName").Text = "Jane Doe";

                // Both newReport and Close raise the save prompt, hence two recorded prompts;
                // Cancel keeps the typed name and leaves the form open.
                call(form, "newReport");
                form.Close();

                Assert.Equal(2, answerer.Seen.FindAll(text => text == "SOLMEREN Home Inspector: Save changes to untitled report?").Count);
                Assert.Equal("Jane Doe", control<RichTextBoxEx>(form, "clientName").Text);
                Assert.False(form.IsDisposed);

                // Yes, and then Cancel in the Save As dialog, keeps the unsaved report too.
                answer = DialogResult.Yes;
                // Answering Yes now opens Save As, and cancelling that leaves the report unsaved,
                // so the name stays and the form is not disposed.
                call(form, "newReport");
                form.Close();

                // Save As is recorded by its type name because that form has no msgbox_text field.
                Assert.Equal(2, answerer.Seen.FindAll(text => text == "Save As: DialogForm").Count);
                Assert.Equal("Jane Doe", control<RichTextBoxEx>(form, "clientName").Text);
                Assert.False(form.IsDisposed);
                form.Dispose();
            }
        }

        /// <summary>
        /// Takes the program's place in the recent-files test, remembering the last file the menu
        /// asked it to open.
        /// </summary>
        private class OpenedFiles : MRUSample.IMRUClient
        {
            public string opened;

            public void OpenMRUFile(string fileName)
            {
                opened = fileName;
            }
        }

        [Fact]
        public void recentFilesAreKeptNewestFirstAcrossStarts()
        {
            // A fresh registry key per run keeps entries from earlier runs out of the list.
            string registryPath = "Software\\TelveDex Tests " + Guid.NewGuid();
            ToolStripMenuItem menu = new ToolStripMenuItem();
            MRUSample.MRUManager manager = new MRUSample.MRUManager();
            manager.Initialize(new OpenedFiles(), menu, registryPath);
            // With nothing stored yet, the menu is disabled.
            Assert.False(menu.Enabled);

            // Six adds over five names, with c added twice: the re-added c moves to the front and
            // only four entries are kept. So a drops out, leaving c, e, d, b.
            foreach (string name in new string[] { "a", "b", "c", "d", "e", "c" })
            {
                manager.Add(scratchFile(name + ".solmeren"));
            }

            OpenedFiles client = new OpenedFiles();
            ToolStripMenuItem menuAfterRestart = new ToolStripMenuItem();
            // A second manager on the same registry key reads back what the first stored, as a new
            // start of the program would.
            new MRUSample.MRUManager().Initialize(client, menuAfterRestart, registryPath);

            Assert.True(menuAfterRestart.Enabled);
            Assert.Equal(4, menuAfterRestart.DropDownItems.Count);
            // Each menu text is the 1-based position, a space, and the full path.
            Assert.Equal("1 " + scratchFile("c.solmeren"), menuAfterRestart.DropDownItems[0].Text);
            Assert.Equal("2 " + scratchFile("e.solmeren"), menuAfterRestart.DropDownItems[1].Text);
            Assert.Equal("4 " + scratchFile("b.solmeren"), menuAfterRestart.DropDownItems[3].Text);

            // Clicking the second entry must pass its path to the client.
            menuAfterRestart.DropDownItems[1].PerformClick();
            Assert.Equal(scratchFile("e.solmeren"), client.opened);
        }
    }
}
