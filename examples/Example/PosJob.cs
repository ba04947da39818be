using System;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;

namespace Example
{
    /// <summary>
    /// Point of sale: the till's settings store. Reads settings that are not there yet (each gets
    /// its default and keeps it), writes one and reads it back, and prints what came back.
    /// </summary>
    static class PosJob
    {
        public static void Run()
        {
            ReadWriteData store = new ReadWriteData();

            Console.WriteLine("Pos: currency {0}, receipt width {1}, software {2}", store.Read("Curr", "Curr"), store.Read("RepType", "RepType"), store.Read("SoftName", "SoftName"));
            Console.WriteLine("Pos: prices include VAT {0}, on-screen keyboard {1}", store.ReadBoolSet("ActiveInclusive"), store.ReadBol("ActiveKeyboard"));

            store.Write(30, "TopSel");
            Console.WriteLine("Pos: top sellers shown {0}", store.ReadInt("TopSel"));

            var database = store.ReadDatabase("Connection");
            Console.WriteLine("Pos: database {0} on {1} as {2}", database.Database, database.Server, database.UserName);
            Console.WriteLine("Pos: connection {0}", Data.DB_Connection_Helper_Classes.SqlCon.ReadCon());
        }
    }
}
