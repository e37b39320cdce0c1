/*
 * Builds the pages of an inspection report inside a Tern rich-text editor and prints them one page
 * at a time. Each public TernReport builder sets page mode and margins, then either loads an
 * embedded RTF resource or inserts headings, tables, RTF answers and pictures at the cursor, using
 * InspectionReport fields and registry settings. The private helpers share that cursor:
 * TerCreateTable puts it in a new table, tableEntry and nextCell step it through cells and rows,
 * and TerPosAfterTable moves it out. TernReportPrintPage sizes the paper from a built document and
 * draws one page, with an optional logo and page number.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using SubSystems.TE;
using System.Windows.Forms;

namespace TelveDex {
    class TernReport : Tern {
        /// <summary>
        /// Loads the embedded StandardsOfPractice.rtf resource into the editor, then uses page mode
        /// with margins of 1080 on every side, three quarters of the 1440 that the other builders
        /// use. The resource must exist in the entry assembly under exactly this name; otherwise
        /// the stream is null and the StreamReader constructor throws.
        /// </summary>
        public void standardsOfPractice() {
            Stream resourceStream = Assembly.GetEntryAssembly().GetManifestResourceStream("TelveDex.StandardsOfPractice.rtf");
            StreamReader inStream = new StreamReader(resourceStream);
            string rtf = inStream.ReadToEnd();
            inStream.Close();

            SetTerBuffer(rtf, "");
            PageMode = true;
            TerSetMargin(1080, 1080, 1080, 1080, false);
        }
        
        /// <summary>
        /// Works like standardsOfPractice, except for the resource name and the margins, which are
        /// 1440 on every side.
        /// </summary>
        public void codeOfEthics() {
            Stream resourceStream = Assembly.GetEntryAssembly().GetManifestResourceStream("TelveDex.CodeOfEthics.rtf");
            StreamReader inStream = new StreamReader(resourceStream);
            string rtf = inStream.ReadToEnd();
            inStream.Close();

            SetTerBuffer(rtf, "");
            PageMode = true;
            TerSetMargin(1440, 1440, 1440, 1440, false);
        }
        
        /// <summary>
        /// Appends a letter: a heading, the date, the client block, a one-row RE table holding the
        /// property address, and a salutation. Then the stored letter RTF follows, with its
        /// placeholder words replaced and the summary items inserted where SUMMARY_REPORT_ITEMS
        /// stood.
        /// </summary>
        public void summaryLetter(InspectionReport inspectionReport, Dictionary<string, ReportQuestion> masterQuestionIndex) {
            // Every value starts as an empty string, so a missing field or registry setting prints
            // as nothing instead of breaking the concatenations below.
            string clientName = "";
            string clientAddress = "";
            string inspectionDate = "";
            string propertyAddress = "";
            string companyName = "";
            string inspectorName = "";
            string summaryLetter = "";

            // Fields stored as RTF are reduced to plain text because they go in through
            // TerInsertText; only the letter body below is kept as RTF.
            if (inspectionReport.getFieldValue("clientName") != null) {
                clientName = TextUtils.rtfToText((string)inspectionReport.getFieldValue("clientName"));
            }

            if (inspectionReport.getFieldValue("clientAddress") != null) {
                clientAddress = TextUtils.rtfToText((string)inspectionReport.getFieldValue("clientAddress"));
            }    
            
            if (inspectionReport.getFieldValue("dateScheduled") != null) {
                // dateScheduled is unboxed as a DateTime, so a value of any other type throws
                // here; ToLongDateString follows the current culture.
                inspectionDate = ((DateTime)inspectionReport.getFieldValue("dateScheduled")).ToLongDateString();
            }

            if (inspectionReport.getFieldValue("propertyAddress") != null) {
                propertyAddress = TextUtils.rtfToText((string)inspectionReport.getFieldValue("propertyAddress"));
            }

            if (inspectionReport.getFieldValue("summaryLetter") != null) {
                summaryLetter = (string)inspectionReport.getFieldValue("summaryLetter");
            }

            if (RegistrySettings.CompanyName != null) {
                companyName = RegistrySettings.CompanyName;
            }

            if (RegistrySettings.InspectorName != null) {
                inspectorName = RegistrySettings.InspectorName;
            }

            PageMode = true;
            TerSetMargin(1440, 1440, 1440, 1440, false);
            TerGetBufferGr();
            int fLarge = TerCreateFont(-1, true, "Times New Roman", 14, 2, Color.Black, Color.White, 0, 0);
            int fR = TerCreateFont(-1, true, "Times New Roman", 12, 0, Color.Black, Color.White, 0, 0);

            // Paragraph format 1 covers only the heading; 1024 is set before the body so the lines
            // after it take that format instead.
            SetTerParaFmt(1, true, false);
            TerInsertText("\n\n\nSummary Letter\n", fLarge, -1, false);
            SetTerParaFmt(1024, true, false);
            TerInsertText("\n", fR, -1, false);

            TerInsertText("DATE: " + inspectionDate + "\n\n", fR, -1, false);

            TerInsertText(clientName + "\n" + clientAddress + "\n\n", fR, -1, false);
        
            /* insert a table with RE in a narrow first column */
            TerCreateTable(1, 2, false);
            // The RE table is one row of two cells, and the first column's width is set to 700 so
            // the label cell stays narrow.
            TerSetTableColWidth(700, false);
            TerInsertText("RE:", fR, -1, false);            
            // nextCell moves the cursor into the second cell before the address is written.
            nextCell();
            TerInsertText(propertyAddress, fR, -1, false);
            /*End of table*/
            TerPosAfterTable(true, false);
            // The cursor is already outside the table, so the salutation starts an ordinary
            // paragraph.
            TerInsertText("\nDear " + clientName + ",\n\n", fR, -1, false);

            // The stored letter text goes in as RTF at the cursor and can contain the placeholder
            // words replaced next.
            InsertRtfBuf(summaryLetter, -1, 0, false);

            // Every search starts from the start of the document, so a placeholder word is
            // replaced wherever it appears, including text inserted above such as the client name.
            searchReplace("INSPECTION_DATE", inspectionDate);
            searchReplace("INSPECTOR_NAME", inspectorName);
            searchReplace("COMPANY_NAME", companyName);

            // Removes each SUMMARY_REPORT_ITEMS. The position of the last one, or -1 when the
            // letter has none, becomes the insertion point; with no placeholder, no items are
            // listed.
            int summaryItemsStartPos = searchReplace("SUMMARY_REPORT_ITEMS", "");
            if (summaryItemsStartPos != -1) {
                SetTerCursorPos(summaryItemsStartPos, -1, false);
                // All section "1" items go in before all section "2" items, each group in the
                // order the field enumerator yields them.
                insertSummaryItems("1", inspectionReport, masterQuestionIndex);
                insertSummaryItems("2", inspectionReport, masterQuestionIndex);
            }
        }

        /// <summary>
        /// For one section label, inserts every answered item marked for the summary: an italic
        /// line naming the question, then the answer RTF, then a newline.
        /// </summary>
        private void insertSummaryItems(string section, InspectionReport inspectionReport, Dictionary<string, ReportQuestion> masterQuestionIndex) {
            Dictionary<string, object>.Enumerator enumerator = inspectionReport.getFieldEnumerator();
            while (enumerator.MoveNext()) {
                KeyValuePair<string, object> entry = enumerator.Current;
                // Only keys ending in _summary mark items, and their value is the section label; a
                // key roof_summary with value "1" places the roof item in the first group. A
                // non-string value makes the cast throw.
                if (entry.Key.EndsWith("_summary")) {
                    string fieldName = entry.Key;
                    string curSection = (string)enumerator.Current.Value;
                    if (curSection == section) {
                        // From roof_summary, variable becomes roof and editVariable becomes
                        // roof_edit.
                        string variable = fieldName.Replace("_summary", "");
                        string editVariable = fieldName.Replace("_summary", "_edit");
                        string fieldValue = (string)inspectionReport.getFieldValue(editVariable);
                        // Edited text under the _edit field comes first and the original answer is
                        // the fallback; an item with neither is skipped.
                        if (fieldValue == null) {
                            fieldValue = (string)inspectionReport.getFieldValue(variable);
                        }
                        if (fieldValue != null) {
                            // masterQuestionIndex must contain the base name, or its indexer
                            // throws KeyNotFoundException.
                            string title = masterQuestionIndex[variable].reportDescription.title;
                            string subtitle = masterQuestionIndex[variable].reportSection.title;
                            string description = masterQuestionIndex[variable].description;
                            // A minimal RTF document with one italic line in Times New Roman at
                            // \fs24, which is 12 points because RTF sizes are half-points. The
                            // word title in it becomes the joined title, subtitle and description,
                            // for example (Roof,Covering,Condition).
                            string tmp = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Times New Roman;}}" + 
                                "\\viewkind4\\uc1\\pard\\i\\f0\\fs24 (title) \\i0}";

                            InsertRtfBuf(tmp.Replace("title", title + "," + subtitle + "," + description), -1, 0, false);
                            // The answer's font changes from Microsoft Sans Serif to Times New
                            // Roman and its size from \fs17 to \fs24, that is from 8.5 to 12
                            // points. Unlike cleanRTF, the trailing paragraph mark stays.
                            InsertRtfBuf(fieldValue.Replace(@"\fcharset0 Microsoft Sans Serif;", @"\fcharset0 Times New Roman;").
                                Replace(@"\f0\fs17", @"\f0\fs24"), -1, 0, false);
                            InsertTerText("\n", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every occurrence of searchString in the whole document and returns the position
        /// of the last match, or -1 when there is none.
        /// </summary>
        private int searchReplace(string searchString, string replaceString) {
            int pos = 0;
            int lastPos = -1;
            while (pos >= 0) {
                // Searches from pos for the next match; a negative result ends the loop.
                pos = TerSearchReplace2(searchString, "", 50, pos, 0);
                if (pos >= 0) {
                    // Replaces exactly the matched characters, from pos to pos + length - 1;
                    // INSPECTION_DATE, 15 characters, found at 200 covers 200 to 214. The next
                    // search resumes at pos, at the start of the replacement text.
                    TerSearchReplace2("", replaceString, 4, pos, pos + searchString.Length - 1);
                    lastPos = pos;
                }
            }
            return lastPos;
        }

        /// <summary>
        /// Appends a heading and a two-column table of property details, then an optional grid of
        /// occupancy pictures and an optional utilities table. Rows appear only for fields that are
        /// set, except date and time, which are always written.
        /// </summary>
        public void generalPropertyInformation(InspectionReport inspectionReport) {
            PageMode = true;
            TerSetMargin(1440, 1440, 1440, 1440, false);
            // gr supplies the DPI that insertPicture uses to size each picture.
            Graphics gr = TerGetBufferGr();
            int fLarge = TerCreateFont(-1, true, "Arial", 16, 2, Color.Black, Color.White, 0, 0);
            int f = TerCreateFont(-1, true, "Arial", 14, 6, Color.Black, Color.White, 0, 0);
            int fR = TerCreateFont(-1, true, "Times New Roman", 12, 0, Color.Black, Color.White, 0, 0);

            TerInsertText("General Property Information\n", fLarge, -1, false);
            TerInsertText("\n", fR, -1, false);

            /* property details */
            TerCreateTable(1, 2, false);
            TerCellBorder(4, 10, 10, 10, 10, false);
            // dateScheduled must hold a DateTime; a missing value makes the unboxing throw.
            tableEntry("Date Scheduled:", fR, ((DateTime)inspectionReport.getFieldValue("dateScheduled")).ToLongDateString(), fR);
            // The time is RTF, and concatenateRTF appends a space and the AM/PM text at its end,
            // so 9:30 and PM give 9:30 PM, still as RTF for the three-argument tableEntry.
            tableEntry("Time Scheduled:", fR, TextUtils.concatenateRTF((string)inspectionReport.getFieldValue("timeOfInspection"), " " + (string)inspectionReport.getFieldValue("timeOfInspectionAmPm")));
            // conditionalTableEntry skips null fields, so only answered questions get a row; each
            // value goes in as RTF through cleanRTF.
            conditionalTableEntry("Client Name:", fR, (string)inspectionReport.getFieldValue("clientName"));
            conditionalTableEntry("Client Mailing Address:", fR, (string)inspectionReport.getFieldValue("clientAddress"));
            conditionalTableEntry("Client Phone Number:", fR, (string)inspectionReport.getFieldValue("clientPhone"));
            conditionalTableEntry("Is Client Present For Inspection?", fR, (string)inspectionReport.getFieldValue("clientPresent"));
            conditionalTableEntry("Others Present:", fR, (string)inspectionReport.getFieldValue("othersPresent"));
            conditionalTableEntry("Inspection Site Address:", fR, (string)inspectionReport.getFieldValue("propertyAddress"));
            conditionalTableEntry("Surrounding Area:", fR, (string)inspectionReport.getFieldValue("surroundingArea"));
            conditionalTableEntry("Weather:", fR, (string)inspectionReport.getFieldValue("weather"));
            conditionalTableEntry("Soil Conditions:", fR, (string)inspectionReport.getFieldValue("soilConditions"));
            conditionalTableEntry("Temperature:", fR, (string)inspectionReport.getFieldValue("temperature"));
            conditionalTableEntry("Main Entry Direction:", fR, (string)inspectionReport.getFieldValue("mainEntryDirection"));
            conditionalTableEntry("Estimated Year of Construction:", fR, (string)inspectionReport.getFieldValue("estimatedYearOfConstruction"));
            conditionalTableEntry("Construction Date Determined From:", fR, (string)inspectionReport.getFieldValue("constructionDateDeterminedFrom"));
            conditionalTableEntry("Property Type:", fR, (string)inspectionReport.getFieldValue("propertyType"));
            conditionalTableEntry("Number of Stories:", fR, (string)inspectionReport.getFieldValue("numberOfStories"));
            conditionalTableEntry("Type of Foundation:", fR, (string)inspectionReport.getFieldValue("typeOfFoundation"));
            conditionalTableEntry("How Paid:", fR, (string)inspectionReport.getFieldValue("howPaid"));
            conditionalTableEntry("Credit Card Name:", fR, (string)inspectionReport.getFieldValue("creditCardName"));
            conditionalTableEntry("Credit Card Number:", fR, (string)inspectionReport.getFieldValue("creditCardNumber"));
            conditionalTableEntry("Credit Card Expiration:", fR, (string)inspectionReport.getFieldValue("creditCardExpiration"));
            conditionalTableEntry("Is House Occupied?", fR, (string)inspectionReport.getFieldValue("isHouseOccupied"));
            conditionalTableEntry("Additional Comments:", fR, (string)inspectionReport.getFieldValue("additionalCommentsPropertyDetails"));            
            // Moves the cursor out of the details table so the text that follows is outside it.
            TerPosAfterTable(true, false);

            /* occupancy pictures */
            Image picture1 = (Image)inspectionReport.getFieldValue("occupancyPicture1");
            Image picture2 = (Image)inspectionReport.getFieldValue("occupancyPicture2");
            Image picture3 = (Image)inspectionReport.getFieldValue("occupancyPicture3");
            Image picture4 = (Image)inspectionReport.getFieldValue("occupancyPicture4");

            // The picture block appears only when at least one of the four pictures is set.
            if (picture1 != null || picture2 != null || picture3 != null || picture4 != null) {
                TerInsertText("\nPictures below reflect limitations due to occupancy:\n(Example: furniture or storage may cover microbial growth or inoperative electrical components)\n", fR, -1, false);

                // There is one row for the pair 1 and 2 if either is set, and one for the pair 3
                // and 4 if either is set. Pictures 3 and 4 use row numRows - 1, so with only
                // picture 3 set numRows is 1 and it lands at row 0, column 0; with pictures 1 and
                // 4 set, picture 4 lands at row 1, column 1.
                int numCols = 2;
                int numRows = 0;
                if (picture1 != null || picture2 != null) {
                    numRows++;
                }
                if (picture3 != null || picture4 != null) {
                    numRows++;
                }

                TerCreateTable(numRows, numCols, false);
                TerCellVertAlign(4, 4096, false);
                
                if (picture1 != null) {
                    insertPicture(picture1, 0, 0, gr);
                }
                
                if (picture2 != null) {
                    insertPicture(picture2, 0, 1, gr);
                }

                if (picture3 != null) {
                    insertPicture(picture3, numRows - 1, 0, gr);
                }

                if (picture4 != null) {
                    insertPicture(picture4, numRows - 1, 1, gr);
                }

                // Moves the cursor out of the picture table before the utilities part.
                TerPosAfterTable(true, false);
            }

            string waterSource = (string)inspectionReport.getFieldValue("waterSource");
            string sewageDisposal = (string)inspectionReport.getFieldValue("sewageDisposal");
            string electricityStatus = (string)inspectionReport.getFieldValue("electricityStatus");
            string gasStatus = (string)inspectionReport.getFieldValue("gasStatus");
            string waterStatus = (string)inspectionReport.getFieldValue("waterStatus");
            
            // The Utilities heading and table are written only when at least one of the five
            // utility fields is set, and each field that is set gets its own row.
            if (waterSource != null || sewageDisposal != null || electricityStatus != null || gasStatus != null || waterStatus != null) {             
                TerInsertText("\n", fR, -1, false);

                TerInsertText("Utilities\n", f, -1, false);
                    
                /* utilities table */
                TerCreateTable(1, 2, false);
                TerCellBorder(4, 10, 10, 10, 10, false);
                conditionalTableEntry("Water Source:", fR, waterSource);
                conditionalTableEntry("Sewage Disposal:", fR, sewageDisposal);
                conditionalTableEntry("Electricity Status:", fR, electricityStatus);
                conditionalTableEntry("Gas Status:", fR, gasStatus);
                conditionalTableEntry("Water Status:", fR, waterStatus);
            }
        }

        /// <summary>
        /// Writes only the heading; entries are added one at a time afterwards with addTOCEntry,
        /// under the paragraph format 1024 set last here.
        /// </summary>
        public void tableOfContents() {
            PageMode = true;
            TerSetMargin(1440, 1440, 1440, 1440, false);
            int fLarge = TerCreateFont(-1, true, "Times New Roman", 16, 2, Color.Black, Color.White, 0, 0);
            int fNormal = TerCreateFont(-1, true, "Times New Roman", 12, 0, Color.Black, Color.White, 0, 0);

            SetTerParaFmt(1, true, false);
            TerInsertText("Table of Contents\n", fLarge, -1, false);
            TerInsertText("\n\n", fNormal, -1, false);
            SetTerParaFmt(1024, true, false);
        }

        public void addTOCEntry(string title, int pageNumber) {
            // Requests a font id on every call, with the same attributes as fNormal in
            // tableOfContents.
            int fNormal = TerCreateFont(-1, true, "Times New Roman", 12, 0, Color.Black, Color.White, 0, 0);

            TerInsertText(title, fNormal, -1, false);
            // A tab stop at 9360 is set on the current paragraph between the title and the tab, so
            // the page number sits at that stop. Title Roof and page 7 give Roof, a tab, 7 and a
            // newline.
            TerSetTab(1, 9360, (byte)1, false);
            TerInsertText("\t" + Convert.ToString(pageNumber) + "\n", fNormal, -1, false);
        }

        public void agreementForHomeInspectionServices(InspectionReport inspectionReport) {

            // Null registry and client values become empty strings, so each field replacement
            // below gets text.
            string companyName = RegistrySettings.CompanyName;
            if (companyName == null) {
                companyName = "";
            }
            
            string clientName = (string)inspectionReport.getFieldValue("clientName");
            if (clientName == null) {
                clientName = "";
            } else {
                // The client name is stored as RTF and reduced to plain text for the field.
                clientName = TextUtils.rtfToText(clientName);
            }
            
            Stream resourceStream = Assembly.GetEntryAssembly().GetManifestResourceStream("TelveDex.AgreementForHomeInspectionServices.rtf");
            StreamReader inStream = new StreamReader(resourceStream);
            string rtf = inStream.ReadToEnd();
            inStream.Close();

            SetTerBuffer(rtf, "");
            PageMode = true;
            TerSetMargin(1440, 1440, 1440, 1440, false);

            // These calls run after SetTerBuffer so the template's fields exist. The field names
            // include the surrounding spaces, so the template must use " companyName " and "
            // clientName " exactly.
            this.TerChangeField(" companyName ", companyName, false);
            this.TerChangeField(" clientName ", clientName, false);
        }

        public void inspectionOrderForm(InspectionReport inspectionReport) {
            PageMode = true;
            TerSetMargin(1440, 1440, 1440, 1440, false);
            int fLarge = TerCreateFont(-1, true, "Times New Roman", 16, 2, Color.Black, Color.White, 0, 0);
            int fMedium = TerCreateFont(-1, true, "Times New Roman", 14, 2, Color.Black, Color.White, 0, 0);
            int fR = TerCreateFont(-1, true, "Times New Roman", 12, 0, Color.Black, Color.White, 0, 0);

            TerInsertText("INSPECTION ORDER FORM\n", fLarge, -1, false);
            TerInsertText("\n", fR, -1, false);

            TerCreateTable(1, 2, false);
            TerCellBorder(4, 10, 10, 10, 10, false);

            // A missing fee or mileage counts as 0. rtfToFloat also returns 0 for blank text and
            // throws on text that does not parse as en-US currency.
            float inspectionFee = 0.0f;
            float mileageCharge = 0.0f;

            if (inspectionReport.getFieldValue("inspectionFee") != null) {
                inspectionFee = TextUtils.rtfToFloat((string)inspectionReport.getFieldValue("inspectionFee"));
            }

            if (inspectionReport.getFieldValue("mileageCharge") != null) {
                mileageCharge = TextUtils.rtfToFloat((string)inspectionReport.getFieldValue("mileageCharge"));
            }

            // The sum is formatted with two decimals: a fee of 350 and mileage of 25.5 give
            // 375.50, printed as $ 375.50.
            string formatted = string.Format("{0:0.00}", inspectionFee + mileageCharge);

            // Labels use the 14-point font. The date and the total go through the four-argument
            // tableEntry as plain text, and the rest through the three-argument one as RTF.
            tableEntry("Date Scheduled:", fMedium, ((DateTime)inspectionReport.getFieldValue("dateScheduled")).ToLongDateString(), fR);
            tableEntry("Time Scheduled:", fMedium, TextUtils.concatenateRTF((string)inspectionReport.getFieldValue("timeScheduled"), " " + (string)inspectionReport.getFieldValue("timeScheduledAmPm")));
            // Unlike generalPropertyInformation, every row is written here, and a null value
            // leaves its value cell empty.
            tableEntry("Square Feet:", fMedium, (string)inspectionReport.getFieldValue("squareFeet"));
            tableEntry("Client Name:", fMedium, (string)inspectionReport.getFieldValue("clientName"));
            tableEntry("Client Address:", fMedium, (string)inspectionReport.getFieldValue("clientAddress"));
            tableEntry("Client Phone:", fMedium, (string)inspectionReport.getFieldValue("clientPhone"));
            tableEntry("Realtor Name:", fMedium, (string)inspectionReport.getFieldValue("realtorName"));
            tableEntry("Realtor Company:", fMedium, (string)inspectionReport.getFieldValue("realtorCompany"));
            tableEntry("Realtor Phone (office):", fMedium, (string)inspectionReport.getFieldValue("realtorPhoneOffice"));
            tableEntry("Realtor Phone (cell):", fMedium, (string)inspectionReport.getFieldValue("realtorPhoneCell"));
            tableEntry("Are Utilities On:", fMedium, (string)inspectionReport.getFieldValue("areUtilitiesOn"));
            tableEntry("Property Address To Be Inspected:", fMedium, (string)inspectionReport.getFieldValue("propertyAddress"));
            tableEntry("Directions To Property:", fMedium, (string)inspectionReport.getFieldValue("propertyDirections"));
            tableEntry("Total Cost:", fMedium, "$ " + formatted, fR);
        }
        
        /// <summary>
        /// Writes one label and value row as plain text in the given fonts. When the third value
        /// from TerGetTablePos is 1, a row is inserted first; otherwise the label goes at the
        /// cursor, which is the first cell right after TerCreateTable. A null value leaves the
        /// value cell empty.
        /// </summary>
        private void tableEntry(string cell1, int cell1id, string cell2, int cell2id) {
            int row = 0, col = 0, cols = 0;
            TerGetTablePos(ref row, ref col, ref cols);
            if (cols == 1) {
                TerInsertTableRow(false, false);
            }
            TerInsertText(cell1, cell1id, -1, false);
            nextCell();
            if (cell2 != null) {
                TerInsertText(cell2, cell2id, -1, false);
            }
        }

        private void conditionalTableEntry(string cell1, int cell1id, string cell2) {
            // Adds the row only when the value is set, so an unanswered field leaves no empty row.
            if (cell2 != null) {
                tableEntry(cell1, cell1id, cell2);
            }
        }

        /// <summary>
        /// Uses the same row logic as the four-argument overload, but the value is RTF, inserted
        /// with InsertRtfBuf after cleanRTF so it keeps its own formatting instead of taking a font
        /// id.
        /// </summary>
        private void tableEntry(string cell1, int cell1id, string cell2) {
            int row = 0, col = 0, cols = 0;
            TerGetTablePos(ref row, ref col, ref cols);
            if (cols == 1) {
                TerInsertTableRow(false, false);
            }
            TerInsertText(cell1, cell1id, -1, false);
            nextCell();
            if (cell2 != null) {
                InsertRtfBuf(cleanRTF(cell2), -1, 0, false);
            }
        }

        /// <summary>
        /// Returns the field as a string, or an empty string when it is null; a value that is not a
        /// string makes the cast throw.
        /// </summary>
        private string getFieldValue(InspectionReport inspectionReport, string fieldName) {
            object fieldValue = inspectionReport.getFieldValue(fieldName);

            if (fieldValue == null) {
                return "";
            } else {
                return (string)fieldValue;
            }
        }

        /// <summary>
        /// Appends the title block, then each section that has answers. Consecutive Text answers
        /// share one two-column label and value table, and each ImageGroup becomes its own picture
        /// table.
        /// </summary>
        public void standardReport(ReportDescription reportDescription, InspectionReport inspectionReport) {
            PageMode = true;
            TerSetMargin(1440, 1440, 1440, 1440, false);
            Graphics gr = TerGetBufferGr();
            int fLarge = TerCreateFont(-1, true, "Arial", 16, 2, Color.Black, Color.White, 0, 0);
			int fMedium = TerCreateFont(-1, true, "Arial", 14, 2, Color.Black, Color.White, 0, 0);
			int fSmall = TerCreateFont(-1, true, "Times New Roman", 10, 0, Color.Black, Color.White, 0, 0);
            int f = TerCreateFont(-1, true, "Arial", 14, 6, Color.Black, Color.White, 0, 0);
            int fR = TerCreateFont(-1, true, "Times New Roman", 12, 0, Color.Black, Color.White, 0, 0);
            // fHidden is 1 point and is used only for the newline that separates two tables that
            // follow each other.
            int fHidden = TerCreateFont(-1, true, "Times New Roman", 1, 0, Color.Black, Color.White, 0, 0);

            TerInsertText(reportDescription.title + "\n", fLarge, -1, false);
			TerInsertText("\n", fSmall, -1, false);
			TerInsertText(reportDescription.subtitle + "\n", fMedium, -1, false);
			TerInsertText("\n", fSmall, -1, false);
			TerInsertText(reportDescription.description + "\n", fSmall, -1, false);

            // inTable means the cursor is inside the open text table. requiresBreak means it is
            // still inside a picture table that must be left before anything else is written.
            bool inTable = false;
            bool requiresBreak = false;

            foreach (ReportSection reportSection in reportDescription.sectionsInOrder) {
                // Sections without an answered question are skipped entirely, heading included.
                if (reportSection.populatedInInspectionReport(inspectionReport)) {
                    // A new section first leaves any open text or picture table, so its heading
                    // appears below that table.
                    if (inTable) {
                        TerPosAfterTable(true, false);
                        inTable = false;
                    }

                    if (requiresBreak) {
                        TerPosAfterTable(true, false);
                        requiresBreak = false;
                    }

                    TerInsertText("\n" + reportSection.title + "\n", f, -1, false);

                    foreach (ReportQuestion reportQuestion in reportSection.questionsInOrder) {
                        if (reportQuestion.populatedInInspectionReport(inspectionReport)) {
                            // The Text answers of one section share a single table, which opens on
                            // the first one.
                            if (reportQuestion.type == "Text") {
                                if (inTable) {
                                    // Inside the table, nextCell steps from the previous value
                                    // cell to where the next label goes.
                                    nextCell();                                    
                                } else {
                                    if (requiresBreak) {
                                        // Leaves the picture table and writes a 1-point newline
                                        // before the text table opens.
                                        TerPosAfterTable(true, false);
                                        TerInsertText("\n", fHidden, -1, false);
                                        requiresBreak = false;
                                    }

                                    TerCreateTable(1, 2, false);
                                    TerCellBorder(4, 10, 10, 10, 10, false);
									// Places the cursor in row 0, column 0 of the new table.
									TerPosTable(-1, 0, 0, 0, false);
                                    inTable = true;
                                }
                                
                                string description = reportQuestion.description;
                                
                                // A label gets a colon unless it ends with a question mark: Roof
                                // type becomes Roof type:, while Is the roof leaking? stays as it
                                // is.
                                if (!description.Trim().EndsWith("?")) {
                                    description += ":";
                                }

                                TerInsertText(description, fR, -1, false);
                                nextCell();
                                // The answer is stored as RTF and inserted with its formatting
                                // after cleanRTF.
                                InsertRtfBuf(cleanRTF((string)inspectionReport.getFieldValue(reportQuestion.variable)), -1, 0, false);
                            } else if (reportQuestion.type == "ImageGroup") {
                                // An image group closes the text table, so any Text answers after
                                // it start a new table.
                                if (inTable) {
                                    TerPosAfterTable(true, false);
                                    TerInsertText("\n", fHidden, -1, false);
                                    inTable = false;
                                }

                                // The group's pictures are the fields named by the variable plus 1
                                // to 4, for example roofPictures1 through roofPictures4.
                                Image picture1 = (Image)inspectionReport.getFieldValue(reportQuestion.variable + "1");
                                Image picture2 = (Image)inspectionReport.getFieldValue(reportQuestion.variable + "2");
                                Image picture3 = (Image)inspectionReport.getFieldValue(reportQuestion.variable + "3");
                                Image picture4 = (Image)inspectionReport.getFieldValue(reportQuestion.variable + "4");

                                // Rows and placement follow generalPropertyInformation: pictures 1
                                // and 2 go in row 0, and pictures 3 and 4 in the last row.
                                int numCols = 2;
                                int numRows = 0;
                                if (picture1 != null || picture2 != null) {
                                    numRows++;
                                }
                                if (picture3 != null || picture4 != null) {
                                    numRows++;
                                }

                                TerCreateTable(numRows, numCols, false);
                                TerCellVertAlign(4, 4096, false);
                                
                                if (picture1 != null) {
                                    insertPicture(picture1, 0, 0, gr);
                                }
                              
                                if (picture2 != null) {
                                    insertPicture(picture2, 0, 1, gr);
                                }

                                if (picture3 != null) {
                                    insertPicture(picture3, numRows - 1, 0, gr);
                                }

                                if (picture4 != null) {
                                    insertPicture(picture4, numRows - 1, 1, gr);
                                }

                                // The picture table is not left here; requiresBreak defers that to
                                // the next section or Text answer.
                                requiresBreak = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cover: title, house picture, property address, client and inspection date, centred
        /// below the space that TernReportPrintPage leaves for the company logo.
        /// </summary>
        public void coverPage(InspectionReport inspectionReport) {
            PageMode = true;
            TerSetMargin(1440, 1440, 1440, 1440, false);
            Graphics gr = TerGetBufferGr();
            int fLarge = TerCreateFont(-1, true, "Times New Roman", 24, 2, Color.Black, Color.White, 0, 0);
            int fR = TerCreateFont(-1, true, "Times New Roman", 14, 0, Color.Black, Color.White, 0, 0);

            SetTerParaFmt(1, true, false);
            TerInsertText("\n\n\nHome Inspection Report\n\n", fLarge, -1, false);

            // The picture fits a box 5 inches wide and 4 inches high.
            Image housePicture = (Image)inspectionReport.getFieldValue("housePicture");
            if (housePicture != null) {
                // This is the scale in inches per pixel. A 1000 by 600 picture gives min(0.005,
                // 0.00667) = 0.005, which makes it 5 by 3 inches, or 480 by 288 pixels at 96 DPI.
                float inches = Math.Min(5.0f / housePicture.Width, 4.0f / housePicture.Height);
                int id = TerPastePicture((string)null, housePicture, 0, 1, true);
                TerSetPictSize(id, (int)(gr.DpiX * inches * housePicture.Width), (int)(gr.DpiY * inches * housePicture.Height));
                TerInsertText("\n\n", fR, -1, false);
            }

            if (inspectionReport.getFieldValue("propertyAddress") != null) {
                TerInsertText(TextUtils.rtfToText((string)inspectionReport.getFieldValue("propertyAddress")) + "\n\n", fR, -1, false);
            }

            if (inspectionReport.getFieldValue("clientName") != null) {
                TerInsertText("Prepared for: " + TextUtils.rtfToText((string)inspectionReport.getFieldValue("clientName")) + "\n\n", fR, -1, false);
            }

            // dateScheduled must hold a DateTime here too, while the address and client lines are
            // simply left out when absent.
            TerInsertText("Inspection Date: " + ((DateTime)inspectionReport.getFieldValue("dateScheduled")).ToLongDateString() + "\n", fR, -1, false);
        }

        public int numPages() {
            // Repaginates before reading parameter 5, so the count includes the text inserted
            // since the last layout.
            TerRepaginate(false);
            return TerGetParam(5);
        }  

        /// <summary>
        /// When the third value from TerGetTablePos is 1, a row is inserted; otherwise the cursor
        /// moves one column right in the same row of the current table.
        /// </summary>
        private void nextCell() {
            int row = 0, col = 0, cols = 0;
            TerGetTablePos(ref row, ref col, ref cols);
            if (cols == 1) {
                TerInsertTableRow(false, false);                
            } else {
                TerPosTable(-1, row, col + 1, 0, false);
            }
        }

        private string cleanRTF(string rtf) {
            // Matches an answer to the report's font, changing Microsoft Sans Serif to Times New
            // Roman and \fs17 to \fs24. It also drops a \par that directly precedes a line break
            // and closing brace, so the value does not end with an empty paragraph.
            return rtf.Replace(@"\fcharset0 Microsoft Sans Serif;", @"\fcharset0 Times New Roman;").
                Replace(@"\f0\fs17", @"\f0\fs24").
                Replace(@"\par" + Environment.NewLine + "}", @"}");
        }

        /// <param name="image">the photo to insert</param>
        private void insertPicture(Image image, int row, int col, Graphics gr) {
            // Every picture is 2.5 inches wide, with its height taken from the aspect ratio: 800
            // by 600 gives 1.875 inches, or 240 by 180 pixels at 96 DPI.
            float imageRatio = (float)image.Width / image.Height;
            float inchesWidth = 2.5f;
            float inchesHeight = inchesWidth / imageRatio;

            // The -1 means the current table; the cursor moves to the target cell before pasting,
            // so the picture lands in that cell.
            TerPosTable(-1, row, col, 0, false);
            int id = TerPastePicture((string)null, image, 0, 1, true);
            TerSetPictSize(id, (int)(gr.DpiX * inchesWidth), (int)(gr.DpiY * inchesHeight));
            TerCommand(657);
        }
    }

    /// <summary>
    /// Wraps the Tern graphic printing code for known and unknown printers.
    /// </summary>
    class TernReportPrintPage: PrintPage {
        /// <summary>
        /// doc holds the laid-out pages, and actualPageToPrint is the index passed to
        /// TerPrintPreview. printedPageNumber is the number drawn in the corner, or -1 for none,
        /// and drawLogo adds the company logo at the top.
        /// </summary>
        private TernReport doc;
        private int actualPageToPrint;
        private int printedPageNumber;
        private bool drawLogo;

        /// <summary>
        /// This form prints no page number and no logo.
        /// </summary>
        public TernReportPrintPage(TernReport doc, int actualPageToPrint) {
            this.doc = doc;
            this.actualPageToPrint = actualPageToPrint;
            printedPageNumber = -1;
            drawLogo = false;
        }

        /// <summary>
        /// Prints the given number without a logo; that number is separate from the page index, so
        /// the two can differ.
        /// </summary>
        public TernReportPrintPage(TernReport doc, int actualPageToPrint, int printedPageNumber) {
            this.doc = doc;
            this.actualPageToPrint = actualPageToPrint;
            this.printedPageNumber = printedPageNumber;
            drawLogo = false;
        }

        public TernReportPrintPage(TernReport doc, int actualPageToPrint, int printedPageNumber, bool drawLogo) {
            this.doc = doc;
            this.actualPageToPrint = actualPageToPrint;
            this.printedPageNumber = printedPageNumber;
            this.drawLogo = drawLogo;
        }

        /// <summary>
        /// Sets the paper size and orientation from the document's page, draws that page scaled to
        /// device pixels, and then adds the optional page number.
        /// </summary>
        public void print(PrintPageEventArgs e) {
            // Unregistered copies get the GraphicsUtils messages drawn before the page content.
            if (!RegistrySettings.Registered) {
                GraphicsUtils.printUnregisteredMessages(e);
            }

            Graphics gr = e.Graphics;

            if (drawLogo) {
                if (RegistrySettings.CompanyLogo != null) {
                    // The logo is drawn before PageUnit becomes Pixel, so this rectangle is in the
                    // Graphics' default units, with the logo aligned top-centre in it.
                    GraphicsUtils.drawImage(gr, RegistrySettings.CompanyLogo, new Rectangle(100, 25, 650, 138),
                        ContentAlignment.TopCenter, false);
                }
            }

            gr.PageUnit = GraphicsUnit.Pixel;

            int targetPageWidth, targetPageHeight;
            int pageWidthTw = 0, pageHeightTw = 0;
            int pageLeftTw = 0, pageTopTw = 0;

            // The page position supplies the left value used to ask the document for that page's
            // orientation and size in twips.
            doc.TerGetPagePos(ref pageLeftTw, ref pageTopTw);
            bool isPortrait = doc.TerGetPageOrientEx(pageLeftTw, ref pageWidthTw, ref pageHeightTw);

            if (isPortrait) {
                // Converts twips to hundredths of an inch, the unit PaperSize uses: 12240 by 15840
                // twips give 850 by 1100. The landscape branch swaps them, which pairs with the
                // Landscape flag set below.
                targetPageWidth = pageWidthTw * 100 / 1440;
                targetPageHeight = pageHeightTw * 100 / 1440;
            } else {
                targetPageWidth = pageHeightTw * 100 / 1440;
                targetPageHeight = pageWidthTw * 100 / 1440;
            }

            PrinterSettings printerSettings = e.PageSettings.PrinterSettings;

            bool isFoundPaperSize = false;
            // Looks for an exact match among the printer's sizes; the loop has no break, so the
            // last matching entry wins.
            foreach (PaperSize paperSize in printerSettings.PaperSizes) {
                if (paperSize.Width == targetPageWidth && paperSize.Height == targetPageHeight) {
                    e.PageSettings.PaperSize = paperSize;
                    isFoundPaperSize = true;
                }
            }

            // Without an exact match, a custom size with the target dimensions is used.
            if (!isFoundPaperSize) {
                e.PageSettings.PaperSize = new PaperSize("custom", targetPageWidth, targetPageHeight);
            }

            e.PageSettings.Landscape = !isPortrait;
            
            Rectangle screenStyleRect = new Rectangle(0, 0, 0, 0);
            int x0 = 0, y0 = 0;
            // The offsets from TerGetPrinterHiddenXY are negated into the rectangle's origin,
            // which shifts the drawing up and left by those amounts.
            doc.TerGetPrinterHiddenXY(gr, ref x0, ref y0);
            screenStyleRect.X = -x0;
            screenStyleRect.Y = -y0;
            // Size in device pixels is DPI times twips over 1440; at 600 DPI, 12240 twips give
            // 5100 pixels. The unswapped page width and height are used here.
            screenStyleRect.Width = (int)(gr.DpiX * pageWidthTw / 1440);
            screenStyleRect.Height = (int)(gr.DpiY * pageHeightTw / 1440);
            
            // PageUnit is set to Pixel again right before TerPrintPreview, so the rectangle is
            // read in pixels.
            gr.PageUnit = GraphicsUnit.Pixel;
            doc.TerPrintPreview(gr, screenStyleRect, actualPageToPrint, true);

            if (printedPageNumber != -1) {
                printPageNumber(e, printedPageNumber);
            }
        }

        /// <summary>
        /// Draws the number 75 units in from the right and bottom of PageBounds. PageUnit is
        /// switched to Display first, which on a printer is hundredths of an inch, like PageBounds.
        /// The font is created on each call and disposed after drawing.
        /// </summary>
        private static void printPageNumber(PrintPageEventArgs e, int pageNumber) {
            Font printFont = new Font("Microsoft Sans Serif", 10);
            float x = e.PageBounds.Width - 75;
            float y = e.PageBounds.Height - 75;
            e.Graphics.PageUnit = GraphicsUnit.Display;
            e.Graphics.DrawString(pageNumber.ToString(), printFont, System.Drawing.Brushes.Black, new PointF(x, y));
            printFont.Dispose();
        }
    }
}
