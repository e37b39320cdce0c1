/*
 * Builds the whole list of printable sheets in the constructor and then hands them out one per
 * PrintPage event. Each chosen part is a TernReport whose pages become TernReportPrintPage
 * entries, except the invoice, which is a single InvoicePrintPage. The parts that follow the table
 * of contents are built before it, so the contents can be given their start pages, but they are
 * added to the list after it. While building, the constructor drives MainForm's status label and
 * progress bar one step per part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TelveDex {
    /// <summary>
    /// The whole printed report: the chosen parts, built in the order of the constructor's
    /// parameters, one PrintPage per sheet. Pages after the table of contents print their page
    /// number, which is the sheet's place in the whole printout; the contents list the same
    /// numbers. TernReport pages count from 1, as in the Tern control.
    /// </summary>
    class PrintDocument : System.Drawing.Printing.PrintDocument {
        /// <summary>
        /// A sheet's position in this list is its printed page number minus one.
        /// </summary>
        private List<PrintPage> pages = new List<PrintPage>();
        /// <summary>
        /// Index of the next sheet OnPrintPage will draw.
        /// </summary>
        private int currentPage;

        private MainForm mainForm;
        /// <summary>
        /// Number of parts chosen, used as the progress bar's maximum; choosing the cover page, the
        /// invoice and two sections gives 4.
        /// </summary>
        private int partsToBuild;

        public PrintDocument(InspectionReport inspectionReport,
                             bool inspectionOrderForm,
                             bool coverPage,
                             bool invoice,
                             bool tableOfContents,
                             bool generalPropertyInformation,
                             bool summaryLetter,
                             bool structure,
                             bool roofing,
                             bool plumbing,
                             bool heatingAirConditioning,
                             bool electrical,
                             bool interiors,
                             bool kitchens,
                             bool bathrooms,
                             bool garageCarport,
                             bool grounds,
                             bool poolsHotTubs,
                             bool standardsOfPractice,
                             bool codeOfEthics,
                             bool agreement,
                             Dictionary<string, ReportDescription> reportDescriptionsByTitle,
                             MainForm mainForm,
                             Dictionary<string, ReportQuestion> masterQuestionIndex) {
            this.mainForm = mainForm;

            // The eleven sections, in print order, by the titles of their report descriptions.
            string[] sectionTitles = { "Structure", "Roofing", "Plumbing", "Heating/Air Conditioning", "Electrical", "Interiors",
                                       "Kitchens", "Bathrooms", "Garage/Carport", "Grounds", "Pools/Hot Tubs" };
            // Parallel to sectionTitles, so index i of both arrays names the same section. A new
            // section needs an entry in both arrays and a report description stored under exactly
            // that title.
            bool[] sectionFlags = { structure, roofing, plumbing, heatingAirConditioning, electrical, interiors,
                                    kitchens, bathrooms, garageCarport, grounds, poolsHotTubs };

            // The table of contents is counted here because it also calls showProgress.
            bool[] allFlags = { inspectionOrderForm, coverPage, invoice, tableOfContents, generalPropertyInformation, summaryLetter,
                                standardsOfPractice, codeOfEthics, agreement };
            foreach (bool flag in allFlags) {
                if (flag) partsToBuild++;
            }
            foreach (bool flag in sectionFlags) {
                if (flag) partsToBuild++;
            }

            // Must run before the first showProgress so the bar's maximum is already set.
            startProgress();

            // Parts before the table of contents.
            if (inspectionOrderForm) {
                showProgress("Inspection Order Form");
                TernReport report = new TernReport();
                report.inspectionOrderForm(inspectionReport);
                addPages(report, false, false);
            }

            if (coverPage) {
                showProgress("Cover Page");
                TernReport report = new TernReport();
                report.coverPage(inspectionReport);
                addPages(report, false, true);
            }

            if (invoice) {
                showProgress("Invoice");
                // When the invoice is chosen, dateScheduled must hold a DateTime, because unboxing
                // null throws; the string fields may be missing and pass through as null.
                pages.Add(new InvoicePrintPage((string)inspectionReport.getFieldValue("clientName"),
                    (string)inspectionReport.getFieldValue("clientAddress"),
                    (string)inspectionReport.getFieldValue("clientPhone"),
                    (DateTime)inspectionReport.getFieldValue("dateScheduled"),
                    (string)inspectionReport.getFieldValue("propertyAddress"),
                    (string)inspectionReport.getFieldValue("loanNumber"),
                    (string)inspectionReport.getFieldValue("fhaNumber"),
                    (string)inspectionReport.getFieldValue("builder"),
                    (string)inspectionReport.getFieldValue("inspectionFee"),
                    (string)inspectionReport.getFieldValue("mileageCharge")));
            }

            // Parts after the table of contents, built first so the contents know their pages.
            List<string> titles = new List<string>();
            // Kept parallel to titles: entry i of each list belongs to the same part.
            List<TernReport> reports = new List<TernReport>();

            if (generalPropertyInformation) {
                showProgress("General Property Information");
                TernReport report = new TernReport();
                report.generalPropertyInformation(inspectionReport);
                titles.Add("General Property Information");
                reports.Add(report);
            }

            if (summaryLetter) {
                showProgress("Summary Letter");
                TernReport report = new TernReport();
                report.summaryLetter(inspectionReport, masterQuestionIndex);
                titles.Add("Summary Letter");
                reports.Add(report);
            }

            for (int i = 0; i < sectionTitles.Length; i++) {
                if (sectionFlags[i]) {
                    showProgress(sectionTitles[i]);
                    TernReport report = new TernReport();
                    // The dictionary indexer throws KeyNotFoundException when a chosen section's
                    // title has no description.
                    report.standardReport(reportDescriptionsByTitle[sectionTitles[i]], inspectionReport);
                    titles.Add(sectionTitles[i]);
                    reports.Add(report);
                }
            }

            if (standardsOfPractice) {
                showProgress("Standards of Practice");
                TernReport report = new TernReport();
                report.standardsOfPractice();
                titles.Add("Standards of Practice");
                reports.Add(report);
            }

            if (codeOfEthics) {
                showProgress("Code of Ethics");
                TernReport report = new TernReport();
                report.codeOfEthics();
                titles.Add("Code of Ethics");
                reports.Add(report);
            }

            if (agreement) {
                showProgress("Agreement for Home Inspection Services");
                TernReport report = new TernReport();
                report.agreementForHomeInspectionServices(inspectionReport);
                titles.Add("Agreement for Home Inspection Services");
                reports.Add(report);
            }

            if (tableOfContents) {
                showProgress("Table of Contents");
                // The entries' page numbers depend on how long the contents are, so they are
                // built again until the length they assume is the length they take.
                int tocPages = 1;
                TernReport toc;
                while (true) {
                    toc = new TernReport();
                    toc.tableOfContents();
                    // Sheets already in pages come first, then the contents themselves. For
                    // example, with a one-page cover and an invoice (2 sheets) and an assumed
                    // one-page contents, the first entry starts on sheet 4; if the contents then
                    // take 2 pages, the loop repeats with start sheet 5.
                    int startPage = pages.Count + tocPages + 1;
                    for (int i = 0; i < reports.Count; i++) {
                        toc.addTOCEntry(titles[i], startPage);
                        startPage += reports[i].numPages();
                    }
                    // The loop stops once the contents' actual length equals the length their
                    // numbers assumed.
                    if (toc.numPages() == tocPages) {
                        break;
                    }
                    tocPages = toc.numPages();
                }
                // Contents pages are not numbered themselves, but they still count toward the
                // sheet numbers of the parts after them.
                addPages(toc, false, false);
            }

            // These parts are added in the same order their contents entries were numbered, so the
            // printed numbers match the listed ones.
            foreach (TernReport report in reports) {
                addPages(report, true, false);
            }

            endProgress();
        }

        private void addPages(TernReport report, bool printPageNumbers, bool drawLogo) {
            int numPages = report.numPages();
            for (int page = 1; page <= numPages; page++) {
                // The number is this sheet's 1-based place in the whole printout, or -1 for no
                // number; if the contents fill sheets 3 and 4, the first report page prints 5.
                int printedPageNumber = printPageNumbers ? pages.Count + 1 : -1;
                pages.Add(new TernReportPrintPage(report, page, printedPageNumber, drawLogo));
            }
        }

        private void startProgress() {
            mainForm.toolStripProgressBar1.Minimum = 0;
            mainForm.toolStripProgressBar1.Maximum = partsToBuild;
            mainForm.toolStripProgressBar1.Value = 0;
            mainForm.toolStripProgressBar1.Visible = true;
        }

        private void showProgress(string part) {
            mainForm.toolStripStatusLabel1.Text = "Preparing " + part + " ...";
            // Keeps Value from going past Maximum, which would make the progress bar throw.
            if (mainForm.toolStripProgressBar1.Value < mainForm.toolStripProgressBar1.Maximum) {
                mainForm.toolStripProgressBar1.Value++;
            }
            // The constructor runs without returning to the message loop, so the status strip is
            // repainted here to show the new text at once.
            mainForm.toolStripStatusLabel1.Owner.Refresh();
        }

        private void endProgress() {
            mainForm.toolStripProgressBar1.Visible = false;
            mainForm.toolStripStatusLabel1.Text = "Ready";
        }

        /// <summary>
        /// Every print run, including the preview's, starts again from the first page.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e) {
            base.OnBeginPrint(e);
            // Without this reset, printing after a preview would start past the last sheet and
            // print nothing.
            currentPage = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e) {
            base.OnPrintPage(e);

            // With no sheets at all, nothing is drawn and HasMorePages is false, so a single blank
            // sheet goes out.
            if (currentPage < pages.Count) {
                // Mono's printer Graphics draws text at the wrong size while lines and pictures
                // come out right, so the page is drawn on a bitmap of the sheet, one pixel a
                // hundredth of an inch as in Mono's print preview, and the bitmap is printed.
                using (Bitmap sheet = new Bitmap(e.PageBounds.Width, e.PageBounds.Height)) {
                    // At 100 dpi one pixel is a hundredth of an inch, the same unit PageBounds and
                    // MarginBounds use, so the page code's coordinates land on the bitmap
                    // unchanged.
                    sheet.SetResolution(100, 100);
                    using (Graphics g = Graphics.FromImage(sheet)) {
                        g.Clear(Color.White);
                        // Fresh event args carry the bitmap's Graphics with the real margins, so
                        // each page draws as it would on the printer.
                        pages[currentPage].print(new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings));
                    }
                    // For a printer, the Display unit is also a hundredth of an inch, so drawing
                    // the bitmap into PageBounds maps one pixel to one unit.
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    e.Graphics.DrawImage(sheet, e.PageBounds);
                }
                currentPage++;
            }
            // Printing continues while unprinted sheets remain.
            e.HasMorePages = currentPage < pages.Count;
        }
    }
}
