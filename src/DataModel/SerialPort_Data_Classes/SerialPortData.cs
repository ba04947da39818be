using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using System;
using System.IO.Ports;
using System.Threading.Tasks;

namespace DataModel.SerialPort_Data_Classes
{
    public static class SerialPortData
    {
        public static SerialPort BarcodePortt { get; set; }
        /// <summary>
        /// Nothing happens when the "Pole" setting under "BarcodePort" is "NA" or empty, so a till
        /// without a scanner skips the port entirely.
        /// </summary>
        public static async Task BarcodePort(SerialDataReceivedEventHandler rcvdData)
        {
            IReadWriteRepisotory _RepReadWrite_Desk = new ReadWriteData();

            try
            {
                if (_RepReadWrite_Desk.Read("BarcodePort", "Pole") != "NA" && _RepReadWrite_Desk.Read("BarcodePort", "Pole") != string.Empty)
                {
                    // The previous port is closed first so the same port name is free before the
                    // new instance tries to open it.
                    if (BarcodePortt != null)
                    {
                        BarcodePortt.Close();
                    }

                    // To Open Port Automatically
                   
                    BarcodePortt = new SerialPort(_RepReadWrite_Desk.Read("BarcodePort", "Pole"), 9600, Parity.None, 8, StopBits.One);

                    // A failed open is ignored here; the handler below is attached only if the
                    // port actually opened.
                    try
                    {
                        if (!BarcodePortt.IsOpen)
                        {
                            BarcodePortt.Open();
                        }

                    }
                    catch (Exception)
                    {
                    }


                    if (BarcodePortt.IsOpen)
                    {
                        // Removing before adding keeps exactly one subscription of this handler
                        // when the method is called again.
                        BarcodePortt.DataReceived -= rcvdData;
                        BarcodePortt.DataReceived += rcvdData;
                    }
                }
               
            }
            catch (Exception)
            {
            }
        }
    }
}
