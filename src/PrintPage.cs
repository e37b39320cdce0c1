/*
 * Declares one method that draws a page from PrintPageEventArgs.
 */
using System.Drawing.Printing;

namespace TelveDex {
    interface PrintPage {
        void print(PrintPageEventArgs e);
    }
}
