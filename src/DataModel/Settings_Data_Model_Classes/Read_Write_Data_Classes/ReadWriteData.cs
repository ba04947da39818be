/*
 * Keeps application settings as small text files, one per setting, in a Files folder under the
 * machine's shared Common Documents directory, the file name being the _loc argument. Most readers
 * first make sure the folder and file exist. When the file is missing they write a default, picked
 * by a type key or fixed per method, then read it back, so the caller gets exactly what now sits
 * on disk. Values are mostly taken from the first line, while the database record spans several
 * lines. Some readers catch every exception and return a fallback, others let I/O and parse errors
 * reach the caller, and every writer replaces the whole file.
 */
using System;
using System.IO;
using Common.DatabaseClasses;
using System.Threading.Tasks;
using IRepository.ShopInfoRepisotoryClasses;

namespace DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes
{
    /// <summary>
    /// Implements IReadWriteRepisotory directly against the file system. There is no constructor
    /// work and the only instance state is _ShopInfo, so every call rebuilds its path from
    /// Environment.GetFolderPath and opens the file afresh; nothing is cached between calls.
    /// </summary>
    public class ReadWriteData : IRepository.SettingsRepistoryClasses
        .TextFilesRepisotoryClasses.IReadWriteRepisotory
    {
        /// <summary>
        /// Source of the shop record whose CompanyName feeds the computer id. It is replaced with a
        /// fresh ShopInfoData right before each use, so nothing depends on a value it held earlier.
        /// </summary>
        IShpInfoRepisotory _ShopInfo;
        /// <summary>
        /// Saves a connection record as plain lines: Server, Database, then Auth as "True" or
        /// "False", and only when Auth is false are UserName and Password added. For example, Auth
        /// true gives a three-line file, and ReadDatabase loading it gets null for UserName and
        /// Password, because ReadLine returns null at the end of the stream.
        /// </summary>
        public void Write(Common.DatabaseClasses.DatabaseClass _db, string _loc)
        {
            // Ensures the Files folder exists; without it the StreamWriter constructor throws
            // DirectoryNotFoundException on a fresh machine.
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            // The one-argument StreamWriter constructor truncates an existing file, so each save
            // rewrites the whole record rather than appending to it.
            using (
                System.IO.StreamWriter file = new System.IO.StreamWriter(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                file.WriteLine(_db.Server);
                file.WriteLine(_db.Database);
                // bool.ToString yields "True" or "False", exactly the form bool.Parse accepts on
                // the read side.
                file.WriteLine(_db.Auth.ToString());
                if (!_db.Auth)
                {
                    file.WriteLine(_db.UserName);
                    file.WriteLine(_db.Password);
                }
            }
        }
        /// <summary>
        /// Loads the connection record written by Write(DatabaseClass, ...). If the file is
        /// missing, a default record with Auth false is written first, so all five lines exist. It
        /// is then read back through the same parsing steps used for an existing file.
        /// </summary>
        public DatabaseClass ReadDatabase(string _loc)
        {
            DatabaseClass database;
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            // Seeding the file on first use means later calls, and later edits through Write,
            // always find a record to parse at this path.
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                database = new DatabaseClass()
                {
                    Server = ".",
                    Database = "NewRetailDer",
                    Auth = false,
                    UserName = "sa",
                    Password = "123"
                };
                // The default's Auth is false, so five lines are written and the read-back below
                // fills every property.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    file.WriteLine(database.Server);
                    file.WriteLine(database.Database);
                    file.WriteLine(database.Auth.ToString());
                    if (!database.Auth)
                    {
                        file.WriteLine(database.UserName);
                        file.WriteLine(database.Password);
                    }
                }
                // Reading back right after writing gives the caller an object built exactly like
                // one loaded from an existing file; for example, Auth comes from bool.Parse of the
                // stored text rather than from the in-memory default.
                using (StreamReader file = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)+ "\\Files\\" + _loc))
                {
                    database = new DatabaseClass()
                    {
                        Server = file.ReadLine(),
                        Database = file.ReadLine(),
                        Auth = bool.Parse(file.ReadLine()),
                        UserName = file.ReadLine(),
                        Password = file.ReadLine()
                    };
                }
            }
            else
            {
                using (StreamReader file = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)+ "\\Files\\" + _loc))
                {
                    // Object initializers run top to bottom, so each ReadLine lines up with the
                    // order Write used. A third line that isn't True or False (any case,
                    // surrounding whitespace allowed) makes bool.Parse throw FormatException, and
                    // a file shorter than three lines makes it throw ArgumentNullException;
                    // nothing here catches either.
                    database = new DatabaseClass()
                    {
                        Server = file.ReadLine(),
                        Database = file.ReadLine(),
                        Auth = bool.Parse(file.ReadLine()),
                        UserName = file.ReadLine(),
                        Password = file.ReadLine()
                    };
                }
            }
            return database;
        }
        /// <summary>
        /// Same load-or-create logic as ReadDatabase, and the default record and line order are
        /// identical.
        /// </summary>
        public DatabaseClass ReadDatabaseNew(string _loc)
        {
            DatabaseClass database;
            // Only the file is checked here, not the folder. If Files doesn't exist yet, the
            // default write throws DirectoryNotFoundException, so a caller relies on the folder
            // already being in place.
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                database = new DatabaseClass()
                {
                    Server = ".",
                    Database = "NewRetailDer",
                    Auth = false,
                    UserName = "sa",
                    Password = "123"
                };
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    file.WriteLine(database.Server);
                    file.WriteLine(database.Database);
                    file.WriteLine(database.Auth.ToString());
                    if (!database.Auth)
                    {
                        file.WriteLine(database.UserName);
                        file.WriteLine(database.Password);
                    }
                }
                using (StreamReader file = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    database = new DatabaseClass()
                    {
                        Server = file.ReadLine(),
                        Database = file.ReadLine(),
                        Auth = bool.Parse(file.ReadLine()),
                        UserName = file.ReadLine(),
                        Password = file.ReadLine()
                    };
                }
            }
            else
            {
                using (StreamReader file = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    // Server is read into a local before the object is built; it still comes from
                    // the first line, matching the order Write produced.
                    string strServer = file.ReadLine();
                    database = new DatabaseClass()
                    {
                        Server = strServer,
                        Database = file.ReadLine(),
                        Auth = bool.Parse(file.ReadLine()),
                        UserName = file.ReadLine(),
                        Password = file.ReadLine()
                    };
                }
            }
            return database;
        }

        /// <summary>
        /// Single-line setting reader with a default table keyed by type; it has fewer keys than
        /// Read and no catch. It is marked async but never awaits, so all file work runs
        /// synchronously before the call returns. Any exception is stored in the returned task
        /// rather than thrown at the call, and surfaces only when the task is awaited.
        /// </summary>
        public async Task<string> ReadOld(string _loc, string type)
        {
            if (!System.IO.Directory.Exists(
                              Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(
                              Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            // The file's existence, not its content, decides the branch. An existing but empty
            // file is read as is and returns null, never the default.
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                string ReadLine = string.Empty;
                // Picks the default for a missing file. Keys are compared exactly and
                // case-sensitively, so "curr" is not "Curr", and an unknown key falls through to
                // an empty string.
                if (type == "Curr")
                {
                    ReadLine = "£";
                }
                else if (type == "RepType")
                {
                    ReadLine = "80mm";
                }
                else if (type == "Pole")
                {
                    ReadLine = "NA";
                }
                else if (type == "WeightPole")
                {
                    ReadLine = "COM1";
                }
                else if (type == "Re")
                {
                    ReadLine = "Retail";
                }
                else if (type == "LS")
                {
                    ReadLine = "80mm";
                }
                else if (type == "IP")
                {
                    ReadLine = "127.0.0.1";
                }
                else if (type == "PORT")
                {
                    ReadLine = "3000";
                }
                else if (type == "TIMEDOUT")
                {
                    ReadLine = "3000";
                }
                else if (type == "SoftName")
                {
                    ReadLine = "CalsaRaRetail";
                }
                else if (type == "Baud")
                {
                    ReadLine = "4800";
                }
                else if (type == "WType")
                {
                    ReadLine = "None";
                }
                else if (type == "SplitDist")
                {
                    ReadLine = "454";
                }
                else if (type == "TopSel")
                {
                    ReadLine = "25";
                }
                else if (type == "ImgSize")
                {
                    ReadLine = "Stretch";
                }
                else if (type == "Ter")
                {
                    ReadLine = "No Terminal";
                }
                else if (type == "SMS")
                {
                    ReadLine = "No";
                }
                else if (type == "CashDPrint")
                {
                    ReadLine = "POS80";
                }
                else if (type == "FTP")
                {
                    ReadLine = "False";
                }
                else if (type == "A4Sheet")
                {
                    ReadLine = "21 OLD";

                }
                else if (type == "ComputerID")
                {
                    // ComputerID is the one default that is computed rather than fixed.
                    // CompanyName from GetAllShopInfo is passed to GetComputerId, and the result
                    // is stored in the file like any other default, so later calls read the stored
                    // value.
                    _ShopInfo = new Shop_Info_Data_Classes.ShopInfoData();
                    ReadLine = LicenseApp.License.ComputerInfo.GetComputerId(_ShopInfo.GetAllShopInfo().CompanyName);
                }
                else if (type == "VPort")
                {
                    ReadLine = "8080";
                }
                else if (type == "OrdRepType")
                {
                    ReadLine = "80mm";
                }
                else
                {
                    ReadLine = string.Empty;
                }
                // The default is written with WriteLine and read back with ReadLine, which drops
                // the line break. For an unknown key the file holds a single empty line, so the
                // result is "" rather than null.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                    + "\\Files\\" + _loc))
                {
                    file.WriteLine(ReadLine);
                }
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return file.ReadLine();
                }
            }
            else
            {
                // With an existing file, "ComputerIDD" ignores the file and computes the id again
                // on every call. Every other key, including "ComputerID", returns the file's first
                // line.
                if (type == "ComputerIDD")
                {
                    _ShopInfo = new Shop_Info_Data_Classes.ShopInfoData();
                    return LicenseApp.License.ComputerInfo.GetComputerId(_ShopInfo.GetAllShopInfo().CompanyName);
                }
                else
                {
                    // An existing empty file makes ReadLine return null, and that null is what the
                    // caller receives.
                    using (StreamReader file =
                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return file.ReadLine();
                    }
                }
            }
        }
        /// <summary>
        /// Main single-line setting reader. It uses the same defaults as ReadOld plus more keys,
        /// adds extra handling for WebUrl and MobileEndText, and wraps everything in a catch-all
        /// that turns any failure into an empty string. A caller therefore can't tell a failed read
        /// from a setting that is genuinely empty.
        /// </summary>
        public string Read(string _loc, string type)
        {
            try
            {
                if (!System.IO.Directory.Exists(
                              Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
                {
                    System.IO.Directory.CreateDirectory(
                                  Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
                }
                // A missing file gets its default written first, so the next call for the same
                // _loc takes the existing-file branch and the type key no longer matters.
                if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    string ReadLine = string.Empty;
                    // The default is chosen by type while the file is named by _loc, so one key
                    // can seed files with different names. An exact, case-sensitive match is
                    // required.
                    if (type == "Curr")
                    {
                        ReadLine = "£";
                    }
                    else if (type == "RepType")
                    {
                        ReadLine = "80mm";
                    }
                    else if (type == "Pole")
                    {
                        ReadLine = "NA";
                    }
                    else if (type == "WeightPole")
                    {
                        ReadLine = "COM1";
                    }
                    else if (type == "Re")
                    {
                        ReadLine = "Retail";
                    }
                    else if (type == "LS")
                    {
                        ReadLine = "80mm";
                    }
                    else if (type == "IP")
                    {
                        ReadLine = "127.0.0.1";
                    }
                    else if (type == "PORT")
                    {
                        ReadLine = "3000";
                    }
                    else if (type == "TIMEDOUT")
                    {
                        ReadLine = "3000";
                    }
                    else if (type == "SoftName")
                    {
                        ReadLine = "CalsaRaRetail";
                    }
                    else if (type == "Baud")
                    {
                        ReadLine = "4800";
                    }
                    else if (type == "WType")
                    {
                        ReadLine = "None";
                    }
                    else if (type == "SplitDist")
                    {
                        ReadLine = "454";
                    }
                    else if (type == "TopSel")
                    {
                        ReadLine = "25";
                    }
                    else if (type == "ImgSize")
                    {
                        ReadLine = "Stretch";
                    }
                    else if (type == "Ter")
                    {
                        ReadLine = "No Terminal";
                    }
                    else if (type == "SMS")
                    {
                        ReadLine = "No";
                    }
                    else if (type == "CashDPrint")
                    {
                        ReadLine = "POS80";
                    }
                    else if (type == "FTP")
                    {
                        ReadLine = "False";
                    }
                    else if (type == "A4Sheet")
                    {
                        ReadLine = "21 OLD";

                    }
                    else if (type == "ComputerID")
                    {
                        // The computed id is stored as the file's default, exactly as in ReadOld.
                        _ShopInfo = new Shop_Info_Data_Classes.ShopInfoData();
                        ReadLine = LicenseApp.License.ComputerInfo.GetComputerId(_ShopInfo.GetAllShopInfo().CompanyName);
                    }
                    else if (type == "VPort")
                    {
                        ReadLine = "8080";
                    }
                    else if (type == "OrdRepType")
                    {
                        ReadLine = "80mm";
                    }
                    else if (type == "VerifoneTimedOut")
                    {
                        ReadLine = "300";
                    }
                    else if (type == "WebMinutes")
                    {
                        ReadLine = "15";
                    }
                    else if (type == "ConType")
                    {
                        ReadLine = "Local";
                    }
                    else if (type == "WebUrl")
                    {
                        ReadLine = "http://salesapi.example/public/api/";
                    }
                    else if (type == "GeocodeUrl")
                    {
                        ReadLine = "https://maps.googleapis.com/maps/api/geocode/json";
                    }
                    else if (type == "StartCode")
                    {
                        ReadLine = "20";
                    }
                    else if (type == "ExtraOpt")
                    {
                        ReadLine = "None";
                    }
                    else if (type == "Bits")
                    {
                        ReadLine = "7";
                    }
                    else if (type == "StopB")
                    {
                        ReadLine = "1";
                    }
                    else if (type == "Par")
                    {
                        ReadLine = "None";
                    }
                    else if (type == "WebType")
                    {
                        ReadLine = "Sentinel";
                    }
                    else if (type == "SendType")
                    {
                        ReadLine = "Automatically";
                    }
                    else if (type == "OrderListSort")
                    {
                        ReadLine = "Order No (DESC)";
                    }
                    else if (type == "MobileBottomText")
                    {
                        ReadLine = "Note: We will not accept any claim without this receipt.";
                    }
                    else if (type == "MobileEndText")
                    {
                        // This default spans several lines. On this first-creation path, ReadLine
                        // returns only the text up to the first line break, while later calls
                        // reach the ReadToEnd branch below and get the whole file.
                        ReadLine = "We Are So Confident You Will Be Happy With Your Mobile, If A Product Is Found To Be Faulty Or Defective Within 60 Days Of Purchase We Will Offer A Free Repair Or Replacement [In 5 Working Days If It Is Not Available In Store]. The Returns Policy Will Only Cover Manufacturer Faults And Does Not Cover The Following:\r\n\r\n      ➤ Damage caused by liquid or dropping the product. \r\n      ➤ Intentional damage. \r\n      ➤ Damage caused by attempting to repair or adapt the device by yourself or a third party. \r\n      ➤ Faults or damage that may arise due to normal wear and tear-e.g. Scratches to touchscreen. \r\n      ➤ Any handset that has been jail broken or rooted after sale.\r\n\r\nIn the unlikely case you ever do have an issue, or you would like any further information, our dedicated and friendly staffs are always here to help.\r\n\r\nThe mobile which I am buying is brand new. I checked it, it is working fine. Although, it is still covered with 60days shop warranty and 3 years network warranty. Veltaren Call does not accepts phone exchanges.";
                    }
                    else
                    {
                        // Unknown keys store one empty line, so the value returned on first use is
                        // "".
                        ReadLine = string.Empty;
                    }
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                        + "\\Files\\" + _loc))
                    {
                        file.WriteLine(ReadLine);
                    }
                    using (StreamReader file =
                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return file.ReadLine();
                    }
                }
                else
                {
                    // Same per-call ComputerIDD computation as in ReadOld; the stored file is not
                    // consulted.
                    if (type == "ComputerIDD")
                    {
                        _ShopInfo = new Shop_Info_Data_Classes.ShopInfoData();
                        return LicenseApp.License.ComputerInfo.GetComputerId(_ShopInfo.GetAllShopInfo().CompanyName);
                    }
                    else
                    {
                        // For the WebUrl key, the file literally named "WebUrl" is checked,
                        // whatever _loc is. If its first line is null or empty, it is rewritten
                        // with the default endpoint before the value is read, so with _loc also
                        // "WebUrl" an emptied setting reads back as the default.
                        if (type == "WebUrl")
                        {
                            bool isempty = false;
                            // The check finishes and the reader is disposed before any write.
                            // Opening a StreamWriter on a file this reader still holds would throw
                            // an IOException.
                            using (StreamReader file =
                                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + "WebUrl"))
                            {
                                if (string.IsNullOrEmpty(file.ReadLine()))
                                {
                                    isempty = true;
                                }
                                else
                                {
                                    isempty = false;
                                }
                            }
                            if (isempty)
                            {
                                using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + "WebUrl"))
                                {
                                    file.WriteLine("http://salesapi.example/public/api/");
                                }
                            }

                        }

                        using (StreamReader file =
                                new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                        {
                            // MobileEndText holds multi-line text, so the whole file is returned,
                            // including any trailing line break the writer added. Every other key
                            // returns only the first line.
                            if (type == "MobileEndText")
                            {
                                return file.ReadToEnd();
                            }
                            else
                            {
                                return file.ReadLine();
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception anywhere above ends up here as an empty string; for example, a
                // locked file or an unwritable Files folder gives "" instead of throwing.
                return "";
            }
        }
        /// <summary>
        /// Smaller single-line reader with just one recognised key, seeded with "300"; any other
        /// key seeds an empty line and returns "". There is no catch, so I/O errors propagate to
        /// the caller.
        /// </summary>
        public string Read1(string _loc, string type)
        {
            if (!System.IO.Directory.Exists(
                                           Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) +
                                                                         "\\Files");
            }
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                string ReadLine = string.Empty;
                if (type == "VerifoneTimedOut")
                {
                    ReadLine = "300";
                }
                else
                {
                    ReadLine = string.Empty;
                }
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                    + "\\Files\\" + _loc))
                {
                    file.WriteLine(ReadLine);
                }
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return file.ReadLine();
                }
            }
            else
            {
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return file.ReadLine();
                }
            }
        }
        /// <summary>
        /// Returns the first line with no existence checks and no default. A missing file throws
        /// FileNotFoundException, a missing folder throws DirectoryNotFoundException, and an empty
        /// file returns null.
        /// </summary>
        public string ReadNew(string _loc)
        {
            using (StreamReader file =
                new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                return file.ReadLine();
            }
        }
        /// <summary>
        /// Boolean flag whose default is False. Nothing is caught, so a file whose first line isn't
        /// True or False throws FormatException, and an empty file throws ArgumentNullException
        /// from bool.Parse.
        /// </summary>
        public bool ReadBool(string _loc)
        {
            if (!System.IO.Directory.Exists(
                                 Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(
                                 Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                // Passing false for append means overwrite, the same as the one-argument
                // StreamWriter constructor used elsewhere.
                using (StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc, false))
                {
                    sw.WriteLine("False");
                }
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return bool.Parse(file.ReadLine());
                }
            }
            else
            {
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return bool.Parse(file.ReadLine());
                }
            }

        }
        /// <summary>
        /// Same as ReadBool, but any failure returns false. Since false is also the default, a
        /// corrupt flag reads as off, and the file is left as it is rather than repaired.
        /// </summary>
        public bool ReadBol(string _loc)
        {
            try
            {
                if (!System.IO.Directory.Exists(
                               Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
                {
                    System.IO.Directory.CreateDirectory(
                                   Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
                }
                if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        file.WriteLine("False");
                    }
                    using (StreamReader file =
new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return bool.Parse(file.ReadLine());
                    }
                }
                else
                {
                    using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return bool.Parse(file.ReadLine());
                    }
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Counterpart of ReadBol whose default and fallback are both true. A missing file is
        /// seeded with True, and a file that fails to parse reads as true without being rewritten.
        /// </summary>
        public bool ReadBoolSet(string _loc)
        {
            try
            {
                if (!System.IO.Directory.Exists(
                                              Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
                {
                    System.IO.Directory.CreateDirectory(
                                                 Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) +
                                                                          "\\Files");
                }
                if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                        + "\\Files\\" + _loc))
                    {
                        file.WriteLine("True");
                    }
                    using (StreamReader file =
                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return bool.Parse(file.ReadLine());
                    }
                }
                else
                {
                    using (StreamReader file =
                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return bool.Parse(file.ReadLine());
                    }
                }
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Integer setting seeded with "11". Convert.ToInt32 turns a null line (empty file) into 0,
        /// but throws FormatException on "" or non-digits and OverflowException beyond the Int32
        /// range; nothing is caught.
        /// </summary>
        public int ReadBoolSetFont(string _loc)
        {
            if (!System.IO.Directory.Exists(
                          Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) +
                                                                         "\\Files");
            }
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                    + "\\Files\\" + _loc))
                {
                    file.WriteLine("11");
                }
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return Convert.ToInt32(file.ReadLine());
                }
            }
            else
            {
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return Convert.ToInt32(file.ReadLine());
                }
            }

        }
        /// <summary>
        /// Returns a connection string from the first line only, so the string must stay on one
        /// line. When the file is missing it is seeded with a local default naming the same server
        /// and catalog as the ReadDatabase default.
        /// </summary>
        public string ReadCon(string _loc)
        {
            if (!System.IO.Directory.Exists(
                          Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(
                                 Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                    + "\\Files\\" + _loc))
                {
                    file.WriteLine("Data Source=.;Initial Catalog=NewRetailDer;User ID=sa;Password=123;");
                }
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return file.ReadLine();
                }
            }
            else
            {
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return file.ReadLine();
                }
            }
        }
        public double ReadDouble(string _loc)
        {
            try
            {
                if (!System.IO.Directory.Exists(
                               Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
                {
                    System.IO.Directory.CreateDirectory(
                                     Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
                }
                if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                        + "\\Files\\" + _loc))
                    {
                        file.WriteLine("0");
                    }
                    using (StreamReader file =
                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return Convert.ToDouble(file.ReadLine());
                    }
                }
                else
                {
                    using (StreamReader file =
                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return Convert.ToDouble(file.ReadLine());
                    }
                }
            }
            catch
            {
                return 0.00;
            }
        }
        /// <summary>
        /// Same behaviour as ReadNew: first line only, no checks, and null for an empty file.
        /// </summary>
        public string ReadFirst(string _loc)
        {
            using (StreamReader file = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                return file.ReadLine();
            }
        }
        /// <summary>
        /// Integer setting seeded with "0", with BaudRate as the one exception. Every failure,
        /// including a non-numeric line, returns 0, and an empty file also gives 0 because
        /// Convert.ToInt32(null) is 0.
        /// </summary>
        public int ReadInt(string _loc)
        {
            try
            {
                if (!System.IO.Directory.Exists(
                               Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
                {
                    System.IO.Directory.CreateDirectory(
                                   Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
                }
                if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    // The scale's baud rate has its default under "Baud".
                    if (_loc == "BaudRate")
                    {
                        // Read creates the BaudRate file with the "Baud" default and returns it,
                        // so "4800" becomes 4800, and this early return skips the "0" seeding
                        // below. If Read fails it returns "", which Convert.ToInt32 rejects, and
                        // the catch turns that into 0.
                        return Convert.ToInt32(Read(_loc, "Baud"));
                    }
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                        + "\\Files\\" + _loc))
                    {
                        file.WriteLine("0");
                    }
                    using (StreamReader file =
                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return Convert.ToInt32(file.ReadLine());
                    }
                }
                else
                {
                    using (StreamReader file =
                        new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                    {
                        return Convert.ToInt32(file.ReadLine());
                    }
                }
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Integer setting whose default depends on type: "NoOf" gives 1, "chtime" gives 3, one
        /// further key gives 300, and anything else 1. Parse and I/O errors are not caught.
        /// </summary>
        public int ReadIntNo(string _loc, string type)
        {
            if (!System.IO.Directory.Exists(
                               Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(
                               Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                string ReadLine = string.Empty;
                // type only matters when the file is missing; once the file is seeded, its content
                // wins whatever type is passed later.
                if (type == "NoOf")
                {
                    ReadLine = "1";
                }
                else if (type == "chtime")
                {
                    ReadLine = "3";
                }
                else if (type == "VerifoneTimedOut")
                {
                    ReadLine = "300";
                }
                else
                {
                    ReadLine = "1";
                }
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                    + "\\Files\\" + _loc))
                {
                    file.WriteLine(ReadLine);
                }
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return Convert.ToInt32(file.ReadLine());
                }
            }
            else
            {
                using (StreamReader file =
                    new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    return Convert.ToInt32(file.ReadLine());
                }
            }
        }

        /// <summary>
        /// Overwrites the setting file with _Para followed by a line break. A value containing line
        /// breaks ends up on several lines, and the single-line readers return only the first. A
        /// null _Para writes just the line break, which later reads back as "".
        /// </summary>
        public void Write(string _Para, string _loc)
        {
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            using (StreamWriter file = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                file.WriteLine(_Para);
            }
        }
        /// <summary>
        /// Stores "True" or "False", the forms that ReadBool, ReadBol and ReadBoolSet parse back.
        /// </summary>
        public void Write(bool _Para, string _loc)
        {
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            using (StreamWriter file = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                file.WriteLine(_Para.ToString());
            }
        }
        /// <summary>
        /// Stored as the int's text, which ReadInt, ReadIntNo and ReadBoolSetFont turn back into a
        /// number with Convert.ToInt32.
        /// </summary>
        public void Write(int _Para, string _loc)
        {
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            using (StreamWriter file = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                file.WriteLine(_Para.ToString());
            }
        }
        /// <summary>
        /// Formatted with the current culture, so it pairs with ReadDouble only while the culture
        /// stays the same. For example, 2.5 is written as "2,5" under a comma-decimal culture, and
        /// a dot-decimal culture would not read it back as 2.5.
        /// </summary>
        public void Write(double _Para, string _loc)
        {
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            using (StreamWriter file = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                file.WriteLine(_Para.ToString());
            }
        }
        /// <summary>
        /// Stores text exactly as given, possibly spanning several lines, with no line break added;
        /// it pairs with ReadAll. File.WriteAllText creates or truncates the file itself, so what
        /// ends up on disk is just _Para.
        /// </summary>
        public void WriteAll(string _Para, string _loc)
        {
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            // If the file is missing, one holding a single empty line is created first; the
            // WriteAllText call below then replaces that content entirely.
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                using (StreamWriter file = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) +
                    "\\Files\\" + _loc))
                {
                    file.WriteLine("");
                }
            }
            System.IO.File.WriteAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc, _Para);
        }
        /// <summary>
        /// Returns the whole file, line breaks included, with no checks, so a missing file throws
        /// FileNotFoundException.
        /// </summary>
        public string ReadAll(string _loc)
        {
            return System.IO.File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc);
        }
        /// <summary>
        /// Reads synchronously and wraps the text in a completed task. Because the method isn't
        /// async, a missing file throws at the call itself instead of inside the task.
        /// </summary>
        public Task<string> ReadAllOld(string _loc)
        {
            return Task.FromResult(System.IO.File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc));
        }
        /// <summary>
        /// Multi-line text reader with a default: "EndText" seeds a one-line thank-you message and
        /// other keys an empty line. The seed is written with WriteLine, so the first read returns
        /// the text plus a trailing line break (an unknown key returns just the break), whereas
        /// text saved by WriteAll has none.
        /// </summary>
        public string ReadAll(string _loc, string type)
        {
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files");
            }
            if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
            {
                string ReadLine = string.Empty;
                if (type == "EndText")
                {
                    ReadLine = "Thanks for Visiting Us!";
                }
                else
                {
                    ReadLine = string.Empty;
                }
                using (StreamWriter file = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc))
                {
                    file.WriteLine(ReadLine);
                }
                return System.IO.File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc);
            }
            else
            {
                return System.IO.File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + _loc);
            }
        }

        /// <summary>
        /// Loads Logo.png from the Files folder, or returns null when the file is absent, so
        /// callers must handle a missing logo.
        /// </summary>
        public System.Drawing.Bitmap ReadLogo()
        {
            System.Drawing.Bitmap Logo = null;
            // File.Exists also returns false for an invalid path or a file the process can't see,
            // and null is returned in those cases too.
            if (System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\Logo.png"))
            {
                // With only a mode given, File.Open asks for read-write access and no sharing, so
                // the logo must be writable and not open elsewhere, or the exception reaches the
                // caller.
                using (System.IO.Stream stream = System.IO.File.Open(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\Logo.png", FileMode.Open))
                {
                    // Image.FromStream needs its stream open for the image's lifetime. Copying it
                    // into a new Bitmap lets the stream close at the end of the using block while
                    // the returned Bitmap stays usable.
                    Logo = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(stream));
                }
            }
            return Logo;
        }
    }
}
