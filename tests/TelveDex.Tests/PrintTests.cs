/*
 * Builds printed output from a filled-in form and checks its text and its pagination. The areas
 * covered are the fee totals on the order form and their culture handling, the summary letter's
 * placeholders and priority items, the agreement wording, page overflow, the print options dialog,
 * and the assembled print document with its table of contents and preview. fillReport enters a
 * typical report through the form's controls and then calls guiToInspectionReport, so the output
 * comes from the same path the user's data takes. holds looks for text in a TernReport through
 * TerSearchReplace2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static TelveDex.Tests.TestSupport;

namespace TelveDex.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// A report as a user fills it in: client, property, fees, times, two answered
        /// sections with one item marked priority 1, and pictures.
        /// </summary>
        private static InspectionReport fillReport(MainForm form, DialogAnswerer answerer)
        {
            control<RichTextBoxEx>(form, "clientName").Text = "Jane Doe";
            control<RichTextBoxEx>(form, "clientAddress").Text = "12 Elm Street";
            control<RichTextBoxEx>(form, "propertyAddress").Text = "34 Oak Avenue";
            control<RichTextBoxEx>(form, "inspectionFee").Text = "125";
            control<RichTextBoxEx>(form, "mileageCharge").Text = "18.50";
            control<RichTextBoxEx>(form, "timeScheduled").Text = "9:30";
            control<ComboBox>(form, "timeScheduledAmPm").SelectedIndex = 0;
            control<RichTextBoxEx>(form, "timeOfInspection").Text = "10:00";
            control<ComboBox>(form, "timeOfInspectionAmPm").SelectedIndex = 0;
            control<RichTextBoxEx>(form, "surroundingArea").Text = "Suburb.";
            control<RichTextBoxEx>(form, "roofCoveringCondition").Text = "Missing or damaged shingles.";
            // Index 1 marks the roof covering condition as a priority item, which the summary
            // letter test looks for.
            control<ComboBox>(form, "roofCoveringCondition_summary").SelectedIndex = 1;
            control<RichTextBoxEx>(form, "supplyPiping").Text = "Copper.";
            // Picture fields get blank single-colour images so the parts that show pictures have
            // content.
            control<PictureBox>(form, "housePicture").Image = blankPicture(Color.Blue);
            control<PictureBox>(form, "roofPictures1").Image = blankPicture(Color.Yellow);
            // guiToInspectionReport is private, so it is invoked by name.
            return (InspectionReport)call(form, "guiToInspectionReport");
        }

        private static bool holds(TernReport report, string text)
        {
            // Searches with an empty replacement, and a result of zero or more counts as found.
            return report.TerSearchReplace2(text, "", 50, 0, 0) >= 0;
        }

        [Fact]
        public void orderFormTotalsTheFees()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                TernReport report = new TernReport();
                report.inspectionOrderForm(fillReport(form, answerer));

                // The order form total is the fee plus mileage: 125 + 18.50 = 143.50.
                Assert.True(holds(report, "$ 143.50"));
                Assert.True(holds(report, "Jane Doe"));
                // The filled-in order form fits on one page.
                Assert.Equal(1, report.numPages());

                // The fee fields take US amounts in any culture, on the order form and the invoice.
                control<RichTextBoxEx>(form, "inspectionFee").Text = "1,250.00";
                // Rebuilds the report so it carries the new fee of 1,250.00.
                InspectionReport inspectionReport = (InspectionReport)call(form, "guiToInspectionReport");
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // In de-DE the comma is the decimal separator and the dot groups thousands.
                // Amounts entered as "1,250.00" must still be read as 1250.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    Func<string, string> value = name => (string)inspectionReport.getFieldValue(name);
                    // The invoice is drawn onto a bitmap's Graphics. The test only requires that
                    // printing under de-DE finishes without throwing.
                    InvoicePrintPage invoice = new InvoicePrintPage(value("clientName"), value("clientAddress"), value("clientPhone"), DateTime.Today,
                        value("propertyAddress"), value("loanNumber"), value("fhaNumber"), value("builder"), value("inspectionFee"), value("mileageCharge"));
                    using (Bitmap page = new Bitmap(850, 1100))
                    using (Graphics g = Graphics.FromImage(page))
                        invoice.print(new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null));

                    report = new TernReport();
                    report.inspectionOrderForm(inspectionReport);
                    // 1250.00 + 18.50 = 1268.50, printed with the German decimal comma. The fee
                    // was parsed as a US amount but is formatted in the current culture.
                    Assert.True(holds(report, "$ 1268,50"));
                }
                finally
                {
                    // Restoring the culture in finally keeps later tests on this thread in the
                    // original culture even when an assertion fails.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
                form.Dispose();
            }
        }

        [Fact]
        public void summaryLetterFillsItsPlaceholdersAndListsPriorityItems()
        {
            // These registry values fill the letter's inspector and company placeholders.
            RegistrySettings.CompanyName = "Acme Inspections";
            RegistrySettings.InspectorName = "Sam Smith";
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                TernReport report = new TernReport();
                report.summaryLetter(fillReport(form, answerer), form.masterQuestionIndex);

                // None of the placeholder tokens may remain in the finished letter.
                foreach (string placeholder in new string[] { "INSPECTION_DATE", "INSPECTOR_NAME", "COMPANY_NAME", "SUMMARY_REPORT_ITEMS" })
                    Assert.False(holds(report, placeholder), placeholder);
                Assert.True(holds(report, "Sam Smith"));
                Assert.True(holds(report, "Thank you for choosing Acme Inspections"));
                // A priority item is listed by its section, subsection and item names in
                // parentheses, followed by its answer text.
                Assert.True(holds(report, "(Roofing,Roof Covering,Covering Condition)"));
                Assert.True(holds(report, "Missing or damaged shingles."));
                // Supply piping was answered but not marked as priority, so it stays out of the
                // letter.
                Assert.False(holds(report, "Copper."));
                form.Dispose();
            }
        }

        [Fact]
        public void agreementNamesTheCompanyAndTheClient()
        {
            RegistrySettings.CompanyName = "Acme Inspections";
            InspectionReport inspectionReport = new InspectionReport();
            RichTextBox client = new RichTextBox();
            client.Text = "Jane Doe";
            // setFieldValue takes RTF, so the plain client name is passed through a RichTextBox to
            // get it.
            inspectionReport.setFieldValue("clientName", client.Rtf);

            TernReport report = new TernReport();
            report.agreementForHomeInspectionServices(inspectionReport);

            Assert.True(holds(report, "between Acme Inspections (the inspector) and Jane Doe (the client)"));
        }

        [Fact]
        public void aLongSectionRunsOverSeveralPages()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                RichTextBoxEx condition = control<RichTextBoxEx>(form, "roofCoveringCondition");
                InspectionReport inspectionReport = fillReport(form, answerer);

                TernReport shortReport = new TernReport();
                // With short answers the Roofing section fits on one page.
                shortReport.standardReport(form.reportDescriptionsByTitle["Roofing"], inspectionReport);
                Assert.Equal(1, shortReport.numPages());

                // string.Join over 80 null strings gives 79 newlines. Replace turns each newline
                // into the sentence plus a newline, giving 79 lines of text.
                condition.Text = string.Join("\n", new string[80]).Replace("\n", "Granules are washing off the shingles.\n");
                TernReport longReport = new TernReport();
                // The report is rebuilt from the form because the condition text changed after
                // fillReport.
                longReport.standardReport(form.reportDescriptionsByTitle["Roofing"], (InspectionReport)call(form, "guiToInspectionReport"));
                Assert.True(longReport.numPages() > 1);
                form.Dispose();
            }
        }

        [Fact]
        public void printOptionsDisableEmptySectionsAndOKNeedsAChoice()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                PrintOptionsForm options = new PrintOptionsForm();
                // Sections with answers, such as Roofing and Plumbing, start enabled and checked.
                // Kitchens has no answers, so it is disabled and unchecked.
                options.initializeCheckboxes(form.reportDescriptionsByTitle, fillReport(form, answerer));

                Assert.True(options.Checkbox_Roofing.Enabled && options.Checkbox_Roofing.Checked);
                Assert.True(options.Checkbox_Plumbing.Enabled && options.Checkbox_Plumbing.Checked);
                Assert.False(options.Checkbox_Kitchens.Enabled || options.Checkbox_Kitchens.Checked);

                Button ok = (Button)field(options, "Button_OK");
                // Select None unchecks every part, which leaves OK disabled.
                call(options, "Button_SelectNone_Click", null, EventArgs.Empty);
                Assert.False(ok.Enabled);
                call(options, "Button_SelectAll_Click", null, EventArgs.Empty);
                Assert.True(ok.Enabled);
                // Select All skips disabled boxes, so Kitchens stays unchecked.
                Assert.False(options.Checkbox_Kitchens.Checked);
                form.Dispose();
            }
        }

        [Fact]
        public void previewPrintsTheChosenPartsInOrderWithMatchingContents()
        {
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                MainForm form = startMainForm(answerer);
                InspectionReport inspectionReport = fillReport(form, answerer);
                PrintOptionsForm po = new PrintOptionsForm();
                po.initializeCheckboxes(form.reportDescriptionsByTitle, inspectionReport);

                // Takes one flag per report part in printed order, with the form passed in for its
                // status bar.
                PrintDocument document = new PrintDocument(inspectionReport,
                    po.Checkbox_InspectionOrderForm.Checked, po.Checkbox_CoverPage.Checked, po.Checkbox_Invoice.Checked,
                    po.Checkbox_TableOfContents.Checked, po.Checkbox_GeneralPropertyInformation.Checked, po.Checkbox_SummaryLetter.Checked,
                    po.Checkbox_Structure.Checked, po.Checkbox_Roofing.Checked, po.Checkbox_Plumbing.Checked,
                    po.Checkbox_HeatingAirConditioning.Checked, po.Checkbox_Electrical.Checked, po.Checkbox_Interiors.Checked,
                    po.Checkbox_Kitchens.Checked, po.Checkbox_Bathrooms.Checked, po.Checkbox_GarageCarport.Checked,
                    po.Checkbox_Grounds.Checked, po.Checkbox_PoolsHotTubs.Checked, po.Checkbox_StandardsOfPractice.Checked,
                    po.Checkbox_CodeOfEthics.Checked, po.Checkbox_Agreement.Checked,
                    form.reportDescriptionsByTitle, form, form.masterQuestionIndex);

                // Once the document is built, the progress bar is hidden and the status label
                // reads Ready again.
                Assert.False(form.toolStripProgressBar1.Visible);
                Assert.Equal("Ready", form.toolStripStatusLabel1.Text);

                List<PrintPage> pages = (List<PrintPage>)field(document, "pages");
                // The first four pages are the order form, cover, invoice and contents, so the
                // invoice sits at index 2 and the contents at index 3.
                Assert.IsType<InvoicePrintPage>(pages[2]);

                // Each part after the contents starts where the contents say it does.
                TernReport contents = (TernReport)field(pages[3], "doc");
                // These are the parts that have content, in printed order. Empty or unchecked
                // sections such as Kitchens are absent.
                string[] titles = { "General Property Information", "Summary Letter", "Roofing", "Plumbing",
                                    "Standards of Practice", "Code of Ethics", "Agreement for Home Inspection Services" };
                int part = -1;
                object previous = contents;
                // Printed page numbers are one-based, so list index i prints as page i + 1. A new
                // part begins wherever the page's doc reference changes.
                for (int i = 4; i < pages.Count; i++)
                {
                    object doc = field(pages[i], "doc");
                    Assert.Equal(i + 1, (int)field(pages[i], "printedPageNumber"));
                    if (doc != previous)
                    {
                        part++;
                        // The contents must list that part's title, a tab, and the page number
                        // where the part starts.
                        Assert.True(holds(contents, titles[part] + "\t" + (i + 1)), titles[part]);
                        previous = doc;
                    }
                }
                // Every title must have been matched exactly once, in order.
                Assert.Equal(titles.Length - 1, part);

                // The document is printed twice to show that a second run yields the same number
                // of preview pages as the first.
                for (int run = 0; run < 2; run++)
                {
                    PreviewPrintController preview = new PreviewPrintController();
                    document.PrintController = preview;
                    document.Print();
                    Assert.Equal(pages.Count, preview.GetPreviewPageInfo().Length);
                }
                form.Dispose();
            }
        }
    }
}
