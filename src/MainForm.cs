/*
 * Main window of an inspection-report editor. It builds one long scrolling panel of fields from
 * fixed definitions and from report descriptions read out of XML files, and keeps those controls
 * in dictionaries keyed by field name. It copies values between those controls and an
 * InspectionReport to open, save, print and preview. A large editor under the panel mirrors the
 * active rich text field through the updatingRichTextBox guard, and a side toolbox lists quick
 * answers for that field and appends the one picked. The dirty flag and openFilename drive the
 * window title and the save prompt shared by New, Open and closing. Load must build the
 * descriptions before the interface, and the interface before the template letter.
 */
#region Using

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SubSystems.TE;
using Silver.UI;

#endregion

namespace TelveDex
{
    /// <summary>
    /// All editing state lives in this form: the dictionaries below are filled while the interface
    /// is built, and the load, save, print and quick-answer handlers all read them.
    /// </summary>
    public class MainForm : Form, MRUSample.IMRUClient
    {
        #region Private Members

        private SplashScreenForm sf = new SplashScreenForm();

        /// <summary>
        /// Path of the report on disk, or null while the report is untitled; null makes saveReport
        /// fall back to Save As and makes the title read Untitled.
        /// </summary>
        private string openFilename;
        /// <summary>
        /// True after any edit since the last open, new or save. New, Open and closing ask to save
        /// only when it is set, and a cancelled Save As leaves it set, which those callers check
        /// before going on.
        /// </summary>
        private bool dirty;

        /// <summary>
        /// Created in Load once the interface exists; openReport() adds a name to it only after
        /// that file has opened without an exception.
        /// </summary>
        private MRUSample.MRUManager mruManager;

        /// <summary>
        /// Currency: an integer with or without thousands commas, then optionally a bare "." or "."
        /// plus exactly two digits. "1,234.56", "1234" and "12." match; "1,2345" and "12.5" do not.
        /// Group 4 is the whole decimal tail, which standardizeCurrency reads.
        /// </summary>
        private Regex currencyRegex = new Regex("^(\\d{1,3}(\\,\\d{3})*|(\\d+))((\\.)|(\\.\\d{2}))?$");
        /// <summary>
        /// Twelve-hour h:mm with no AM/PM: the hour is 1-12, with an optional leading zero for 1-9,
        /// and the minutes are 00-59. "9:05", "09:05" and "12:59" match; "0:30", "13:00" and "9:5"
        /// do not.
        /// </summary>
        private Regex timeRegex = new Regex("^([1-9]|0[1-9]|1[0-2]):([0-5][0-9])$");
        /// <summary>
        /// Number: an integer with or without thousands commas, then optionally "." and any count
        /// of digits. "1,500", "1500." and "2.75" match; ".5" does not, because a digit must come
        /// first.
        /// </summary>
        private Regex numberRegex = new Regex("^((\\d{1,3}(\\,\\d{3})*|(\\d+)))(\\.\\d*)?$");

        /// <summary>
        /// A single options dialog shared by print and preview; its checkboxes are set from the
        /// current report before each run and then read, one per argument, into the PrintDocument
        /// constructor.
        /// </summary>
        private PrintOptionsForm printOptions = new PrintOptionsForm();

        /// <summary>
        /// Field that the big editor and the quick-answer lists write into. It is null after New or
        /// after it is cleared, and then big-editor edits are not copied anywhere.
        /// </summary>
        private RichTextBoxEx activeRichTextBox;
        /// <summary>
        /// Re-entry guard, set while the code itself changes the big editor or copies into a field,
        /// so the TextChanged that follows does not copy the text straight back.
        /// </summary>
        private bool updatingRichTextBox;

        /// <summary>
        /// Records that comboBox_TextChanged has run since the last SelectedIndexChanged, so that
        /// one selection does its work once.
        /// </summary>
        private bool textChangedFired;

        #endregion

        #region Public Members

        /// <summary>
        /// Field focused and selected after Load, New and Open. It must hold a RichTextBoxEx,
        /// because updateBigEditor casts its sender to that type.
        /// </summary>
        public RichTextBox firstControl;

        /// <summary>
        /// Every generated input keyed by field name. The key is also the control's Name and the
        /// field key in saved reports. The dictionary also holds the "&lt;name&gt;_summary"
        /// drop-downs and the "&lt;name&gt;_edit" labels that the summary code looks up by suffix.
        /// </summary>
        public Dictionary<string, Control> interfaceControls = new Dictionary<string, Control>();
        /// <summary>
        /// Quick answers per field name. The same TreeNode objects go into the tree view, and are
        /// turned into toolbox items, each time their field gains focus.
        /// </summary>
        public Dictionary<string, TreeNode[]> quickAnswers = new Dictionary<string, TreeNode[]>();

        /// <summary>
        /// Caption of each field by name, used to title the quick-answer list as "caption" Options.
        /// </summary>
        public Dictionary<string, string> interfaceControlsLabels = new Dictionary<string, string>();
        public Dictionary<string, string> interfaceControlsDescriptions = new Dictionary<string, string>();
        /// <summary>
        /// First input under each heading, keyed by the heading text, so the jump list can focus
        /// that input instead of the heading label.
        /// </summary>
        public Dictionary<string, Control> firstControlUnderHeading = new Dictionary<string, Control>();

        /// <summary>
        /// Report descriptions in on-screen order; the same objects are indexed by title in the
        /// dictionary below.
        /// </summary>
        public List<ReportDescription> reportDescriptionsInOrder = new List<ReportDescription>();
        public Dictionary<string, ReportDescription> reportDescriptionsByTitle = new Dictionary<string, ReportDescription>();

        /// <summary>
        /// Every question from every description, by variable name; because entries go in with Add,
        /// a variable repeated across files throws during Load.
        /// </summary>
        public Dictionary<string, ReportQuestion> masterQuestionIndex = new Dictionary<string, ReportQuestion>();

        /// <summary>
        /// Title colour captured in Load before anything changes it, so updateTreeview can restore
        /// it after blanking the title.
        /// </summary>
        private Color treeviewTitleBackColor;

        public bool activeRichTextBoxDirty;

        /// <summary>
        /// Custom summary-letter text per field, keyed "&lt;name&gt;_edit" and stored as RTF. It is
        /// saved into the report with the fields and cleared whenever all controls are reset.
        /// </summary>
        public Dictionary<string, string> editedSummaryItems = new Dictionary<string, string>();

        #endregion

        #region ToolBox handling
        /// <summary>
        /// Quick-answer toolbox created in Load. It has a single tab, which all code addresses as
        /// toolBox[0].
        /// </summary>
        private ToolBox toolBox;

        /// <summary>
        /// Field whose answers the toolbox lists at present, or null; it lets updateTreeview skip
        /// the rebuild when that field is refocused.
        /// </summary>
        private Control toolBoxCurrentlyShownItems = null;

        #endregion

        #region Always Double-buffer

        /// <summary>
        /// Extended window style captured on the first CreateParams read; -1 means it has not been
        /// captured yet.
        /// </summary>
        private int originalExStyle = -1;
        /// <summary>
        /// While true, CreateParams adds the composited style, so the whole window paints
        /// double-buffered.
        /// </summary>
        private bool enableFormLevelDoubleBuffering = true;

        #endregion

        #region Constructor

        /// <summary>
        /// The form stays hidden and almost transparent while the splash runs; Load shows it and
        /// restores full opacity at its end.
        /// </summary>
        public MainForm()
        {
            this.Hide();

            // The splash runs on its own thread so it keeps painting while Load builds the
            // interface on this one. IsBackground stops that thread from keeping the process
            // alive.
            Thread t = new Thread(SplashScreen.ShowSplashScreen);
            t.IsBackground = true;
            t.Start();

            // Nearly transparent, so the window does not appear half-built while Load runs; Load
            // sets Opacity to 1 once everything is ready.
            Opacity = 0.01;

            InitializeComponent();

            // Mono's ToolStripPanel takes the height of one row, which hides the toolbar under the
            // menu, so the panel is given the height of both.
            this.toolStripContainer.TopToolStripPanel.AutoSize = false;
            this.toolStripContainer.TopToolStripPanel.Height = this.menuStrip.Height + this.toolStrip.Height;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Opens a file picked from the recent-files menu. Any exception from the open becomes a
        /// warning box instead of reaching the menu.
        /// </summary>
        public void OpenMRUFile(string fileName)
        {
            try
            {
                openReport(fileName);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message,
                    "SOLMEREN Home Inspector",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            } // catch (Exception exc)

        } // public void OpenMRUFile(string fileName)

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
        }

        /// <summary>
        /// Layout is held for the whole drag and runs once in OnResizeEnd, instead of running again
        /// at each step of the resize.
        /// </summary>
        protected override void OnResizeBegin(EventArgs e)
        {
            this.SuspendLayout();
            base.OnResizeBegin(e);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            this.ResumeLayout();
            base.OnResizeEnd(e);
        }

        /// <summary>
        /// Update repaints the invalidated parts at once during a resize, rather than waiting for
        /// queued paint messages.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            this.Update();
        }

        /// <summary>
        /// Each read rebuilds the styles from the base; the flag chooses between adding the
        /// composited bit and putting back the saved original.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Saved from the base once, before any change, so that turning buffering off
                // returns exactly to it.
                if (originalExStyle == -1)
                {
                    originalExStyle = base.CreateParams.ExStyle;
                } // if (originalExStyle == -1)

                CreateParams ret = base.CreateParams;

                if (this.enableFormLevelDoubleBuffering)
                {
                    ret.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                } // if (this.enableFormLevelDoubleBuffering)
                else
                {
                    ret.ExStyle = originalExStyle;
                } // else [if (this.enableFormLevelDoubleBuffering)]

                return ret;
            } // get

        } // protected override CreateParams CreateParams

        /// <summary>
        /// Assigning MaximizeBox makes the form apply its window styles again. That reads
        /// CreateParams with the flag now off, which restores the saved extended style.
        /// </summary>
        private void TurnOffFormLevelDoubleBuffering()
        {
            this.enableFormLevelDoubleBuffering = false;
            this.MaximizeBox = true;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
        }

        #endregion

        #region Event Handlers 2

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Counts finished steps, so the number in the error message shows which step threw.
            // For example, an exception in loadReportDescriptions is reported as "Error Code: 4",
            // because four increments run before that call.
            int errorCode = 0;
            string errorMessage = "";

            SplashScreen.UpdateStatusText("Loading . . .");

            #region Main form load begin
            try
            {
                Tern.TerSetLicenseKey("YOUR-TERN-LICENSE-KEY");   // RTF Functionality
                ++errorCode;

                Resize += new EventHandler(Form1_Resize);

                // Paint styles for flicker-free drawing of the form itself, on top of the
                // composited style from CreateParams.
                this.SetStyle(ControlStyles.UserPaint |
							ControlStyles.SupportsTransparentBackColor |
							ControlStyles.AllPaintingInWmPaint |
							ControlStyles.OptimizedDoubleBuffer, true);
                ++errorCode;

                // Builds only the empty, disabled toolbox; updateTreeview fills it later for
                // whichever field gains focus.
                this.addToolBox();
                ++errorCode;

                this.treeviewTitleBackColor = this.treeViewTitle.BackColor;
                ++errorCode;

                // Must run before createInterface, which adds a heading and questions for each
                // loaded description.
                this.loadReportDescriptions();
                ++errorCode;

                this.createInterface();
                ++errorCode;

                this.mruManager = new MRUSample.MRUManager();
                ++errorCode;

                // The recent-files entries go under this menu item; this form is passed as the
                // client that opens them.
                this.mruManager.Initialize(this, recentFilesToolStripMenuItem, "Software\\SOLMEREN Home Inspector");
                ++errorCode;

                // Needs the summaryLetter field that createInterface added. Its own errors end in
                // a message box and do not stop Load.
                this.loadTemplateSummaryLetter();
                ++errorCode;

                // Building fields can fire change handlers that set the dirty flag; clearing it
                // here starts the form as unmodified.
                this.clearDirtyFlag();
                ++errorCode;

                // Empties the big editor; no field is active yet, so its TextChanged copies
                // nothing.
                richTextBox.Text = "";
            }
            catch (Exception exc)
            {
                // Only the first exception is kept; the steps after it are skipped.
                errorMessage = exc.Message + Environment.NewLine + Environment.NewLine + "Error Code: " + errorCode;
            } // catch (Exception exc)
            #endregion

            // Closed on both paths, before any message box or dialog below is shown.
            SplashScreen.CloseSplashScreen();

            #region Load file specified on command line
            // GetCommandLineArgs puts the program path at index 0, so a length of 2 means exactly
            // one argument, which is taken as a report path. A file opened this way is not added
            // to the recent list.
            if (string.IsNullOrEmpty(errorMessage) && Environment.GetCommandLineArgs().Length == 2)
            {
                try
                {
                    string argument = Environment.GetCommandLineArgs()[1];
                    this.openReport(argument);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message,
                        "SOLMEREN Home Inspector",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                } // catch (Exception exc)
            } // if (string.IsNullOrEmpty(errorMessage))
            #endregion

            #region Tell user about a fatal problem, and show options at startup option if necessary
            // After a failed startup the application exits; the return also skips the Show, timer
            // and opacity steps below.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(errorMessage,
                    "SOLMEREN Home Inspector",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                Application.Exit();
                return;
            } // if (!string.IsNullOrEmpty(errorMessage))
            else
            {
                if (!RegistrySettings.Registered)
                {
                    MessageBox.Show("This is an unregistered evaluation version of SOLMEREN Home Inspector, intended to allow you to evaluate the software before purchasing it.  To purchase a registration key, please visit www.inspection-software.example.",
                        "Unregistered Evaluation Version",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                } // if (!RegistrySettings.Registered)

                // First-run configuration: the options dialog is shown between two notices.
                if (RegistrySettings.ShowOptionsAtStartup)
                {
                    MessageBox.Show("Please configure SOLMEREN Home Inspector before continuing.",
                        "SOLMEREN Home Inspector",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    OptionsForm options = new OptionsForm();
                    options.ShowDialog(this);

                    MessageBox.Show("You can modify your configuration at any time by selecting Tools...Options from the main menu.",
                        "SOLMEREN Home Inspector",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    // Cleared only after the dialog has closed, so the prompt appears on one start
                    // only.
                    RegistrySettings.ShowOptionsAtStartup = false;
                } // if (RegistrySettings.ShowOptionsAtStartup)
            } // else [if (!string.IsNullOrEmpty(errorMessage))]
            #endregion

            #region Main form load end
            this.Show();
            this.Activate();

            // One-shot timer: timer_Tick focuses the first field one second after the window
            // shows.
            this.timer.Interval = 1000;
            this.timer.Start();

            this.Opacity = 1;
            #endregion
        }

        #endregion


        #region Validation and Data-Cleanup Event Handlers

        /// <summary>
        /// An empty box counts as valid and clears the error. Otherwise the trimmed text must
        /// match, and the message stays on the box until a later call clears it. validateAllFields
        /// reads these messages to block printing.
        /// </summary>
        public void validateNumber(object sender, System.EventArgs e)
        {
            RichTextBox sentBox = (RichTextBox)sender;
            string str = sentBox.Text.Trim();

            if (!numberRegex.IsMatch(str) && str.Length > 0)
            {
                errorProvider.SetError(sentBox, "Not a valid numeric value");
            }
            else
            {
                errorProvider.SetError(sentBox, "");
            }
        } // public void validateNumber(object sender, System.EventArgs e)

        /// <summary>
        /// Same rule as validateNumber, with the twelve-hour time pattern.
        /// </summary>
        public void validateTime(object sender, System.EventArgs e)
        {
            RichTextBox sentBox = (RichTextBox)sender;
            string str = sentBox.Text.Trim();

            if (!timeRegex.IsMatch(str) && str.Length > 0)
            {
                errorProvider.SetError(sentBox, "Not a valid time value");
            }
            else
            {
                errorProvider.SetError(sentBox, "");
            }
        } // public void validateTime(object sender, System.EventArgs e)

        /// <summary>
        /// Same rule, with the currency pattern; standardizeCurrency then fills in the cents.
        /// </summary>
        public void validateCurrency(object sender, System.EventArgs e)
        {
            RichTextBox sentBox = (RichTextBox)sender;
            string str = sentBox.Text.Trim();

            if (!currencyRegex.IsMatch(str) && str.Length > 0)
            {
                errorProvider.SetError(sentBox, "Not a valid currency value");
            }
            else
            {
                errorProvider.SetError(sentBox, "");
            }
        } // public void validateCurrency(object sender, System.EventArgs e)

        #endregion

        #region Select All Text Event Handler

        /// <summary>
        /// Only exact types match, so a subclass of TextBox or MaskedTextBox falls through and
        /// nothing is selected. RichTextBoxEx is handled through the RichTextBox type.
        /// </summary>
        private void selectAllText(object sender, System.EventArgs e)
        {
            if (sender.GetType() == typeof(TextBox))
            {
                TextBox box = (TextBox)sender;
                box.SelectAll();
            } // if (sender.GetType() == typeof(TextBox))
            else if (sender.GetType() == typeof(RichTextBoxEx))
            {
                RichTextBox box = (RichTextBox)sender;
                box.SelectAll();
            } // else if (sender.GetType() == typeof(RichTextBoxEx))
            else if (sender.GetType() == typeof(MaskedTextBox))
            {
                MaskedTextBox box = (MaskedTextBox)sender;
                box.SelectAll();
            } // (else if sender.GetType() == typeof(MaskedTextBox)
        }

        #endregion

        #region Menu Event Handlers

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void toolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Finds the heading Label whose text equals the chosen item, ignoring case and
            // surrounding spaces.
            foreach (Control control in this.MainPanel.Controls)
            {
                if (control.GetType() == typeof(Label) && string.Compare(control.Text, toolStripComboBox.Text.Trim(), true) == 0)
                {
                    // Scrolling to the top first makes control.Location.Y, which moves with the
                    // scroll, equal the label's offset within the whole content. The second
                    // assignment then brings the label to the top. Example: a label 1200 pixels
                    // down reads 400 while scrolled by 800, and 1200 after the reset.
                    this.MainPanel.AutoScrollPosition = new System.Drawing.Point(0, 0);
                    this.MainPanel.AutoScrollPosition = new System.Drawing.Point(0, MainPanel.Location.Y + control.Location.Y);

                    // Focus goes to the heading's first input when one is recorded, otherwise to
                    // the label itself.
                    if (this.firstControlUnderHeading.ContainsKey(toolStripComboBox.Text.Trim()))
                    {
                        firstControlUnderHeading[toolStripComboBox.Text.Trim()].Focus();
                    } // if (this.firstControlUnderHeading.ContainsKey(toolStripComboBox.Text.Trim()))
                    else
                    {
                        control.Focus();
                    } // else [if (this.firstControlUnderHeading.ContainsKey(toolStripComboBox.Text.Trim()))]
                } // if (control.GetType() == typeof(Label) && string.Compare(control.Text, toolStripComboBox.Text.Trim(), true) == 0)
            } // foreach (Control control in this.MainPanel.Controls)
        }

        /// <summary>
        /// Walks the fields in dictionary order and stops at the first visible one that carries a
        /// validation message. Hidden fields with errors never block printing.
        /// </summary>
        private bool validateAllFields()
        {
            foreach (Control control in this.interfaceControls.Values)
            {
                if (errorProvider.GetError(control).Length > 0 && control.Visible == true)
                {
                    MessageBox.Show("Please correct the error in the \"" + control.Name + "\" field before continuing.",
                        "SOLMEREN Home Inspector",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    control.Focus();
                    // Same reset-then-scroll as the jump list, so the faulty field lands at the
                    // top of the panel.
                    this.MainPanel.AutoScrollPosition = new System.Drawing.Point(0, 0);
                    this.MainPanel.AutoScrollPosition = new System.Drawing.Point(0, MainPanel.Location.Y + control.Location.Y);
                    return false;
                } // if (errorProvider.GetError(control).Length > 0)
            } // foreach (Control control in this.interfaceControls.Values)

            return true;
        }

        /// <summary>
        /// Runs validation, takes a snapshot of the fields, shows the options dialog unless
        /// suppressed, and then shows the printer dialog. Any validation error stops it before the
        /// snapshot is taken.
        /// </summary>
        private void PrintReport(object sender, System.EventArgs e)
        {
            if (!validateAllFields())
            {
                return;
            } // if (!validateAllFields())

            // The report is a snapshot of the fields taken now; printing reads this snapshot, not
            // the live controls.
            InspectionReport ir1 = this.guiToInspectionReport();
            printOptions.initializeCheckboxes(this.reportDescriptionsByTitle, ir1);

            // When suppression is set, || stops at true, so ShowDialog is not called and the
            // checkboxes keep the values that initializeCheckboxes gave them.
            if (RegistrySettings.SuppressPrintOptionsDialog || printOptions.ShowDialog(this) == DialogResult.OK)
            {
                // Disable all controls on the form, to prevent accidental references to them while they are being disseminated
                this.disableControls();

                // The twenty flags are positional and must stay in the constructor's order. Adding
                // a section means a new checkbox and a new argument both here and in PrintPreview.
                PrintDocument document = new PrintDocument(ir1,
                    printOptions.Checkbox_InspectionOrderForm.Checked,
                    printOptions.Checkbox_CoverPage.Checked,
                    printOptions.Checkbox_Invoice.Checked,
                    printOptions.Checkbox_TableOfContents.Checked,
                    printOptions.Checkbox_GeneralPropertyInformation.Checked,
                    printOptions.Checkbox_SummaryLetter.Checked,
                    printOptions.Checkbox_Structure.Checked,
                    printOptions.Checkbox_Roofing.Checked,
                    printOptions.Checkbox_Plumbing.Checked,
                    printOptions.Checkbox_HeatingAirConditioning.Checked,
                    printOptions.Checkbox_Electrical.Checked,
                    printOptions.Checkbox_Interiors.Checked,
                    printOptions.Checkbox_Kitchens.Checked,
                    printOptions.Checkbox_Bathrooms.Checked,
                    printOptions.Checkbox_GarageCarport.Checked,
                    printOptions.Checkbox_Grounds.Checked,
                    printOptions.Checkbox_PoolsHotTubs.Checked,
                    printOptions.Checkbox_StandardsOfPractice.Checked,
                    printOptions.Checkbox_CodeOfEthics.Checked,
                    printOptions.Checkbox_Agreement.Checked,
                    this.reportDescriptionsByTitle,
                    this,
                    masterQuestionIndex);

                PrintDialog pd = new PrintDialog();
                pd.Document = document;
                // Removes the print-to-file choice from the dialog.
                pd.AllowPrintToFile = false;

                // finally re-enables the form whether the user prints, cancels, or printing
                // throws.
                try
                {
                    if (pd.ShowDialog() == DialogResult.OK)
                    {
                        document.Print();
                    } // if (pd.ShowDialog() == DialogResult.OK)
                }
                finally
                {
                    // Re-enable all controls on the form, also when printing fails
                    this.enableControls();
                }
            } // if (RegistrySettings.SuppressPrintOptionsDialog || printOptions.ShowDialog(this) == DialogResult.OK)

        } // private void PrintReport(object sender, System.EventArgs e)

        /// <summary>
        /// Same sequence as PrintReport, ending in a maximised preview window instead of a printer
        /// dialog.
        /// </summary>
        private void PrintPreview(object sender, System.EventArgs e)
        {
            // Do not print if there are validation errors.
            if (!validateAllFields())
            {
                return;
            } // if (!validateAllFields())

            InspectionReport ir1 = this.guiToInspectionReport();
            printOptions.initializeCheckboxes(this.reportDescriptionsByTitle, ir1);

            if (RegistrySettings.SuppressPrintOptionsDialog || printOptions.ShowDialog(this) == DialogResult.OK)
            {
                // Disable all controls on the form, to prevent accidental references to them while they are being disseminated
                this.disableControls();

                PrintDocument document = new PrintDocument(ir1,
                    printOptions.Checkbox_InspectionOrderForm.Checked,
                    printOptions.Checkbox_CoverPage.Checked,
                    printOptions.Checkbox_Invoice.Checked,
                    printOptions.Checkbox_TableOfContents.Checked,
                    printOptions.Checkbox_GeneralPropertyInformation.Checked,
                    printOptions.Checkbox_SummaryLetter.Checked,
                    printOptions.Checkbox_Structure.Checked,
                    printOptions.Checkbox_Roofing.Checked,
                    printOptions.Checkbox_Plumbing.Checked,
                    printOptions.Checkbox_HeatingAirConditioning.Checked,
                    printOptions.Checkbox_Electrical.Checked,
                    printOptions.Checkbox_Interiors.Checked,
                    printOptions.Checkbox_Kitchens.Checked,
                    printOptions.Checkbox_Bathrooms.Checked,
                    printOptions.Checkbox_GarageCarport.Checked,
                    printOptions.Checkbox_Grounds.Checked,
                    printOptions.Checkbox_PoolsHotTubs.Checked,
                    printOptions.Checkbox_StandardsOfPractice.Checked,
                    printOptions.Checkbox_CodeOfEthics.Checked,
                    printOptions.Checkbox_Agreement.Checked,
                    this.reportDescriptionsByTitle,
                    this,
                    masterQuestionIndex);

                PrintPreviewDialog ppd = new PrintPreviewDialog();
                ppd.Document = document;
                ppd.WindowState = FormWindowState.Maximized;
                // The form stays disabled until the modal preview closes.
                try
                {
                    ppd.ShowDialog();
                }
                finally
                {
                    // Re-enable all controls on the form, also when printing fails
                    this.enableControls();
                }
            } // if (RegistrySettings.SuppressPrintOptionsDialog || printOptions.ShowDialog(this) == DialogResult.OK)

        } // private void PrintPreview(object sender, System.EventArgs e)

        private void openReport()
        {
            try
            {
                // Shows the open dialog, defaulting to the report extension with an all-files
                // fallback; any exception becomes a warning box.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = "solmeren";
                openFileDialog.Filter = "SOLMEREN Home Inspector Reports (*.solmeren)|*.solmeren|All files (*.*)|*.*";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.openReport(openFileDialog.FileName);
                    // Reached only when openReport(string) returned without throwing; after a read
                    // failure control goes to the catch and the name stays out of the recent list.
                    mruManager.Add(openFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SOLMEREN Home Inspector", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //this method has been created to open a report from either 
        //a dialog box or the list of recently opened files
        private void openReport(string Filename)
        {
            // Same save prompt as newReport and closing: Cancel abandons the open, No discards the
            // changes, and Yes saves first.
            if (dirty)
            {
                string saveMessage;

                if (openFilename == null)
                    saveMessage = "Save changes to untitled report?";
                else
                    saveMessage = "Save changes to " + Path.GetFileName(openFilename) + "?";

                DialogResult result = MessageBox.Show(
                    saveMessage,
                    "SOLMEREN Home Inspector",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Cancel)
                    return;

                if (result == DialogResult.Yes)
                {
                    this.saveReport();
                    // A cancelled Save As leaves the report unsaved, and it stays open.
                    if (dirty)
                        return;
                }
            }

            // The file is read into a new report before any control changes, so a file that cannot
            // be read throws here and leaves the form as it was.
            InspectionReport ir = new InspectionReport();
            ir.readFromFile(Filename);
            this.inspectionReportToGUI(ir);

            this.Text = Path.GetFileName(Filename) + " - SOLMEREN Home Inspector";
            // Set before clearDirtyFlag, which rebuilds the title from this name.
            openFilename = Filename;
            clearDirtyFlag();

            // Selects the first field and routes the big editor and the quick-answer list to it,
            // as a focus change would.
            this.firstControl.Focus();
            this.firstControl.SelectAll();
            this.updateBigEditor(firstControl, null);
            this.updateTreeview(firstControl, null);
        }

        /// <summary>
        /// With a known path it writes in place; otherwise it defers to Save As, which can be
        /// cancelled and then leaves the report dirty. The flag is cleared only after writeToFile
        /// returns.
        /// </summary>
        private void saveReport()
        {
            if (openFilename != null)
            {
                InspectionReport ir = this.guiToInspectionReport();
                ir.writeToFile(openFilename);
                clearDirtyFlag();
            }
            else
            {
                this.saveReportAs();
            }
        }

        /// <summary>
        /// Cancelling the dialog changes nothing, and callers detect this because dirty stays true.
        /// AddExtension appends the default extension to a name typed without one.
        /// </summary>
        private void saveReportAs()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "solmeren";
            saveFileDialog.Filter = "SOLMEREN Home Inspector Reports (*.solmeren)|*.solmeren|All files (*.*)|*.*";
            saveFileDialog.AddExtension = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                InspectionReport ir = this.guiToInspectionReport();
                ir.writeToFile(saveFileDialog.FileName);

                this.Text = Path.GetFileName(saveFileDialog.FileName) + " - SOLMEREN Home Inspector";
                openFilename = saveFileDialog.FileName;
                clearDirtyFlag();
            }
        }

        #endregion

        #region ToolBar Event Handlers

        /// <summary>
        /// Asks to save if needed, then resets every control and starts an untitled report.
        /// </summary>
        private void newReport()
        {
            if (dirty)
            {
                string saveMessage;

                if (openFilename == null)
                    saveMessage = "Save changes to untitled report?";
                else
                    saveMessage = "Save changes to " + Path.GetFileName(openFilename) + "?";

                DialogResult result = MessageBox.Show(
                    saveMessage,
                    "SOLMEREN Home Inspector",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Cancel)
                    return;

                if (result == DialogResult.Yes)
                {
                    this.saveReport();
                    // A cancelled Save As leaves the report unsaved, and it stays open.
                    if (dirty)
                        return;
                }
            }

            // Also reloads the template summary letter into the cleared summaryLetter field.
            this.resetAllInterfaceControls();

            // Cleared so that typing in the big editor cannot write into a field of the discarded
            // report.
            activeRichTextBox = null;
            MainPanel.AutoScrollPosition = new Point(0, 0);
            // Cleared before clearDirtyFlag, so the title reads Untitled.
            openFilename = null;
            clearDirtyFlag();

            this.firstControl.Focus();
            this.updateBigEditor(firstControl, null);
        }

        /// <summary>
        /// Resets by exact type: rich text is emptied, dates are set to now, drop-downs lose their
        /// selection, pictures are removed and check boxes are unchecked. Labels and buttons in the
        /// dictionary keep their state.
        /// </summary>
        private void resetAllInterfaceControls()
        {
            foreach (Control control in this.interfaceControls.Values)
            {
                if (control.GetType() == typeof(RichTextBoxEx))
                {
                    control.Text = "";
                }
                else if (control.GetType() == typeof(DateTimePicker))
                {
                    DateTimePicker dtp = (DateTimePicker)control;
                    dtp.Value = DateTime.Now;
                }
                else if (control.GetType() == typeof(ComboBox))
                {
                    ComboBox cb = (ComboBox)control;
                    cb.SelectedIndex = -1;
                }
                else if (control.GetType() == typeof(PictureBox))
                {
                    PictureBox pb = (PictureBox)control;
                    pb.Image = null;
                }
                else if (control.GetType() == typeof(CheckBox))
                {
                    CheckBox cb = (CheckBox)control;
                    cb.Checked = false;
                }
            } // foreach (Control control in this.interfaceControls.Values)

            // Cleared first because inspectionReportToGUI adds edited items with Add, which would
            // throw on a key left over from the previous report.
            this.editedSummaryItems.Clear();
            // Puts the template back into the just-cleared summaryLetter field; a loaded report
            // overwrites it when the report has a letter of its own.
            this.loadTemplateSummaryLetter();
        }

        private void ToolBar_Save_Click(object sender, System.EventArgs e)
        {
            saveReport();
        }

        private void loadTemplateSummaryLetter()
        {
            StreamReader parser = null;
            try
            {
                // The template is read from the folder that holds the executable.
                string FullFileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\";

                FullFileName = FullFileName + "Template Summary Letter.rtf";

                parser = new StreamReader(FullFileName);
                string rtf = parser.ReadToEnd();

                // Assigned as RTF, so the file must contain RTF markup. A missing file, bad markup
                // or a missing summaryLetter field all end in the message box below.
                RichTextBoxEx rtbx = (RichTextBoxEx)(this.interfaceControls["summaryLetter"]);
                rtbx.Rtf = rtf;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Caught exception loading Template Summary Letter.rtf:" + Environment.NewLine + Environment.NewLine + exc.Message);
            }
            finally
            {
                // Runs after both success and failure, so the file is never left open.
                if (parser != null) parser.Close();
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.saveReport();
        }

        private void saveAsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.saveReportAs();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.openReport();
        }

        private void ToolBar_Open_Click(object sender, EventArgs e)
        {
            this.openReport();
        }

        private void ToolBar_New_Click(object sender, EventArgs e)
        {
            this.newReport();
        }

        private void newReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.newReport();
        }

        private void MainPanel_Click(object sender, EventArgs e)
        {
            this.MainPanel.Focus();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm options = new OptionsForm();
            options.ShowDialog(this);
        }


#endregion

        #region Dirty Flag (for asking about saving)

        /// <summary>
        /// Marks the report modified. Example: with openFilename "C:\Reports\house1.rpt" the title
        /// begins "house1.rpt [modified]".
        /// </summary>
        private void setDirtyFlag()
        {
            dirty = true;

            if (this.openFilename == null)
                this.Text = "Untitled [modified] - SOLMEREN Home Inspector";
            else
                this.Text = Path.GetFileName(this.openFilename) + " [modified] - SOLMEREN Home Inspector";
        }

        /// <summary>
        /// Has the EventHandler signature, so it can be attached directly to control change events.
        /// </summary>
        public void setDirtyFlag(Object sender, System.EventArgs e)
        {
            this.setDirtyFlag();
        }

        /// <summary>
        /// Same title rules as setDirtyFlag, without "[modified]".
        /// </summary>
        private void clearDirtyFlag()
        {
            dirty = false;

            if (this.openFilename == null)
                this.Text = "Untitled - SOLMEREN Home Inspector";
            else
                this.Text = Path.GetFileName(this.openFilename) + " - SOLMEREN Home Inspector";
        }

        #endregion

        /// <summary>
        /// Cancel keeps the window open and No closes it without saving. Yes saves, and the window
        /// stays open only if the report is still dirty afterwards.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dirty)
            {
                string saveMessage;

                if (openFilename == null)
                    saveMessage = "Save changes to untitled report?";
                else
                    saveMessage = "Save changes to " + Path.GetFileName(openFilename) + "?";

                DialogResult result = MessageBox.Show(
                    saveMessage,
                    "SOLMEREN Home Inspector",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (result == DialogResult.Yes)
                {
                    this.saveReport();
                    // A cancelled Save As leaves the report unsaved, so the form stays open.
                    e.Cancel = dirty;
                }
            }
        }

        private void aboutTelveDexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog(this);
        }

        /// <summary>
        /// AutoScrollPosition reads back as a negative value, so -1 * Y is the current offset. The
        /// new offset is set as a positive value and the panel clamps it to its range. Example:
        /// scrolled by 1000, PageUp sets 600; scrolled by 100, PageUp asks for -300 and lands at
        /// the top.
        /// </summary>
        private void MainPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs kEvent)
        {
            int scrollAmountPgUpPgDown = 400;
            int scrollAmountUpDown = 50;

            if (kEvent.KeyData == Keys.PageUp)
            {
                int NewScrollPos = -1 * MainPanel.AutoScrollPosition.Y - scrollAmountPgUpPgDown;
                MainPanel.AutoScrollPosition = new Point(0, NewScrollPos);
            } // if (kEvent.KeyData == Keys.PageUp)
            else if (kEvent.KeyData == Keys.PageDown)
            {
                int NewScrollPos = -1 * MainPanel.AutoScrollPosition.Y + scrollAmountPgUpPgDown;
                MainPanel.AutoScrollPosition = new Point(0, NewScrollPos);
            } // if (kEvent.KeyData == Keys.PageDown)
            else if (kEvent.KeyData == Keys.Up)
            {
                int NewScrollPos = -1 * MainPanel.AutoScrollPosition.Y - scrollAmountUpDown;
                MainPanel.AutoScrollPosition = new Point(0, NewScrollPos);

                // IsInputKey makes the arrow key reach the panel as input rather than move focus
                // to another control.
                kEvent.IsInputKey = true;
            } // if (kEvent.KeyData == Keys.Up)
            else if (kEvent.KeyData == Keys.Down)
            {
                int NewScrollPos = -1 * MainPanel.AutoScrollPosition.Y + scrollAmountUpDown;
                MainPanel.AutoScrollPosition = new Point(0, NewScrollPos);

                kEvent.IsInputKey = true;
            } // if (kEvent.KeyData == Keys.Down)
            else if (kEvent.KeyData == Keys.Home)
            {
                MainPanel.AutoScrollPosition = new Point(0, 0);
            } // if (kEvent.KeyData == Keys.Home)
            else if (kEvent.KeyData == Keys.End)
            {
                // The display rectangle is as tall as the panel's content, so the panel clamps the
                // scroll to its end.
                MainPanel.AutoScrollPosition = new Point(0, MainPanel.DisplayRectangle.Height);
            } // if (kEvent.KeyData == Keys.End)
            else if (kEvent.KeyData == Keys.Right)
            {
                // Left and Right are only marked as input keys, so they neither scroll nor move
                // focus.
                kEvent.IsInputKey = true;
            } // if (kEvent.KeyData == Keys.Right)
            else if (kEvent.KeyData == Keys.Left)
            {
                kEvent.IsInputKey = true;
            } // if (kEvent.KeyData == Keys.Left)
        }

        public void setFocusToMainPanel(object sender, System.EventArgs e)
        {
            MainPanel.Focus();
        }

        /// <summary>
        /// The part of the button's Name before its first underscore names the picture box, so
        /// "housePicture_x" maps to "housePicture". A picture field name must therefore not contain
        /// an underscore.
        /// </summary>
        public void imageAnnotateButton_Click(object sender, System.EventArgs e)
        {
            Button button = (Button)sender;
            PictureBox pictureBox = (PictureBox)this.interfaceControls[button.Name.Split('_')[0]];

            if (pictureBox.Image == null)
                return;

            // The edited image replaces the picture, and the report is marked modified, only when
            // the editor closes with OK.
            ImageEditor imageEditor = new ImageEditor(pictureBox.Image);
            DialogResult editImageResult = imageEditor.ShowDialog(this);

            if (editImageResult == DialogResult.OK)
            {
                pictureBox.Image = imageEditor.pictureBox1.Image;
                this.setDirtyFlag();
            }
        }

        /// <summary>
        /// Uses the same underscore rule as the annotate button to find its picture box.
        /// </summary>
        public void imageChooseButton_Click(object sender, System.EventArgs e)
        {
            Button button = (Button)sender;
            PictureBox pictureBox = (PictureBox)this.interfaceControls[button.Name.Split('_')[0]];

            OpenFileDialog choosePictureDialog = new OpenFileDialog();
            choosePictureDialog.Filter = "Image Files (*.jpg,*.jpeg,*.gif,*.bmp,*.png)|*.jpg;*.jpeg;*.gif;*.bmp;*.png|All Files (*.*)|*.*";

            if (choosePictureDialog.ShowDialog() == DialogResult.OK)
            {
                // The loaded image is resized to exactly 600 pixels wide with its aspect ratio
                // kept, so smaller images are enlarged. Example: 1200×900 gives 600×450, and
                // 1000×333 gives 199.8, truncated to 199.
                Image img = new Bitmap(choosePictureDialog.FileName);
                int MAX_IMAGE_WIDTH = 600;
                int MAX_IMAGE_HEIGHT = (int)(((float)img.Height / (float)img.Width) * MAX_IMAGE_WIDTH);
                pictureBox.Image = new Bitmap(img, MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT);
                // The scaled copy is kept; the loaded file's bitmap is released at once.
                img.Dispose();
                this.setDirtyFlag();
            }
        }

        public void imageClearButton_Click(object sender, System.EventArgs e)
        {
            Button button = (Button)sender;
            PictureBox pictureBox = (PictureBox)this.interfaceControls[button.Name.Split('_')[0]];

            // With no picture nothing changes, and the report stays unmodified.
            if (pictureBox.Image == null)
                return;

            pictureBox.Image = null;
            this.setDirtyFlag();
        }

        /// <summary>
        /// The quick-answer list and the toolbox are rebuilt only when focus moves to a different
        /// field that has quick answers. Refocusing the field whose list is still shown keeps the
        /// current list and scroll state; a field without answers clears the list.
        /// </summary>
        public void updateTreeview(object sender, System.EventArgs e)
        {
            // Background for the title when no list is shown.
            Color color = SystemColors.Control;

            int toolBoxIndex = 0;

            // Only a RichTextBoxEx can show answers; any other sender clears the list.
            if (sender.GetType() == typeof(RichTextBoxEx))
            {
                Control control = (Control)sender;

                if (this.quickAnswers.ContainsKey(control.Name))
                {
                    // Refocusing the field that is already listed skips all of the rebuild below.
                    if (this.toolBoxCurrentlyShownItems != control)
                    {
                        RichTextBoxEx rtbx = (RichTextBoxEx)control;
                        // interfaceControlsLabels must hold a caption for every field that has
                        // quick answers, or this lookup throws.
                        string tabCaption = "\"" + interfaceControlsLabels[rtbx.Name] + "\" Options";

                        // The stored nodes are reused each time, so clearing first takes them out
                        // of the tree before they are added again.
                        treeView.Nodes.Clear();

                        this.treeViewTitle.Text = tabCaption;
                        this.treeViewTitle.BackColor = this.treeviewTitleBackColor;

                        treeView.Nodes.AddRange(this.quickAnswers[rtbx.Name]);

                        treeView.Enabled = true;
                        treeView.BackColor = SystemColors.Window;


                        if (this.toolBox != null)
                        {
                            this.toolBox.Enabled = true;

                            // Delete all items on the toolbox
                            for (int index = toolBox[0].ItemCount; index >= 0; index--)
                            {
                                toolBox[0].DeleteItem(index);
                            }

                            // Add the header, and set the appropriate attributes
                            this.toolBox[0].Caption = tabCaption;

                            this.toolBox[0].ItemBackgroundColor = SystemColors.Window;


                            foreach (TreeNode tn in this.quickAnswers[rtbx.Name])
                            {
                                // AddItem returns the new item's index, which is used to set its
                                // tool tip and to make it non-renamable.
                                toolBoxIndex = this.toolBox[0].AddItem(tn.Text);
                                this.toolBox[0][toolBoxIndex].ToolTip = tn.Text;
                                this.toolBox[0][toolBoxIndex].Renamable = false;
                                // After the loop toolBoxIndex is one past the last index, so it
                                // stays 0 only when the answer array is empty. Example: three
                                // answers leave it at 3.
                                ++toolBoxIndex;
                            } // foreach (TreeNode tn in this.quickAnswers[rtbx.Name])

                            // An empty array puts the toolbox into the same disabled "No options
                            // available" state as a field without answers.
                            if (toolBoxIndex == 0 && this.toolBox != null)
                            {
                                // Delete all items on the toolbox
                                for (int index = toolBox[0].ItemCount; index >= 0; index--)
                                {
                                    toolBox[0].DeleteItem(index);
                                }

                                this.toolBox[0].Caption = "No options available";
                                this.toolBox[0].ItemBackgroundColor = SystemColors.Control;
                                this.toolBox.Enabled = false;
                            } // if (toolBoxIndex == 0)

                        } // if (this.toolBox != null)

                        // Remembered so the next focus on this field keeps the list and its scroll
                        // position.
                        this.toolBoxCurrentlyShownItems = control;
                    } // if (this.toolBoxCurrentlyShownItems != control)

                    // Returns so that the clearing code below runs only for fields without
                    // answers.
                    return;
                } // if (quickAnswers.ContainsKey(control.Name))
                else
                {
                    // Forgetting the listed field makes the next field with answers rebuild the
                    // list.
                    this.toolBoxCurrentlyShownItems = null;
                    treeView.Nodes.Clear();
                    treeViewTitle.Text = "";
                    treeViewTitle.BackColor = color;
                    treeView.Enabled = false;
                    treeView.BackColor = SystemColors.Control;

                    if (this.toolBox != null)
                    {
                        // Delete all items on the toolbox
                        for (int index = toolBox[0].ItemCount; index >= 0; index--)
                        {
                            toolBox[0].DeleteItem(index);
                        }

                        // Add the header, and set the appropriate attributes
                        this.toolBox[0].Caption = "No options available";
                        this.toolBox[0].ItemBackgroundColor = SystemColors.Control;
                        this.toolBox.Enabled = false;
                    } // if (this.toolBox != null)
                }
            }
            else
            {
                // Same reset as for a field without answers.
                this.toolBoxCurrentlyShownItems = null;
                treeView.Nodes.Clear();
                treeViewTitle.Text = "";
                treeViewTitle.BackColor = color;
                treeView.Enabled = false;
                treeView.BackColor = SystemColors.Control;

                if (this.toolBox != null)
                {
                    // Delete all items on the toolbox
                    for (int index = toolBox[0].ItemCount; index >= 0; index--)
                    {
                        toolBox[0].DeleteItem(index);
                    }

                    // Add the header, and set the appropriate attributes
                    this.toolBox[0].Caption = "No options available";
                    this.toolBox[0].ItemBackgroundColor = SystemColors.Control;
                    this.toolBox.Enabled = false;
                } // if (this.toolBox != null)
            }
        }

        public void disableBigEditor(Object sender, System.EventArgs e)
        {
            // The guard is set so that clearing the big editor does not copy the empty text into
            // the active field.
            this.updatingRichTextBox = true;
            this.richTextBox.Text = "";
            richTextBox.Enabled = false;
            this.updatingRichTextBox = false;
        }

        /// <summary>
        /// Copies the sender's RTF into the big editor. The guard stops the big editor's
        /// TextChanged from copying it back. It also stops this method from running again if a
        /// field's change event leads back here while a copy is in progress.
        /// </summary>
        public void updateBigEditor(Object sender, System.EventArgs e)
        {
            if (!this.updatingRichTextBox)
            {
                this.updatingRichTextBox = true;

                this.richTextBox.Enabled = true;
                this.richTextBox.Rtf = ((RichTextBoxEx)sender).Rtf;

                this.updatingRichTextBox = false;
            }
        }

        /// <summary>
        /// Cleared, big-editor edits stay in the big editor until another field is made active.
        /// </summary>
        public void clearActiveRichTextBox(Object sender, System.EventArgs e)
        {
            this.activeRichTextBox = null;
        }

        /// <summary>
        /// The sender becomes the target that richTextBox_TextChanged and the quick-answer handlers
        /// write into.
        /// </summary>
        public void setActiveRichTextBox(Object sender, System.EventArgs e)
        {
            this.activeRichTextBox = (RichTextBoxEx)sender;
        }

        /// <summary>
        /// Bold, italic and underline are switched off together and back on together by the handler
        /// below.
        /// </summary>
        public void disableFormattingButtons(Object sender, System.EventArgs e)
        {
            ToolBar_Bold.Enabled = false;
            ToolBar_Italic.Enabled = false;
            ToolBar_Underline.Enabled = false;
        }

        public void enableFormattingButtons(Object sender, System.EventArgs e)
        {
            ToolBar_Bold.Enabled = true;
            ToolBar_Italic.Enabled = true;
            ToolBar_Underline.Enabled = true;
        }

        #region Font-Related Event Handlers

        /// <summary>
        /// Toggles bold on the selection of whichever RichTextBox or RichTextBoxEx splitContainer2
        /// reports as active; any other active control is ignored.
        /// </summary>
        private void ToolBar_Bold_Click(object sender, System.EventArgs e)
        {
            if (splitContainer2.ActiveControl != null)
            {
                if ((splitContainer2.ActiveControl.GetType() == typeof(System.Windows.Forms.RichTextBox)) || (splitContainer2.ActiveControl.GetType() == typeof(RichTextBoxEx)))
                {
                    System.Windows.Forms.RichTextBox rtbx = (System.Windows.Forms.RichTextBox)(splitContainer2.ActiveControl);

                    // SelectionFont is null when the selection spans more than one font, so a
                    // mixed selection is left unchanged.
                    if (rtbx.SelectionFont == null)
                        return;

                    // Only the bold bit changes, and new Font(prototype, style) keeps the family
                    // and size. Example: a bold italic selection becomes italic only.
                    FontStyle fontStyle = rtbx.SelectionFont.Style;

                    if (rtbx.SelectionFont.Bold)
                    {
                        fontStyle &= ~FontStyle.Bold;
                    }
                    else
                    {
                        fontStyle |= FontStyle.Bold;
                    }

                    rtbx.SelectionFont = new Font(rtbx.SelectionFont, fontStyle);
                }
            }
        }

        /// <summary>
        /// Same toggle as ToolBar_Bold_Click, for the italic bit.
        /// </summary>
        private void ToolBar_Italic_Click(object sender, System.EventArgs e)
        {
            if (splitContainer2.ActiveControl != null)
            {
                if ((splitContainer2.ActiveControl.GetType() == typeof(System.Windows.Forms.RichTextBox)) || (splitContainer2.ActiveControl.GetType() == typeof(RichTextBoxEx)))
                {
                    System.Windows.Forms.RichTextBox rtbx = (System.Windows.Forms.RichTextBox)(splitContainer2.ActiveControl);

                    if (rtbx.SelectionFont == null)
                        return;

                    FontStyle fontStyle = rtbx.SelectionFont.Style;

                    if (rtbx.SelectionFont.Italic)
                    {
                        fontStyle &= ~FontStyle.Italic;
                    }
                    else
                    {
                        fontStyle |= FontStyle.Italic;
                    }

                    rtbx.SelectionFont = new Font(rtbx.SelectionFont, fontStyle);
                }
            }
        }

        /// <summary>
        /// Same toggle as ToolBar_Bold_Click, for the underline bit.
        /// </summary>
        private void ToolBar_Underline_Click(object sender, System.EventArgs e)
        {
            if (splitContainer2.ActiveControl != null)
            {
                if ((splitContainer2.ActiveControl.GetType() == typeof(System.Windows.Forms.RichTextBox)) || (splitContainer2.ActiveControl.GetType() == typeof(RichTextBoxEx)))
                {
                    System.Windows.Forms.RichTextBox rtbx = (System.Windows.Forms.RichTextBox)(splitContainer2.ActiveControl);

                    if (rtbx.SelectionFont == null)
                        return;

                    FontStyle fontStyle = rtbx.SelectionFont.Style;

                    if (rtbx.SelectionFont.Underline)
                    {
                        fontStyle &= ~FontStyle.Underline;
                    }
                    else
                    {
                        fontStyle |= FontStyle.Underline;
                    }

                    rtbx.SelectionFont = new Font(rtbx.SelectionFont, fontStyle);
                }
            }
        }

        /// <summary>
        /// Mirrors each edit in the big editor into the active field as RTF; the guard stops that
        /// copy from coming back to the big editor.
        /// </summary>
        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!this.updatingRichTextBox)
            {
                this.updatingRichTextBox = true;

                // With no active field, after New or after it was cleared, the edit stays in the
                // big editor only.
                if (this.activeRichTextBox != null)
                {
                    this.activeRichTextBox.Rtf = this.richTextBox.Rtf;
                }

                this.updatingRichTextBox = false;
            }
        }

        /// <summary>
        /// Builds a diagnostic text of the focus chain and shows it in a message box. The text
        /// holds the form's name, then each ActiveControl going down while the active control is a
        /// ContainerControl, then splitContainer2's active control and activeRichTextBox.
        /// </summary>
        private void displayActiveControls()
        {
            string strMessage = "";
            ContainerControl ctrl = this;

            strMessage += ctrl.Name + Environment.NewLine;
            while (ctrl.ActiveControl != null)
            {
                strMessage += ctrl.ActiveControl.Name + Environment.NewLine;

                // Stops at the first active control that is not a ContainerControl, because only
                // those have an ActiveControl of their own.
                if (ctrl.ActiveControl.GetType() != typeof(ContainerControl) && !ctrl.ActiveControl.GetType().IsSubclassOf(typeof(ContainerControl)))
                {
                    break;
                }

                ctrl = (ContainerControl)ctrl.ActiveControl;
            } // while (ctrl.ActiveControl != null)

            strMessage += Environment.NewLine;

            if (splitContainer2.ActiveControl != null)
            {
                strMessage += "splitContainer2.ActiveControl.Name = " + splitContainer2.ActiveControl.Name + Environment.NewLine;
            } // if (splitContainer2.ActiveControl != null)
            else
            {
                strMessage += "splitContainer2.ActiveControl = null" + Environment.NewLine;
            } // else [if (splitContainer2.ActiveControl != null)]

            strMessage += Environment.NewLine;

            if (activeRichTextBox != null)
            {
                strMessage += "activeRichTextBox = " + activeRichTextBox.Name;
            } // if (activeRichTextBox != null)
            else
            {
                strMessage += "activeRichTextBox = null";
            } // else [if (activeRichTextBox != null)]

            MessageBox.Show(strMessage);
        }

        /// <summary>
        /// Applies to the same active rich text box as the style toggles; cancelling the colour
        /// dialog leaves the selection colour unchanged.
        /// </summary>
        private void ToolBar_FontColor_Click(object sender, System.EventArgs e)
        {
            if (splitContainer2.ActiveControl != null)
            {
                if ((splitContainer2.ActiveControl.GetType() == typeof(System.Windows.Forms.RichTextBox)) || (splitContainer2.ActiveControl.GetType() == typeof(RichTextBoxEx)))
                {
                    System.Windows.Forms.RichTextBox rtb = (System.Windows.Forms.RichTextBox)(splitContainer2.ActiveControl);

                    System.Windows.Forms.ColorDialog colorDialog = new ColorDialog();

                    if (colorDialog.ShowDialog() == DialogResult.OK)
                    {
                        rtb.SelectionColor = colorDialog.Color;
                    }
                }
            }
        }

        #endregion

        #region Create Interface

        /// <summary>
        /// The builder calls run in on-screen order. Each field's first argument is its name: the
        /// interfaceControls key and the field key in saved reports, so renaming a field leaves
        /// values saved under the old name unread.
        /// </summary>
        private void createInterface()
        {
            InterfaceBuilder ib = new InterfaceBuilder(this);

            ib.H1("General Information");

            ib.H2("Client Details");
            ib.Text("clientName", "Client Name");
            ib.Text("clientAddress", "Client Address", false, 3);
            ib.Text("clientPhone", "Client Phone");

            ib.H2("Property Details");
            ib.Image("housePicture", "House Picture");
            ib.Text("propertyAddress", "Address", false, 3);
            ib.Text("propertyDirections", "Directions", false, 4);
            ib.Number("squareFeet", "Square Feet");
            ib.Text("realtorName", "Realtor Name");
            ib.Text("realtorCompany", "Realtor Company");
            ib.Text("realtorPhoneOffice", "Realtor Phone (office)");
            ib.Text("realtorPhoneCell", "Realtor Phone (cell)");
            ib.YesNo("areUtilitiesOn", "Are Utilities On?");
            ib.Text("loanNumber", "Loan Number");
            ib.Text("fhaNumber", "FHA Number");
            ib.Text("builder", "Builder");
            ib.Text("surroundingArea", "Surrounding Area", false, 1, new string[] { "City", "Suburb", "Rural" });
            ib.Text("mainEntryDirection", "Main Entry Direction", false, 1, new string[] { "North", "Northeast", "East", "Southeast", "South", "Southwest", "West", "Northwest" });
            ib.Text("estimatedYearOfConstruction", "Est. Year of Construction");
            ib.Text("constructionDateDeterminedFrom", "Construction Date Determined From", false, 1, new string[] { "Commode Lid", "HVAC Equipment", "Courthouse Records", "Provided by Realtor", "Provided by Owner" });
            ib.Text("propertyType", "Property Type", false, 1, new string[] { "Single Family", "Duplex", "Triplex", "Fourplex", "Mobile Home", "Condo", "Town House" });
            ib.Text("numberOfStories", "Number of Stories", false, 1, new string[] { "1", "1 1/2", "2", "3", "4" });
            ib.Text("typeOfFoundation", "Type of Foundation", false, 1, new string[] { "Concrete Slab", "Basement", "Crawlspace" });
            ib.YesNo("isHouseOccupied", "Is House Occupied?");
            ib.Text("waterSource", "Water Source", false, 1, new string[] { "Public", "Private (Well)", "Private (Cistern)" });
            ib.Text("sewageDisposal", "Sewage Disposal", false, 1, new string[] { "Public", "Private (Septic System)", "Private (Cesspool)", "Unable to determine" });
            ib.OnOff("electricityStatus", "Electricity Status");
            ib.Text("gasStatus", "Gas Status", false, 1, new string[] { "On", "Off", "No gas service provided" });
            ib.OnOff("waterStatus", "Water Status");
            ib.Text("additionalCommentsPropertyDetails", "Additional Comments", false, 3);
            ib.ImageGroup("occupancyPicture", "Pictures reflecting limitations due to occupancy");

            ib.H2("Inspection Details");

            ib.Date("dateScheduled", "Date Scheduled");
            ib.Time("timeScheduled", "Time Scheduled");
            ib.Time("timeOfInspection", "Time of Inspection");
            ib.Text("howPaid", "How Paid", false, 1, new string[] { "Check # ", "Cash", "Credit Card", "To be paid at closing" });
            ib.Text("creditCardName", "Credit Card Name");
            ib.Text("creditCardNumber", "Credit Card Number");
            ib.Text("creditCardExpiration", "Credit Card Expiration");
            ib.YesNo("clientPresent", "Client Present?");
            ib.Text("othersPresent", "Others Present", false, 1, new string[] { "Owner", "Listing Agent", "Selling Agent", "No One" });
            ib.Text("weather", "Weather", false, 1, new string[] { "Clear", "Overcast", "Partly Cloudy", "Rain", "Snow" });
            ib.Text("soilConditions", "Soil Conditions", false, 1, new string[] { "Dry", "Damp", "Wet", "Snow-Covered" });
            ib.Text("temperature", "Temperature", false, 1, new string[] { "Below 0", "0-10", "10-20", "20-30", "30-40", "40-50", "50-60", "60-70", "70-80", "80-90", "90-100", "Over 100" });

            ib.H2("Invoice Details");
            ib.Currency("inspectionFee", "Inspection Fee");
            ib.Currency("mileageCharge", "Mileage Charge");

            ib.H2("Summary Letter");
            // "summaryLetter" is the name that loadTemplateSummaryLetter looks up.
            ib.Text("summaryLetter", "Summary Letter", false, 10);

            // Each loaded description adds a top heading with its title and a subheading per
            // section, in file order.
            foreach (ReportDescription rd in reportDescriptionsInOrder)
            {
                ib.H1(rd.title);

                foreach (ReportSection section in rd.sectionsInOrder)
                {
                    ib.H2(section.title);

                    foreach (ReportQuestion question in section.questionsInOrder)
                    {
                        // Only "Text" and "ImageGroup" questions create controls; any other type
                        // string puts nothing on screen.
                        if (question.type == "Text")
                        {
                            ib.Text(question.variable, question.description, true, question.lines, question.answers.ToArray());
                        } // if (question.type == "Text")
                        else if (question.type == "ImageGroup")
                        {
                            ib.ImageGroup(question.variable, question.description);
                        } // else if (question.type == "ImageGroup")
                    }
                }
            }

            ib.EmptySpace(); // End the final question-answer group

            // Gives 80% of each split to the fields. Example: a width of 951 puts the splitter at
            // 760, and a height of 556 puts it at 444.
            splitContainer1.SplitterDistance = (int)(0.8 * splitContainer1.Width);
            splitContainer2.SplitterDistance = (int)(0.8 * splitContainer2.Height);
            toolTip.SetToolTip(this.treeView, "Double-click items to add to active report item.");
        }

        #endregion

        #region Loading/Saving Reports

        /// <summary>
        /// Copies each input into a new report under its Name. Rich text is stored as RTF, and only
        /// when its plain text is not blank. Dates are always stored, drop-down text when it is not
        /// blank, and pictures when present. Edited summary texts are added last under their
        /// "&lt;name&gt;_edit" keys.
        /// </summary>
        private InspectionReport guiToInspectionReport()
        {
            InspectionReport ir = new InspectionReport();

            foreach (Control control in this.interfaceControls.Values)
            {
                if (control.GetType() == typeof(RichTextBoxEx))
                {
                    RichTextBoxEx rtbx = (RichTextBoxEx)control;

                    // A field holding only whitespace is not saved, so on reload the reset leaves
                    // it empty.
                    if (control.Text.Trim().Length > 0)
                        ir.setFieldValue(control.Name, rtbx.Rtf);
                }
                else if (control.GetType() == typeof(DateTimePicker))
                {
                    DateTimePicker dtp = (DateTimePicker)control;
                    
                    ir.setFieldValue(control.Name, dtp.Value);
                }
                else if (control.GetType() == typeof(ComboBox))
                {
                    ComboBox cb = (ComboBox)control;

                    if (cb.Text.Trim().Length > 0)
                        ir.setFieldValue(control.Name, cb.Text);
                }
                else if (control.GetType() == typeof(PictureBox))
                {
                    PictureBox pb = (PictureBox)control;

                    if (pb.Image != null)
                        ir.setFieldValue(control.Name, pb.Image);
                }
            }

            foreach (string editedSummaryItemKey in this.editedSummaryItems.Keys)
            {
                ir.setFieldValue(editedSummaryItemKey, this.editedSummaryItems[editedSummaryItemKey]);
            }

            return ir;
        }

        /// <summary>
        /// Resets every control first, so fields the report lacks come back blank, dated today, or
        /// holding the template letter. openReport clears the dirty flag afterwards, which undoes
        /// flags set by change handlers during this fill.
        /// </summary>
        private void inspectionReportToGUI(InspectionReport inspectionReport)
        {
            this.resetAllInterfaceControls();

            foreach (Control control in this.interfaceControls.Values)
            {
                // Null means the report holds no value for this field, so the control stays as the
                // reset left it.
                object fieldValue = inspectionReport.getFieldValue(control.Name);

                if (fieldValue != null)
                {
                    if (control.GetType() == typeof(RichTextBoxEx))
                    {
                        RichTextBoxEx rtbx = (RichTextBoxEx)control;
                        rtbx.Rtf = (string)fieldValue;
                    }
                    else if (control.GetType() == typeof(DateTimePicker))
                    {
                        DateTimePicker dtp = (DateTimePicker)control;

                        // A value that is not a DateTime, or that the picker rejects, is skipped
                        // and leaves today's date.
                        try
                        {
                            dtp.Value = (DateTime)fieldValue;
                        } // try
                        catch (Exception)
                        {
                        } // catch (Exception)
                    }
                    else if (control.GetType() == typeof(ComboBox))
                    {
                        ComboBox cb = (ComboBox)control;
                        cb.Text = (string)fieldValue;

                        // Drop-downs named "<name>_summary" also show or hide the "<name>_edit"
                        // label and load any custom summary text saved for that name.
                        if (cb.Name.EndsWith("_summary"))
                        {
                            string questionVariable = cb.Name.Split('_')[0];
                            Label editLabel = (Label)(this.interfaceControls[questionVariable + "_edit"]);

                            // Hide/Unhide the label inviting the user to edit this summary item
                            if (cb.Text.Length > 0)
                                editLabel.Visible = true;
                            else
                                editLabel.Visible = false;

                            // Load edited summary letter item
                            string editedAnswer = (string)inspectionReport.getFieldValue(questionVariable + "_edit");
                            // Add works here because resetAllInterfaceControls has cleared the
                            // dictionary above.
                            if (editedAnswer != null)
                                this.editedSummaryItems.Add(questionVariable + "_edit", editedAnswer);
                        }
                    }
                    else if (control.GetType() == typeof(PictureBox))
                    {
                        PictureBox pb = (PictureBox)control;
                        pb.Image = (Image)fieldValue;
                    }
                }
            }

            // Scrolls to the top and focuses the panel; openReport then moves focus to the first
            // field.
            this.MainPanel.AutoScrollPosition = new Point(0, 0);
            this.MainPanel.Focus();
        }

        #endregion

        /// <summary>
        /// Trims the box and, when the text is valid currency, completes the cents from group 4 of
        /// the pattern. Example: "1,234" (empty group 4) becomes "1,234.00", "12." becomes "12.00",
        /// and "12.50" stays as it is. Invalid text is only trimmed.
        /// </summary>
        public void standardizeCurrency(object sender, System.EventArgs e)
        {
            RichTextBox sentBox = (RichTextBox)sender;

            sentBox.Text = sentBox.Text.Trim();

            if (currencyRegex.IsMatch(sentBox.Text) && sentBox.Text.Length > 0)
            {
                Match match = currencyRegex.Match(sentBox.Text);

                if (match.Groups[4].Value.Length == 0)
                {
                    sentBox.Text = sentBox.Text + ".00";
                }
                else if (match.Groups[4].Value.Equals("."))
                {
                    sentBox.Text = sentBox.Text + "00";
                }
            }
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Expects activeRichTextBox to be set. The node text is appended at the end of the
            // field, whatever the caret position was.
            if (activeRichTextBox.Text.Trim().Length == 0)
            {
                // A zero-length selection at the end makes the SelectedText assignment an append.
                activeRichTextBox.SelectionStart = activeRichTextBox.Text.Length;
                activeRichTextBox.SelectionLength = 0;
                activeRichTextBox.SelectedText = e.Node.Text;
                this.activeRichTextBox.Focus();
            }
            else
            {
                // Example: "Cracked" plus "Loose" gives "Cracked, Loose", while "Cracked." gives
                // "Cracked. Loose".
                if (activeRichTextBox.Text.Trim().EndsWith(",") || activeRichTextBox.Text.Trim().EndsWith("."))
                {
                    activeRichTextBox.SelectionStart = activeRichTextBox.Text.Length;
                    activeRichTextBox.SelectionLength = 0;
                    activeRichTextBox.SelectedText = " " + e.Node.Text;
                    this.activeRichTextBox.Focus();
                }
                else
                {
                    activeRichTextBox.SelectionStart = activeRichTextBox.Text.Length;
                    activeRichTextBox.SelectionLength = 0;
                    activeRichTextBox.SelectedText = ", " + e.Node.Text;
                    this.activeRichTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Clicking the list hands focus back to the field being edited.
        /// </summary>
        private void treeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.activeRichTextBox != null)
            {
                this.activeRichTextBox.Focus();
            }
        }

        #region Toolbox handling functions

        /// <summary>
        /// Builds the toolbox with a single tab. It starts disabled with the "No options available"
        /// caption, which updateTreeview restores for fields without answers. It is docked into
        /// panel1 beside the tree view and title, which InitializeComponent leaves hidden, so the
        /// toolbox is the list users see.
        /// </summary>
        private void addToolBox()
        {
            toolBox = new ToolBox();
            this.toolBox.BackColor = SystemColors.Control;
            this.toolBox.Dock = DockStyle.Fill;

            //Adjust tab
            this.toolBox.TabHeight = 18;
            this.toolBox.ItemHeight = 20;
            this.toolBox.ItemSpacing = 1;
            this.toolBox.Name = "toolBox";

            // Tab 0 is the only tab; every toolBox[0] reference elsewhere means this one.
            this.toolBox.AddTab("No options available", -1);
            this.toolBox.Enabled = false;

            this.toolBox[0].ItemBackgroundColor = SystemColors.Control;
            this.toolBox[0].ItemNormalColor = SystemColors.Window;
            this.toolBox[0].ItemSelectedColor = SystemColors.Window;

            this.toolBox.ItemHoverColor = SystemColors.Highlight;
            this.toolBox.ItemHoverTextColor = SystemColors.HighlightText;

            this.toolBox.ItemBorderColor = SystemColors.Window;
            this.toolBox.ItemSelectedColor = SystemColors.Control;  // Background color of the active node (moused-over, not selected)


            //Block all ToolBoxItems from having drag and drop ability
            this.toolBox[0].AllowDrag = false; //Drag and drop applied to all items

            //Block all dragging, this property overwrites the above properties
            this.toolBox.AllowSwappingByDragDrop = false;

            //Block keyboard event, (TAB key move the focus to ToolBox)
            this.toolBox.TabStop = false;



            // Answers are inserted on mouse down; clicks and double clicks only give focus back to
            // the field.
            this.toolBox.ItemMouseDown += new Silver.UI.ItemMouseEventHandler(toolBox_ItemMouseDown);
            this.toolBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.toolBox_MouseClick);
            this.toolBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.toolBox_MouseDoubleClick);

            this.panel1.Controls.Add(toolBox);
        }

        /// <summary>
        /// Expects activeRichTextBox to be set, as do the other toolbox mouse handlers.
        /// </summary>
        private void toolBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.activeRichTextBox.Focus();
        }

        /// <summary>
        /// Appends the item caption to the end of the active field and ends the sentence with ". "
        /// unless the caption already ends in "." or ":". The joining text depends on the field's
        /// trimmed text: an empty field takes the caption alone, text ending in ",", "." or ":"
        /// gets a space first, and any other text gets ". " first. Example: "Roof is worn" plus
        /// "Needs repair" gives "Roof is worn. Needs repair. ".
        /// </summary>
        void toolBox_ItemMouseDown(ToolBoxItem sender, MouseEventArgs e)
        {
            if (activeRichTextBox.Text.Trim().Length == 0)
            {
                activeRichTextBox.SelectionStart = activeRichTextBox.Text.Length;
                activeRichTextBox.SelectionLength = 0;
                activeRichTextBox.SelectedText = sender.Caption;

                if (sender.Caption.Trim().EndsWith(".") == false
                    && sender.Caption.Trim().EndsWith(":") == false)
                {
                    // After the first assignment the caret sits just past the inserted caption, so
                    // this second assignment lands after it.
                    activeRichTextBox.SelectedText = ". ";
                } // if (sender.Caption.Trim().EndsWith(".") == false && sender.Caption.Trim().EndsWith(":") == false)
                this.activeRichTextBox.Focus();
            }
            else
            {
                if (activeRichTextBox.Text.Trim().EndsWith(",") || activeRichTextBox.Text.Trim().EndsWith(".") || activeRichTextBox.Text.Trim().EndsWith(":"))
                {
                    activeRichTextBox.SelectionStart = activeRichTextBox.Text.Length;
                    activeRichTextBox.SelectionLength = 0;
                    activeRichTextBox.SelectedText = " " + sender.Caption;
                    
                    if (sender.Caption.Trim().EndsWith(".") == false 
                        && sender.Caption.Trim().EndsWith(":") == false)
                    {
                        activeRichTextBox.SelectedText = ". ";
                    } // if (sender.Caption.Trim().EndsWith(".") == false && sender.Caption.Trim().EndsWith(":") == false)

                    this.activeRichTextBox.Focus();
                }
                else
                {
                    activeRichTextBox.SelectionStart = activeRichTextBox.Text.Length;
                    activeRichTextBox.SelectionLength = 0;
                    activeRichTextBox.SelectedText = ". " + sender.Caption;

                    if (sender.Caption.Trim().EndsWith(".") == false 
                        && sender.Caption.Trim().EndsWith(":") == false)
                    {
                        activeRichTextBox.SelectedText = ". ";
                    } // if (sender.Caption.Trim().EndsWith(".") == false && sender.Caption.Trim().EndsWith(":") == false)

                    this.activeRichTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Moves focus back to the field so typing carries on after a click on the list.
        /// </summary>
        private void toolBox_MouseClick(object sender, MouseEventArgs e)
        {
            this.activeRichTextBox.Focus();
        }
#endregion

        /// <summary>
        /// One-shot: after one second it focuses the first field, then stops so it never fires
        /// again.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            firstControl.Focus();
            timer.Stop();
        }

        /// <summary>
        /// If TextChanged has already run for this change, the flag is set and its work is skipped;
        /// otherwise that work runs now. In both cases the flag is cleared for the next change.
        /// </summary>
        public void comboBox_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
            // For some unknown reason, SelectedIndexChanged fires before TextChange, this is a workaround
            // http://stackoverflow.com/questions/13530480/event-order-when-changing-combobox-selected-index
            if (!this.textChangedFired)
                this.comboBox_TextChanged(sender, e);

            this.textChangedFired = false;
        }

        public void comboBox_TextChanged(Object sender, System.EventArgs e)
        {
            // Workaround for above issue
            this.textChangedFired = true;

            // Any text change marks the report modified, including changes made while loading.
            // Open and New clear the flag after filling the controls.
            this.setDirtyFlag();

            ComboBox cb = (ComboBox)sender;
            if (cb.Name.EndsWith("_summary"))
            {
                // The name before the first underscore: a drop-down named "abc_summary" yields
                // "abc", whose edit label is "abc_edit".
                string questionVariable = cb.Name.Split('_')[0];
                Label editLabel = (Label)(this.interfaceControls[questionVariable + "_edit"]);

                // Hide/Unhide the label inviting the user to edit this summary item
                if (cb.Text.Length > 0)
                {
                    editLabel.Visible = true;
                    // Mono does not move a hidden anchored control along with its panel, so the
                    // link is put back beside its drop-down, 47 pixels on as InterfaceBuilder has it.
                    editLabel.Left = cb.Left + 47;
                }
                else
                {
                    // Emptying the drop-down hides the link and drops any custom text, so a later
                    // selection starts again from the field's own text.
                    editLabel.Visible = false;

                    if (this.editedSummaryItems.ContainsKey(questionVariable + "_edit"))
                        this.editedSummaryItems.Remove(questionVariable + "_edit");
                }
            }
        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegisterForm rf = new RegisterForm();
            rf.ShowDialog();
        }


        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("For support, please email support@inspection-software.example.", "Support");
        }

        /// <summary>
        /// Opens the summary editor for the field named before the label's first underscore. It
        /// starts from earlier custom text when there is some, otherwise from the field's current
        /// RTF, with the caret at the end. OK stores the result under "&lt;name&gt;_edit" by
        /// indexer, replacing earlier text, and marks the report modified. Cancel changes nothing.
        /// </summary>
        public void editLabel_Click(object sender, System.EventArgs e)
        {
            Label label = (Label)sender;
            string questionVariable = label.Name.Split('_')[0];
            RichTextBoxEx rtbx = (RichTextBoxEx)this.interfaceControls[questionVariable];

            EditSummaryInfoForm editSummaryInfoForm = new EditSummaryInfoForm();

            if (this.editedSummaryItems.ContainsKey(questionVariable + "_edit"))
            {
                editSummaryInfoForm.richTextBoxEx1.Rtf = this.editedSummaryItems[questionVariable + "_edit"];
            }
            else
            {
                editSummaryInfoForm.richTextBoxEx1.Rtf = rtbx.Rtf;
            }

            editSummaryInfoForm.richTextBoxEx1.SelectionStart = editSummaryInfoForm.richTextBoxEx1.Text.Length;

            DialogResult drEditSummaryItem = editSummaryInfoForm.ShowDialog(); 
            if (drEditSummaryItem == DialogResult.OK)
            {
                this.editedSummaryItems[questionVariable + "_edit"] = editSummaryInfoForm.richTextBoxEx1.Rtf;
                this.setDirtyFlag();
            }
        }

        /// <summary>
        /// For every rich text field with quick answers, passes each answer to
        /// toolBox_ItemMouseDown as if it were clicked. Each field then holds all its answers,
        /// joined by that method's punctuation rules. activeRichTextBox is left pointing at the
        /// last field filled, and the button starts hidden.
        /// </summary>
        private void Button_AutoPopulateAnswers_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.interfaceControls.Values)
            {
                if (control.GetType() == typeof(RichTextBoxEx))
                {
                    RichTextBoxEx rtbx = (RichTextBoxEx)control;

                    if (this.quickAnswers.ContainsKey(rtbx.Name) == true)
                    {
                        foreach (TreeNode tn in this.quickAnswers[rtbx.Name])
                        {
                            this.activeRichTextBox = rtbx;

                            ToolBoxItem tbi = new ToolBoxItem();
                            tbi.Caption = tn.Text;

                            // toolBox_ItemMouseDown reads only the item's Caption, so a bare item
                            // and null mouse arguments are enough.
                            this.toolBox_ItemMouseDown(tbi, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the section descriptions in a fixed order, which becomes the order of headings on
        /// screen. Titles and question variables go into dictionaries with Add, so a repeated
        /// title, or a variable used twice even across files, throws. Load catches that and exits
        /// with error code 4.
        /// </summary>
        private void loadReportDescriptions()
        {
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_Structure.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_Roofing.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_Plumbing.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_HeatingAirConditioning.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_Electrical.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_Interiors.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_Kitchens.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_Bathrooms.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_GarageCarport.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_Grounds.xml"));
            reportDescriptionsInOrder.Add(new ReportDescription("ReportDescription_PoolsHotTubs.xml"));

            foreach (ReportDescription reportDescription in this.reportDescriptionsInOrder)
            {
                this.reportDescriptionsByTitle.Add(reportDescription.title, reportDescription);

                foreach (ReportSection reportSection in reportDescription.sectionsInOrder)
                {
                    foreach (ReportQuestion reportQuestion in reportSection.questionsInOrder)
                    {
                        this.masterQuestionIndex.Add(reportQuestion.variable, reportQuestion);
                    }
                }
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Builds a snapshot of the fields, writes its general property information into a
            // TernReport, saves that as an RTF file at a fixed path, and reports success or
            // failure in a message box.
            InspectionReport ir = this.guiToInspectionReport();

            TernReport etr = new TernReport();
            etr.generalPropertyInformation(ir);
            etr.TerSetFlags2(true, 2048);

            if (etr.SaveTerFile("e:\\temp\\TernReport.rtf") == true)
            {
                MessageBox.Show("File saved");
            }
            else
            {
                MessageBox.Show("Error saving file");
            }
        }
        #region Enable/Disable controls before printing
        /// <summary>
        /// Disables the panel, toolbar, menu, big editor and toolbox while a print or preview runs,
        /// so nothing changes the fields meanwhile.
        /// </summary>
        private void disableControls()
        {
            this.MainPanel.Enabled = false;
            this.toolStrip.Enabled = false;
            this.menuStrip.Enabled = false;
            this.richTextBox.Enabled = false;
            this.toolBox.Enabled = false;
        }

        /// <summary>
        /// Turns each control back on whatever its state was before disableControls, so the toolbox
        /// and big editor end up enabled; updateTreeview sets the toolbox state again the next time
        /// it runs.
        /// </summary>
        private void enableControls()
        {
            this.MainPanel.Enabled = true;
            this.toolStrip.Enabled = true;
            this.menuStrip.Enabled = true;
            this.richTextBox.Enabled = true;
            this.toolBox.Enabled = true;
        }
        #endregion

        private void MainPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void toolStripContainer_LeftToolStripPanel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exits the application once the main window has closed.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components owns the error provider, tooltip and timer, which are disposed with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. toolStripContainer fills the form, with the menu and toolbar in
        /// its top panel and the status strip in its bottom panel. Its content holds
        /// splitContainer1: splitContainer2 on the left and panel1 on the right. splitContainer2
        /// stacks MainPanel above the big editor. The tree view, its title and the auto-populate
        /// button start hidden, and the event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutTelveDexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.Button_AutoPopulateAnswers = new System.Windows.Forms.Button();
            this.richTextBox = new TelveDex.RichTextBoxEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeView = new System.Windows.Forms.TreeView();
            this.treeViewTitle = new System.Windows.Forms.Label();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.ToolBar_New = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_Open = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolBar_Bold = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_Italic = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_Underline = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_FontColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolBar_Print = new System.Windows.Forms.ToolStripButton();
            this.ToolBar_PrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip.Size = new System.Drawing.Size(951, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newReportToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator3,
            this.pPrintToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator4,
            this.recentFilesToolStripMenuItem,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newReportToolStripMenuItem
            // 
            this.newReportToolStripMenuItem.Name = "newReportToolStripMenuItem";
            this.newReportToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newReportToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.newReportToolStripMenuItem.Text = "&New";
            this.newReportToolStripMenuItem.Click += new System.EventHandler(this.newReportToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(152, 6);
            // 
            // pPrintToolStripMenuItem
            // 
            this.pPrintToolStripMenuItem.Name = "pPrintToolStripMenuItem";
            this.pPrintToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.pPrintToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.pPrintToolStripMenuItem.Text = "&Print";
            this.pPrintToolStripMenuItem.Click += new System.EventHandler(this.PrintReport);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Pre&view";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.PrintPreview);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(152, 6);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.recentFilesToolStripMenuItem.Text = "Recent &Files";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(152, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.ShowShortcutKeys = false;
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.ShowShortcutKeys = false;
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.optionsToolStripMenuItem.Text = "&Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.registerToolStripMenuItem,
            this.supportToolStripMenuItem,
            this.aboutTelveDexToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.registerToolStripMenuItem.Text = "Register...";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            // 
            // supportToolStripMenuItem
            // 
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.supportToolStripMenuItem.Text = "Support";
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);
            // 
            // aboutTelveDexToolStripMenuItem
            // 
            this.aboutTelveDexToolStripMenuItem.Name = "aboutTelveDexToolStripMenuItem";
            this.aboutTelveDexToolStripMenuItem.ShowShortcutKeys = false;
            this.aboutTelveDexToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.aboutTelveDexToolStripMenuItem.Text = "About SOLMEREN Home Inspector";
            this.aboutTelveDexToolStripMenuItem.Click += new System.EventHandler(this.aboutTelveDexToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip.Location = new System.Drawing.Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(951, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // toolStripContainer
            // 
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(951, 556);
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(951, 631);
            this.toolStripContainer.TabIndex = 2;
            this.toolStripContainer.Text = "toolStripContainer1";
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.menuStrip);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip);
            this.toolStripContainer.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(951, 556);
            this.splitContainer1.SplitterDistance = 690;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.MainPanel);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.richTextBox);
            this.splitContainer2.Size = new System.Drawing.Size(690, 556);
            this.splitContainer2.SplitterDistance = 372;
            this.splitContainer2.TabIndex = 0;
            this.splitContainer2.TabStop = false;
            // 
            // MainPanel
            // 
            this.MainPanel.AutoScroll = true;
            this.MainPanel.AutoSize = true;
            this.MainPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MainPanel.Controls.Add(this.Button_AutoPopulateAnswers);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Padding = new System.Windows.Forms.Padding(10);
            this.MainPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MainPanel.Size = new System.Drawing.Size(690, 372);
            this.MainPanel.TabIndex = 11;
            this.MainPanel.Click += new System.EventHandler(this.MainPanel_Click);
            this.MainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.MainPanel_Paint);
            this.MainPanel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MainPanel_PreviewKeyDown);
            // 
            // Button_AutoPopulateAnswers
            // 
            this.Button_AutoPopulateAnswers.Location = new System.Drawing.Point(16, 32);
            this.Button_AutoPopulateAnswers.Name = "Button_AutoPopulateAnswers";
            this.Button_AutoPopulateAnswers.Size = new System.Drawing.Size(152, 23);
            this.Button_AutoPopulateAnswers.TabIndex = 0;
            this.Button_AutoPopulateAnswers.Text = "Auto-Populate Answers";
            this.Button_AutoPopulateAnswers.UseVisualStyleBackColor = true;
            this.Button_AutoPopulateAnswers.Visible = false;
            this.Button_AutoPopulateAnswers.Click += new System.EventHandler(this.Button_AutoPopulateAnswers_Click);
            // 
            // richTextBox
            // 
            this.richTextBox.AcceptsTab = true;
            this.richTextBox.DetectUrls = false;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Location = new System.Drawing.Point(0, 0);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(690, 180);
            this.richTextBox.TabIndex = 0;
            this.richTextBox.TabStop = false;
            this.richTextBox.Text = "";
            this.richTextBox.TextChanged += new System.EventHandler(this.richTextBox_TextChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.treeView);
            this.panel1.Controls.Add(this.treeViewTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(257, 556);
            this.panel1.TabIndex = 0;
            // 
            // treeView
            // 
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 24);
            this.treeView.Name = "treeView";
            this.treeView.ShowLines = false;
            this.treeView.ShowNodeToolTips = true;
            this.treeView.ShowPlusMinus = false;
            this.treeView.Size = new System.Drawing.Size(253, 528);
            this.treeView.TabIndex = 0;
            this.treeView.TabStop = false;
            this.treeView.Visible = false;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.treeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseClick);
            // 
            // treeViewTitle
            // 
            this.treeViewTitle.BackColor = System.Drawing.Color.SteelBlue;
            this.treeViewTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeViewTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.treeViewTitle.Location = new System.Drawing.Point(0, 0);
            this.treeViewTitle.Name = "treeViewTitle";
            this.treeViewTitle.Size = new System.Drawing.Size(253, 24);
            this.treeViewTitle.TabIndex = 0;
            this.treeViewTitle.Text = "treeViewTitle";
            this.treeViewTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.treeViewTitle.Visible = false;
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolBar_New,
            this.ToolBar_Open,
            this.ToolBar_Save,
            this.toolStripSeparator1,
            this.ToolBar_Bold,
            this.ToolBar_Italic,
            this.ToolBar_Underline,
            this.ToolBar_FontColor,
            this.toolStripSeparator7,
            this.ToolBar_Print,
            this.ToolBar_PrintPreview,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.toolStripComboBox});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(951, 29);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // ToolBar_New
            // 
            this.ToolBar_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_New.Image = global::TelveDex.Properties.Resources.DocumentHS;
            this.ToolBar_New.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_New.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_New.Name = "ToolBar_New";
            this.ToolBar_New.Padding = new System.Windows.Forms.Padding(3);
            this.ToolBar_New.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_New.Text = "New Report";
            this.ToolBar_New.ToolTipText = "New Blank Report";
            this.ToolBar_New.Click += new System.EventHandler(this.ToolBar_New_Click);
            // 
            // ToolBar_Open
            // 
            this.ToolBar_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_Open.Image = global::TelveDex.Properties.Resources.openHS;
            this.ToolBar_Open.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_Open.Name = "ToolBar_Open";
            this.ToolBar_Open.Padding = new System.Windows.Forms.Padding(3);
            this.ToolBar_Open.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_Open.Text = "Open Report";
            this.ToolBar_Open.Click += new System.EventHandler(this.ToolBar_Open_Click);
            // 
            // ToolBar_Save
            // 
            this.ToolBar_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_Save.Image = global::TelveDex.Properties.Resources.saveHS;
            this.ToolBar_Save.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_Save.Name = "ToolBar_Save";
            this.ToolBar_Save.Padding = new System.Windows.Forms.Padding(3);
            this.ToolBar_Save.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_Save.Text = "Save Report";
            this.ToolBar_Save.Click += new System.EventHandler(this.ToolBar_Save_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 29);
            // 
            // ToolBar_Bold
            // 
            this.ToolBar_Bold.AutoSize = false;
            this.ToolBar_Bold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_Bold.Image = global::TelveDex.Properties.Resources.Bold;
            this.ToolBar_Bold.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_Bold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_Bold.Name = "ToolBar_Bold";
            this.ToolBar_Bold.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_Bold.Text = "toolStripButton1";
            this.ToolBar_Bold.ToolTipText = "Bold";
            this.ToolBar_Bold.Click += new System.EventHandler(this.ToolBar_Bold_Click);
            // 
            // ToolBar_Italic
            // 
            this.ToolBar_Italic.AutoSize = false;
            this.ToolBar_Italic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_Italic.Image = global::TelveDex.Properties.Resources.Italic;
            this.ToolBar_Italic.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_Italic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_Italic.Name = "ToolBar_Italic";
            this.ToolBar_Italic.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_Italic.Text = "toolStripButton2";
            this.ToolBar_Italic.ToolTipText = "Italic";
            this.ToolBar_Italic.Click += new System.EventHandler(this.ToolBar_Italic_Click);
            // 
            // ToolBar_Underline
            // 
            this.ToolBar_Underline.AutoSize = false;
            this.ToolBar_Underline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_Underline.Image = global::TelveDex.Properties.Resources.Underline;
            this.ToolBar_Underline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_Underline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_Underline.Name = "ToolBar_Underline";
            this.ToolBar_Underline.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_Underline.Text = "toolStripButton3";
            this.ToolBar_Underline.ToolTipText = "Underline";
            this.ToolBar_Underline.Click += new System.EventHandler(this.ToolBar_Underline_Click);
            // 
            // ToolBar_FontColor
            // 
            this.ToolBar_FontColor.AutoSize = false;
            this.ToolBar_FontColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_FontColor.Image = global::TelveDex.Properties.Resources.FontColor;
            this.ToolBar_FontColor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_FontColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_FontColor.Name = "ToolBar_FontColor";
            this.ToolBar_FontColor.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_FontColor.Text = "toolStripButton1";
            this.ToolBar_FontColor.ToolTipText = "Font Color";
            this.ToolBar_FontColor.Click += new System.EventHandler(this.ToolBar_FontColor_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 29);
            // 
            // ToolBar_Print
            // 
            this.ToolBar_Print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_Print.Image = global::TelveDex.Properties.Resources.PrintHS;
            this.ToolBar_Print.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_Print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_Print.Name = "ToolBar_Print";
            this.ToolBar_Print.Padding = new System.Windows.Forms.Padding(3);
            this.ToolBar_Print.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_Print.Text = "Print Report";
            this.ToolBar_Print.Click += new System.EventHandler(this.PrintReport);
            // 
            // ToolBar_PrintPreview
            // 
            this.ToolBar_PrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBar_PrintPreview.Image = global::TelveDex.Properties.Resources.PrintPreviewHS;
            this.ToolBar_PrintPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolBar_PrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBar_PrintPreview.Name = "ToolBar_PrintPreview";
            this.ToolBar_PrintPreview.Padding = new System.Windows.Forms.Padding(3);
            this.ToolBar_PrintPreview.Size = new System.Drawing.Size(26, 26);
            this.ToolBar_PrintPreview.Text = "Print Preview";
            this.ToolBar_PrintPreview.Click += new System.EventHandler(this.PrintPreview);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 29);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(98, 26);
            this.toolStripLabel1.Text = "Jump To Section:";
            // 
            // toolStripComboBox
            // 
            this.toolStripComboBox.DropDownHeight = 200;
            this.toolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox.IntegralHeight = false;
            this.toolStripComboBox.Name = "toolStripComboBox";
            this.toolStripComboBox.Size = new System.Drawing.Size(350, 29);
            this.toolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 631);
            this.Controls.Add(this.toolStripContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "Untitled - SOLMEREN Home Inspector";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton ToolBar_New;
        private System.Windows.Forms.ToolStripButton ToolBar_Open;
        private System.Windows.Forms.ToolStripButton ToolBar_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ToolBar_Print;
        private System.Windows.Forms.ToolStripButton ToolBar_PrintPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem pPrintToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutTelveDexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Holds the validation message of each box; the messages never blink, and
        /// validateAllFields reads them before printing.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Starts hidden; updateTreeview still fills it, but users see the toolbox docked in the
        /// same panel.
        /// </summary>
        private System.Windows.Forms.TreeView treeView;
        /// <summary>
        /// Big editor below the fields; it mirrors the active field as RTF in both directions.
        /// </summary>
        private TelveDex.RichTextBoxEx richTextBox;
        private System.Windows.Forms.ToolStripButton ToolBar_Bold;
        private System.Windows.Forms.ToolStripButton ToolBar_Italic;
        private System.Windows.Forms.ToolStripButton ToolBar_Underline;
        private System.Windows.Forms.ToolStripButton ToolBar_FontColor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Label treeViewTitle;
        /// <summary>
        /// Auto-scrolling panel that holds every heading and field; the jump list, validation and
        /// arrow keys all scroll it.
        /// </summary>
        public System.Windows.Forms.Panel MainPanel;
        /// <summary>
        /// Jump list in DropDownList style, so only listed entries can be chosen; the chosen text
        /// is matched against heading labels.
        /// </summary>
        public System.Windows.Forms.ToolStripComboBox toolStripComboBox;
        public System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Started once at the end of Load; timer_Tick stops it after its first tick.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        /// <summary>
        /// Starts hidden; its handler fills every field with all of its quick answers.
        /// </summary>
        private System.Windows.Forms.Button Button_AutoPopulateAnswers;
        public System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

    } // public class MainForm : Form, MRUSample.IMRUClient
} // namespace TelveDex
