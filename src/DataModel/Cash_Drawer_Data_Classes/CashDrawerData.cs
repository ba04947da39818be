/*
 * Opens a cash drawer by sending a raw control-byte sequence to the named printer, choosing the
 * sequence by a printer-type string.
 */
using System.Windows.Forms;

namespace DataModel.Cash_Drawer_Data_Classes
{
    public static class CashDrawerData
    {
        public static bool OpenDrawer(string PrinterName, string PrinterType)
        {
            using (PrintDialog printDialog = new PrintDialog())
            {
                printDialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                // The type match is exact and case-sensitive, so "star" or "Epson" falls through
                // to the last branch.
                if (PrinterType == "STAR")
                {
                    byte[] CMD_OPEN_DRAWER1 = { 0x07 };
                    // The bytes go through ASCII decoding to become a string; values below 0x80
                    // pass through unchanged.
                    RawPrinterHelper.SendStringToPrinter(PrinterName, System.Text.Encoding.ASCII.GetString(CMD_OPEN_DRAWER1));
                }
                else if (PrinterType == "EPSON")
                {
                    byte[] CMD_OPEN_DRAWER1 = { 0x1B, (byte)'p', (byte)'0', (byte)'7', (byte)'y' };
                    RawPrinterHelper.SendStringToPrinter(PrinterName, System.Text.Encoding.ASCII.GetString(CMD_OPEN_DRAWER1));
                }
                else
                {
                    // Any type other than "STAR" or "EPSON" gets the same sequence as EPSON.
                    byte[] CMD_OPEN_DRAWER1 = { 0x1B, (byte)'p', (byte)'0', (byte)'7', (byte)'y' };
                    RawPrinterHelper.SendStringToPrinter(PrinterName, System.Text.Encoding.ASCII.GetString(CMD_OPEN_DRAWER1));
                }
            }

            return true;
        }
    }
}
