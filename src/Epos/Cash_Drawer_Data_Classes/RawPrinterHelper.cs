using System.Runtime.InteropServices;

namespace DataModel.Cash_Drawer_Data_Classes
{
    /// <summary>
    /// Sends bytes straight to a Windows printer queue through the spooler (winspool.drv), so a
    /// receipt printer gets its control codes unchanged. Windows only.
    /// </summary>
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Field order must match DOC_INFO_1: document name, output file, data type. Being a class,
        /// it is passed by reference, which is the pointer StartDocPrinter expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFO di);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, int dwCount, out int dwWritten);

        private static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, int dwCount)
        {
            bool bSuccess = false;
            if (OpenPrinter(szPrinterName, out IntPtr hPrinter, IntPtr.Zero))
            {
                // Level 1 takes DOC_INFO_1. The RAW data type makes the spooler pass the bytes
                // unchanged, and a null output file sends them to the printer rather than to a
                // file.
                if (StartDocPrinter(hPrinter, 1, new DOCINFO { pDocName = "RAW Document", pDataType = "RAW" }))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        // A short write counts as failure.
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out int dwWritten) && dwWritten == dwCount;
                        // The page and the document are ended and the handle is closed even when
                        // the write fails, so no job stays open on the queue.
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            return bSuccess;
        }

        /// <summary>
        /// Each character of the string is sent as one byte (the drawer codes are below 0x80).
        /// </summary>
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            IntPtr pBytes = Marshal.StringToCoTaskMemAnsi(szString);
            try
            {
                // Length is used as the byte count, which holds while each character converts to
                // one byte.
                return SendBytesToPrinter(szPrinterName, pBytes, szString.Length);
            }
            finally
            {
                // Freed in finally, so the unmanaged copy is released even if a call throws.
                Marshal.FreeCoTaskMem(pBytes);
            }
        }
    }
}
