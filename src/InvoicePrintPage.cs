/*
 * Prints a one-page invoice onto the printer graphics passed in a print-page event, from the
 * client, property and fee values stored by the constructor and from company and inspector details
 * read from RegistrySettings. print lays the page out top to bottom with a single running vertical
 * position, cy, which each drawn block pushes down: the logo and centered company contact lines,
 * then a ruled box with the client and date header row, then the services section and fee rows.
 * Only the totals strip and the credentials area above it are placed from the bottom margin rather
 * than from cy. Each fee is shown as entered text, but its numeric value is parsed separately and
 * added into the total.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace TelveDex
{
	class InvoicePrintPage : PrintPage 
	{
		/// <summary>
		/// The client, property and fee fields hold RTF text that print turns into plain text; a
		/// null field is skipped or replaced by a placeholder.
		/// </summary>
		private string clientName;
		private string clientAddress;
		private string clientPhone;
		/// <summary>
		/// Printed as the full month name, a two-digit day and a four-digit year.
		/// </summary>
		private DateTime dateScheduled;

		private string propertyAddress;
		private string loanNumber;
		private string fhaNumber;
		private string builder;

		/// <summary>
		/// A null fee, or one that is blank after trimming, prints "NO CHARGE" and adds 0 to the
		/// total.
		/// </summary>
		private string inspectionFee;
		private string mileageCharge;

		public InvoicePrintPage(string clientName, string clientAddress, string clientPhone, DateTime dateScheduled, string propertyAddress, string loanNumber, string fhaNumber, string builder, string inspectionFee, string mileageCharge)
		{
			this.clientName = clientName;
			this.clientAddress = clientAddress;
			this.clientPhone = clientPhone;
			this.dateScheduled = dateScheduled;

			this.propertyAddress = propertyAddress;
			this.loanNumber = loanNumber;
			this.fhaNumber = fhaNumber;
			this.builder = builder;

			this.inspectionFee = inspectionFee;
			this.mileageCharge = mileageCharge;
		}

		/// <summary>
		/// Draws the whole invoice in one pass and returns nothing; every font it creates is
		/// disposed at the end of the call.
		/// </summary>
		public void print(PrintPageEventArgs e)
		{
			// The unregistered messages are drawn first, and the invoice is still drawn on the
			// same page after them.
			if (!RegistrySettings.Registered)
			{
				GraphicsUtils.printUnregisteredMessages(e);
			}

			if (true)
			{		
				// Define some "constants"
				int pageMargin = 40;
				// boxMargins is the width of the narrow "$" column between the left text column
				// and the right amount column of width rightColumnWidth.
				int boxMargins = 25;
				int rightColumnWidth = 150;
	
				// Define some variables		
				int column1Width, cx, cy, pad;
    
				Graphics g = e.Graphics;
				Font fnt = new Font("Times New Roman", 8, FontStyle.Underline);
				Font fntTextSmall = new Font("Times New Roman", 10);
				Font fntTextSmallBold = new Font("Times New Roman", 10, FontStyle.Bold);
				Font fntTextMediumBold = new Font("Times New Roman", 11, FontStyle.Bold);
				Font fntTextLargeNormal = new Font("Times New Roman", 12);
				Font fntTextLargeBold = new Font("Times New Roman", 12, FontStyle.Bold);


				// With a printer graphics, Display units are hundredths of an inch, so every
				// number below is in those units.
				g.PageUnit = GraphicsUnit.Display;

				// The four column widths add up to MarginBounds.Width, e.g. 650 - 40 - 25 - 150 =
				// 435, and 40 + 435 + 25 + 150 = 650.
				column1Width = e.MarginBounds.Width - pageMargin - boxMargins - rightColumnWidth;
				// cx is the left edge of the box and of the header text; cy is the running top
				// position.
				cx = 100;
				cy = 25;
 
				// Print logo, if exists:
				if (RegistrySettings.CompanyLogo != null)
				{
                    // drawImage returns the height it used; without a logo, 138 is reserved so the
                    // rest of the page lands in the same place.
                    cy += GraphicsUtils.drawImage(e.Graphics, RegistrySettings.CompanyLogo, new Rectangle(e.MarginBounds.Left, cy, e.MarginBounds.Width, 138), ContentAlignment.TopCenter, false);
				}
				else
				{
					cy += 138;
				}
				cy += 5;


				// Draw Header information:
				StringFormat sfTop = new StringFormat();
				StringFormat sfFar = new StringFormat();
				sfTop.Alignment = StringAlignment.Center;
				sfFar.Alignment = StringAlignment.Far;
				// No padding for the header lines, and the "- 1" on each one pulls the next line
				// up by one unit so they stack tightly.
				pad = 0;

                // Empty settings are skipped, so they leave no blank line.
                if (RegistrySettings.CompanyAddress.Length > 0)
                {
                    cy += GraphicsUtils.drawString(e.Graphics, RegistrySettings.CompanyAddress, fntTextMediumBold, false, cx, cy, e.MarginBounds.Width, sfTop, pad, Brushes.Black) - 1;
                }

                if (RegistrySettings.CompanyPhoneNumbers.Length > 0)
                {
                    cy += GraphicsUtils.drawString(e.Graphics, RegistrySettings.CompanyPhoneNumbers, fntTextMediumBold, false, cx, cy, e.MarginBounds.Width, sfTop, pad, Brushes.Black) - 1;
                }

                if (RegistrySettings.CompanyEmailAddress.Length > 0)
                {
                    cy += GraphicsUtils.drawString(e.Graphics, RegistrySettings.CompanyEmailAddress, fnt, false, cx, cy, e.MarginBounds.Width, sfTop, pad, Brushes.DarkBlue) - 1;
                }
				
                if (RegistrySettings.CompanyWebsite.Length > 0)
                {
                    cy += GraphicsUtils.drawString(e.Graphics, RegistrySettings.CompanyWebsite, fnt, false, cx, cy, e.MarginBounds.Width, sfTop, pad, Brushes.DarkBlue) - 1;
                }
				
				// From here on, pad is the inner margin of every cell in the box.
				pad = 5;
				cy += 10;
				
                // Draw basic container rectangles
                e.Graphics.DrawRectangle(Pens.Black, cx, cy, e.MarginBounds.Width, e.MarginBounds.Height - cy + e.MarginBounds.Top);   // Big container
                e.Graphics.DrawLine(Pens.Black, cx + pageMargin, cy, cx + pageMargin, e.MarginBounds.Bottom);									 // Left column
                e.Graphics.DrawLine(Pens.Black, cx + pageMargin + column1Width, cy, cx + pageMargin + column1Width, e.MarginBounds.Bottom);		 // Right column

				// Draw "TO:" text
                e.Graphics.DrawString("TO", fntTextSmall, Brushes.Black, cx + pad, cy + pad);
	
				// Client info
				string clientInfo = "";
				// Each present field goes on its own line; the phone, as the last one, gets no
				// trailing newline.
				if (null != clientName)		{clientInfo += TextUtils.rtfToText(clientName) + Environment.NewLine;}
				if (null != clientAddress)	{clientInfo += TextUtils.rtfToText(clientAddress) + Environment.NewLine;}
				if (null != clientPhone)	{clientInfo += TextUtils.rtfToText(clientPhone);}

				// Invoice information
				string invoiceInfo = "";
				// The two newlines leave a blank line between the date and the EIN.
				invoiceInfo += dateScheduled.ToString("MMMM dd, yyyy") + Environment.NewLine + Environment.NewLine;
                if (RegistrySettings.CompanyEIN.Length > 0)
                {
                    invoiceInfo += "EIN # " + RegistrySettings.CompanyEIN;
                }

                e.Graphics.DrawString(clientInfo, fntTextSmallBold, Brushes.Black, cx + pageMargin + pad, cy + pad);
                e.Graphics.DrawString(invoiceInfo, fntTextSmallBold, Brushes.Black, cx + pageMargin + column1Width + pad, cy + pad);

				// Figure out how tall the black box should be
                SizeF sizeLeftColumn = e.Graphics.MeasureString(clientInfo, fntTextSmallBold, column1Width - 2 * pad, StringFormat.GenericTypographic);
                SizeF sizeRightColumn = e.Graphics.MeasureString(invoiceInfo, fntTextSmallBold, boxMargins + rightColumnWidth - 2 * pad, StringFormat.GenericTypographic);
                int cyHeader = (int) Math.Ceiling(Math.Max(sizeLeftColumn.Height, sizeRightColumn.Height) ) + 2 * pad;

				// Draw horizontal and right vertical line.
                e.Graphics.DrawLine(Pens.Black, cx, cy + cyHeader, e.MarginBounds.Right, cy + cyHeader);
                // This divider starts below the header row, so the date cell spans both the "$"
                // column and the amount column.
                e.Graphics.DrawLine(Pens.Black, cx + pageMargin + column1Width + boxMargins, cy + cyHeader, cx + pageMargin + column1Width + boxMargins, e.MarginBounds.Bottom);


				// Move cy down by height
				cy += cyHeader;
				
                // Services rendered
                e.Graphics.DrawString("SERVICES RENDERED", fntTextLargeBold, Brushes.Black, cx + pageMargin + pad, cy + pad);
				// Advances two line heights: one for the heading and one blank line.
				cy += 2 * (int)Math.Ceiling(fntTextLargeBold.GetHeight(e.Graphics));

				// Inspection header:
                e.Graphics.DrawString("INSPECTION:", fntTextLargeNormal, Brushes.Black, cx + pageMargin + pad, cy);
				cy += (int)Math.Ceiling(fntTextLargeNormal.GetHeight(e.Graphics));
				// From here cyHeader is one line of the large font; it is the height of the fee
				// rectangles, so each right-aligned amount stays on one line.
				cyHeader = (int)Math.Ceiling(fntTextLargeNormal.GetHeight(e.Graphics));

				// Property Address
				if (null != propertyAddress)
				{
					string propInfo = TextUtils.rtfToText(propertyAddress);
					// The property text is measured at the column width so that cy moves down by
					// its wrapped height.
					SizeF size = e.Graphics.MeasureString(propInfo, fntTextLargeNormal, column1Width - 2 * pad);

					e.Graphics.DrawString(propInfo, fntTextLargeNormal, Brushes.Black, cx + pageMargin + pad, cy + pad);
					cy += (int)Math.Ceiling(size.Height);
				}

                // Loan Number
                cy += (int)Math.Ceiling(fntTextLargeNormal.GetHeight(e.Graphics));
				string loanInfo = "LOAN NUMBER: ";
				if (null != loanNumber)	{loanInfo += TextUtils.rtfToText(loanNumber);} else {loanInfo += "UNKNOWN";}
                cy += GraphicsUtils.drawString(e.Graphics, loanInfo, fntTextLargeNormal, false, cx + pageMargin, cy, column1Width, StringFormat.GenericTypographic, pad, Brushes.Black);

				// FHA Number
                cy += (int)Math.Ceiling(fntTextLargeNormal.GetHeight(e.Graphics));
				string fhaInfo = "FHA CASE # ";
				if (null != fhaNumber)	{fhaInfo += TextUtils.rtfToText(fhaNumber);} else {fhaInfo += "UNKNOWN";}
                cy += GraphicsUtils.drawString(e.Graphics, fhaInfo, fntTextLargeNormal, false, cx + pageMargin, cy, column1Width, StringFormat.GenericTypographic, pad, Brushes.Black);

                // Builder
                cy += (int)Math.Ceiling(fntTextLargeNormal.GetHeight(e.Graphics));
				string builderInfo = "BUILDER: ";
				if (null != builder)	{builderInfo += TextUtils.rtfToText(builder);} else {builderInfo += "UNKNOWN";}
                cy += GraphicsUtils.drawString(e.Graphics, builderInfo, fntTextLargeNormal, false, cx + pageMargin, cy, column1Width, StringFormat.GenericTypographic, pad, Brushes.Black);

                
                // Inspection Fee
                cy += (int)Math.Ceiling(fntTextLargeNormal.GetHeight(e.Graphics));
                e.Graphics.DrawString("INSPECTION FEE:", fntTextLargeNormal, Brushes.Black, cx + pageMargin + pad, cy);
                // The "$" goes in the narrow column, and the amount is right-aligned (sfFar) in
                // the amount column.
                e.Graphics.DrawString("$", fntTextLargeNormal, Brushes.Black, cx + pageMargin + column1Width + pad, cy);
                string inspFee = "NO CHARGE";
				float inspFeeValue = 0.0f;
				if (null != inspectionFee)	
				{	
					// The displayed text is the trimmed plain text, while the value for the total
					// is parsed from the original RTF.
					inspFee = TextUtils.rtfToText(inspectionFee).Trim();	
					if (inspFee.Length == 0)
					{
						inspFee = "NO CHARGE";
					}
					else
					{
						// Read as the order form reads it: US dollars, whatever the current culture.
						inspFeeValue = TextUtils.rtfToFloat(inspectionFee);
					}
					
				}
                e.Graphics.DrawString(inspFee, fntTextLargeNormal, Brushes.Black, new RectangleF(cx + pageMargin + column1Width + boxMargins + pad, cy, rightColumnWidth - 2 * pad, cyHeader), sfFar);

                // Milage Charge
                cy += 2 * (int)Math.Ceiling(fntTextLargeNormal.GetHeight(e.Graphics));
                e.Graphics.DrawString("MILEAGE CHARGE:", fntTextLargeNormal, Brushes.Black, cx + pageMargin + pad, cy);
                string mileFee = "NO CHARGE";
				float mileFeeValue = 0.0f;
				if (null != mileageCharge)	
				{	
					mileFee = TextUtils.rtfToText(mileageCharge).Trim();
					if (mileFee.Length == 0)
					{
						mileFee = "NO CHARGE";
					}
					else
					{
						mileFeeValue = TextUtils.rtfToFloat(mileageCharge);
					}
				
				}
                e.Graphics.DrawString(mileFee, fntTextLargeNormal, Brushes.Black, new RectangleF(cx + pageMargin + column1Width + boxMargins + pad, cy, rightColumnWidth - 2 * pad, cyHeader), sfFar);
				
                // Move down cy by height
                cy += (int)Math.Ceiling(fntTextLargeNormal.GetHeight(e.Graphics));

                // Registration info and totals box
				float cyBoxStart;
				// This block is positioned from the bottom margin, not from cy.
				Rectangle rectMargin = e.MarginBounds;
				{
					// cyBoxStart starts one strip height above the bottom, which equals the totals
					// strip computed below, e.g. 1050 - 10 - 19 = 1021 for a 19-unit line.
					cyBoxStart = rectMargin.Bottom - 2 * pad - cyHeader;
					if (RegistrySettings.InspectorCredentials.Length > 0)
					{
						Font font = new Font("Times New Roman", 11);

						// The credentials are measured at the left column width and then centered
						// in a rectangle of exactly that height, ending pad above the old
						// cyBoxStart.
						SizeF sizeT = e.Graphics.MeasureString(RegistrySettings.InspectorCredentials, font, column1Width - 2 * pad, sfTop);
						cyBoxStart = rectMargin.Bottom - 2 * pad - cyHeader - pad - sizeT.Height;

						e.Graphics.DrawString(RegistrySettings.InspectorCredentials, font, Brushes.DarkBlue, new RectangleF(cx + pageMargin + pad, cyBoxStart, column1Width - 2 * pad, sizeT.Height), sfTop);
					}

					if (RegistrySettings.InspectorCredentialsLogo != null)
					{
						// The credentials logo is a 100-unit-tall band placed just above
						// cyBoxStart, so it sits above the credentials text when there is any.
						int cyLogo = 100;

						GraphicsUtils.drawImage(e.Graphics, RegistrySettings.InspectorCredentialsLogo, new Rectangle(cx + pageMargin + pad, (int)(cyBoxStart - cyLogo - pad), column1Width - 2 * pad, cyLogo), ContentAlignment.BottomLeft, false);
					}
				
					// Fees that printed "NO CHARGE" contribute 0, e.g. 350 + 42.5 totals 392.5.
					float fnTotal = inspFeeValue + mileFeeValue;

					cyHeader = (int)Math.Ceiling(fntTextLargeBold.GetHeight(e.Graphics)) + 2 * pad;

                    e.Graphics.DrawLine(Pens.Black, cx, e.MarginBounds.Bottom - cyHeader, e.MarginBounds.Right, e.MarginBounds.Bottom - cyHeader);
                    // "TOTAL" is placed 75 units to the left of the "$" column boundary.
                    e.Graphics.DrawString("TOTAL", fntTextLargeBold, Brushes.Black, cx + pageMargin + column1Width - 75, e.MarginBounds.Bottom - cyHeader + pad);
                    e.Graphics.DrawString("$", fntTextLargeBold, Brushes.Black, cx + pageMargin + column1Width + pad, e.MarginBounds.Bottom - cyHeader + pad);
                    // "0.00" always shows two decimals, e.g. 392.5 prints as "392.50".
                    e.Graphics.DrawString(String.Format("{0:0.00}", fnTotal), fntTextLargeBold, Brushes.Black, new RectangleF(cx + pageMargin + column1Width + boxMargins + pad, e.MarginBounds.Bottom - cyHeader + pad, rightColumnWidth - 2 * pad, cyHeader), sfFar);
				}

				fnt.Dispose();
				fntTextSmall.Dispose();
				fntTextSmallBold.Dispose();
				fntTextMediumBold.Dispose();
				fntTextLargeNormal.Dispose();
				fntTextLargeBold.Dispose();
			}
		}
	}
}
