/*
 * Lists the names of the printers installed on this machine, read from
 * PrinterSettings.InstalledPrinters, and returns them as an already-completed task, so the
 * enumeration itself runs synchronously on the caller's thread.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IRepository.SettingsRepistoryClasses.PrinterNameRepisotoryClasses;
using System.Drawing.Printing;

namespace DataModel.Settings_Data_Model_Classes.Printer_Name_Data_Classes
{
    public class PrinterNameData : IPrinterNameRepisotory
    {
        public Task<List<string>> GetPrinters()
        {
            List<string> Printers = new List<string>();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                Printers.Add(printer);
            }
            return Task.FromResult(Printers);
        }
    }
}
