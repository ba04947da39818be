/*
 * Moves product rows from a comma-separated text file into the database through stored procedures.
 * ImpProducts reads the file into ImportProducts objects, taking barcode, name, cost, retail,
 * category, SKU and kilo price by column position. Insert and InsertSkipExist then write a list of
 * those objects inside one SQL transaction. For each row, those two methods first turn the
 * category, supplier, department and VAT texts into integer IDs through the output parameters of
 * lookup procedures, then pass the IDs and the raw text values to sp_Products. Each method opens
 * its own connection from SqlCon.ReadCon(), and the using block closes it on exit.
 */
using Common.ProductsClasses;
using Data.DB_Connection_Helper_Classes;
using Dapper;
using IRepository.ProductRepisotoryClasses;
using System.Data.SqlClient;
using System.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace DataModel.Product_Data_Classes
{
    /// <summary>
    /// Holds no fields, so each call is independent and one instance can serve any number of calls.
    /// </summary>
    public class ImportProductData : IRepisotoryImport
    {
        /// <summary>
        /// Runs sp_Products with option 22 and no other parameters, so the procedure alone decides
        /// what is removed; the returned int is the affected-row count that Dapper's ExecuteAsync
        /// reports.
        /// </summary>
        public async Task<int> Delete()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                // A new SqlConnection starts closed, so this opens it; the using block disposes it
                // only after the awaited call has finished.
                if (db.State == ConnectionState.Closed)
                    db.Open();

                // The @ on an anonymous property is C#'s verbatim-identifier prefix, so the
                // property is named selectoption and Dapper sends it as the procedure parameter of
                // that name; the same holds for every anonymous object below.
                return await db.ExecuteAsync("sp_Products", new
                {
                    @selectoption = 22,
                },
                commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Parses the whole file synchronously and wraps the list in an already completed task, so
        /// awaiting it does not free the caller while the file is read. Because the method is not
        /// async, an exception from File.ReadAllLines, such as a missing file, is thrown straight
        /// from this call instead of being stored in the task.
        /// </summary>
        public Task<List<ImportProducts>> ImpProducts(string _fileName)
        {
            List<ImportProducts> importProducts = new List<ImportProducts>();
            // The whole file is read into memory at once; an empty file, or one holding only the
            // first line, gives an empty list.
            List<string> readText = File.ReadAllLines(_fileName).ToList();

            importProducts.Clear();

            // Starting at 1 skips the first line as a header row, whatever it contains.
            for (int i = 1; i < readText.Count; i++)
            {
                string[] items;

                // A blank line holds no product.
                if (string.IsNullOrWhiteSpace(readText[i]))
                    continue;

                // Commas inside double quotes belong to the field, so a quoted product name such
                // as "Tea, 80 bags" stays one column. A line with fewer than seven fields leaves
                // the missing columns null.
                items = Regex.Split(readText[i], ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(f => f.Trim('"')).ToArray();
                Array.Resize(ref items, Math.Max(items.Length, 7));

                // Only these seven properties come from the file. SupplierID, DepartmentID, Vat,
                // VatType, Stock and CaseQty, which Insert reads, keep whatever value
                // ImportProducts gives them on construction. All values stay as text, with no
                // numeric check at this stage.
                importProducts.Add(new ImportProducts()
                {
                    Barcode = items[0],
                    ProductName = items[1],
                    Cost = items[2],
                    Retail = items[3],
                    CategoryID = items[4],
                    SKU = items[5],
                    KgPrice = items[6]
                });
            }


            return Task.FromResult(importProducts);
        }

        /// <summary>
        /// Writes every item in one transaction, so either all rows are committed or, at the first
        /// exception, all are rolled back and the exception goes to the caller. Each row costs up
        /// to five procedure calls, run synchronously on the one connection. An empty list commits
        /// an empty transaction.
        /// </summary>
        public void Insert(List<ImportProducts> _list)
        {
            using (SqlConnection cn = new SqlConnection(SqlCon.ReadCon()))
            {
                if (cn.State == ConnectionState.Closed)
                    cn.Open();

                // Every Execute below passes this transaction, because SqlClient rejects a command
                // on a connection that has an open local transaction unless the command is
                // enlisted in it.
                using (SqlTransaction transaction = cn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < _list.Count; i++)
                        {
                            // These IDs are reset for each row. The values 0 for supplier,
                            // department and VAT type, and 2 for category, are what reach
                            // sp_Products when a lookup is skipped.
                            int SupplierID = 0;
                            int DepartmentID = 0;
                            int CategoryID = 2;
                            int VatType = 0;

                            // Empty text or the literal "2" keeps category 2 with no lookup. Any
                            // other text, including another number such as "5", is sent to
                            // sp_Category as a description.
                            if (string.IsNullOrEmpty(_list[i].CategoryID) || _list[i].CategoryID == "2")
                            {
                                CategoryID = 2;
                            }
                            else
                            {
                                bool Barcode = false;
                                bool Description = true;

                                // Only the exact text "Barcode" (case-sensitive) swaps the two
                                // flags; every other text is looked up with Description_ true and
                                // Barcode_ false.
                                if (_list[i].CategoryID == "Barcode")
                                {
                                    Barcode = true;
                                    Description = false;
                                }
                                else
                                {
                                    Barcode = false;
                                    Description = true;
                                }

                                // The output parameter is declared first with an Int32 type, then
                                // AddDynamicParams merges the anonymous object's inputs into the
                                // same parameter set.
                                DynamicParameters _Parameter = new DynamicParameters();
                                _Parameter.Add("@CategoryID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _Parameter.AddDynamicParams(new
                                {
                                    @selectoption = 27,
                                    @Description = _list[i].CategoryID,
                                    @Description_ = Description,
                                    @Barcode_ = Barcode,
                                });

                                cn.Execute("sp_Category",
                                _Parameter,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                // The output value can be read only after Execute has run. If the
                                // procedure leaves @CategoryID NULL, Dapper throws on the int
                                // conversion and the whole batch rolls back.
                                CategoryID = _Parameter.Get<int>("@CategoryID");
                            }


                            // The supplier lookup is skipped for empty text or "0", which leaves
                            // SupplierID at 0. The supplier text goes in as @Description, with
                            // every address and contact field empty.
                            if (!string.IsNullOrEmpty(_list[i].SupplierID) && _list[i].SupplierID != "0")
                            {
                                DynamicParameters _PSupplier = new DynamicParameters();
                                _PSupplier.Add("@SupplierID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _PSupplier.AddDynamicParams(new
                                {
                                    @selectoption = 7,
                                    @Name = string.Empty,
                                    @Description = _list[i].SupplierID,
                                    @Description_ = true,
                                    @Address1 = string.Empty,
                                    @Address2 = string.Empty,
                                    @Address3 = string.Empty,
                                    @Address4 = string.Empty,
                                    @Phone = string.Empty,
                                    @Contact = string.Empty,
                                    @Active = string.Empty,
                                    @Supplierdept = 0,
                                });

                                // Lookups share the row loop's connection and transaction, so
                                // anything a lookup writes is visible to later rows of the same
                                // call before the commit.
                                cn.Execute("sp_Supplier",
                                _PSupplier,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                SupplierID = _PSupplier.Get<int>("@SupplierID");
                            }

                            // Unlike the supplier check, only empty text skips this lookup, so a
                            // DepartmentID of "0" is still sent to sp_Department as a description.
                            if (!string.IsNullOrEmpty(_list[i].DepartmentID))
                            {
                                DynamicParameters _PDep = new DynamicParameters();
                                _PDep.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _PDep.AddDynamicParams(new
                                {
                                    @selectoption = 5,
                                    @Description = _list[i].DepartmentID,
                                });

                                cn.Execute("sp_Department",
                                _PDep,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                DepartmentID = _PDep.Get<int>("@ID");
                            }


                            double Vat = 0;

                            // Text that is not a number becomes 0. For example "20" or "17.5"
                            // gives that rate, while "abc" gives 0.
                            try
                            {
                                // Parsing follows the current culture's number format, and null
                                // text gives 0 without throwing.
                                Vat = Convert.ToDouble(_list[i].Vat);
                            }
                            catch
                            {
                                Vat = 0;
                            }


                            // The branch is chosen from the raw text, not from the parsed number.
                            // Empty text or "0" asks spGetVatType option 2 for an ID with no rate.
                            // Any other text, even "0.0" or "abc", which both parse to 0, goes to
                            // option 1 with the VatType text and the parsed rate.
                            if (string.IsNullOrEmpty(_list[i].Vat) || _list[i].Vat == "0")
                            {
                                DynamicParameters _sGetPara = new DynamicParameters();
                                _sGetPara.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _sGetPara.AddDynamicParams(new
                                {
                                    @selectoption = 2,
                                });

                                cn.Execute("spGetVatType",
                                _sGetPara,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                VatType = _sGetPara.Get<int>("@ID");
                            }
                            else
                            {
                                DynamicParameters _sGetPara = new DynamicParameters();
                                _sGetPara.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _sGetPara.AddDynamicParams(new
                                {
                                    @selectoption = 1,
                                    @Description = _list[i].VatType,
                                    @Vat = Vat,
                                });

                                cn.Execute("spGetVatType",
                                _sGetPara,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                VatType = _sGetPara.Get<int>("@ID");
                            }

                            // The product call gets the looked-up IDs plus the row's raw text for
                            // barcode, name, prices, SKU, stock and case quantity. These are sent
                            // as strings, so any conversion to the procedure's parameter types
                            // happens on the server.
                            DynamicParameters _Para = new DynamicParameters();

                            _Para.Add("@ProductID", dbType: DbType.Int32, direction: ParameterDirection.Output);

                            _Para.AddDynamicParams(new
                            {
                                @selectoption = 72,
                                @CategoryID = CategoryID,
                                @Barcode = _list[i].Barcode,
                                @Description = _list[i].ProductName,
                                @SupplierID = SupplierID,
                                @Cost = _list[i].Cost,
                                @Retail = _list[i].Retail,
                                @KgPrice = _list[i].KgPrice,
                                @SKU = _list[i].SKU,
                                @Vat = Vat,
                                @EposDepartmentID = DepartmentID,
                                @StockOnHand = _list[i].Stock,
                                @CaseQty = _list[i].CaseQty,
                                @VatType = VatType
                            });

                            cn.Execute("sp_Products",
                            _Para,
                            commandType: CommandType.StoredProcedure,
                            transaction: transaction);

                            int _ProductID = _Para.Get<int>("@ProductID");

                        }

                        // Reached only after every row's calls have succeeded.
                        transaction.Commit();
                    }
                    catch (Exception e)
                    {
                        // Discards everything written by this call so far. The bare throw rethrows
                        // the same exception with its original stack trace.
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same per-row lookups, defaults and all-or-nothing transaction as Insert. It
        /// differs only in passing selectoption 96 instead of 72 to sp_Products, so any difference
        /// in how rows are handled comes from what the procedure does for that option.
        /// </summary>
        public void InsertSkipExist(List<ImportProducts> _list)
        {
            using (SqlConnection cn = new SqlConnection(SqlCon.ReadCon()))
            {
                if (cn.State == ConnectionState.Closed)
                    cn.Open();

                using (SqlTransaction transaction = cn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < _list.Count; i++)
                        {
                            int SupplierID = 0;
                            int DepartmentID = 0;
                            int CategoryID = 2;
                            int VatType = 0;

                            if (string.IsNullOrEmpty(_list[i].CategoryID) || _list[i].CategoryID == "2")
                            {
                                CategoryID = 2;
                            }
                            else
                            {
                                bool Barcode = false;
                                bool Description = true;

                                if (_list[i].CategoryID == "Barcode")
                                {
                                    Barcode = true;
                                    Description = false;
                                }
                                else
                                {
                                    Barcode = false;
                                    Description = true;
                                }

                                DynamicParameters _Parameter = new DynamicParameters();
                                _Parameter.Add("@CategoryID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _Parameter.AddDynamicParams(new
                                {
                                    @selectoption = 27,
                                    @Description = _list[i].CategoryID,
                                    @Description_ = Description,
                                    @Barcode_ = Barcode,
                                });

                                cn.Execute("sp_Category",
                                _Parameter,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                CategoryID = _Parameter.Get<int>("@CategoryID");
                            }


                            if (!string.IsNullOrEmpty(_list[i].SupplierID) && _list[i].SupplierID != "0")
                            {
                                DynamicParameters _PSupplier = new DynamicParameters();
                                _PSupplier.Add("@SupplierID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _PSupplier.AddDynamicParams(new
                                {
                                    @selectoption = 7,
                                    @Name = string.Empty,
                                    @Description = _list[i].SupplierID,
                                    @Description_ = true,
                                    @Address1 = string.Empty,
                                    @Address2 = string.Empty,
                                    @Address3 = string.Empty,
                                    @Address4 = string.Empty,
                                    @Phone = string.Empty,
                                    @Contact = string.Empty,
                                    @Active = string.Empty,
                                    @Supplierdept = 0,
                                });

                                cn.Execute("sp_Supplier",
                                _PSupplier,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                SupplierID = _PSupplier.Get<int>("@SupplierID");
                            }

                            if (!string.IsNullOrEmpty(_list[i].DepartmentID))
                            {
                                DynamicParameters _PDep = new DynamicParameters();
                                _PDep.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _PDep.AddDynamicParams(new
                                {
                                    @selectoption = 5,
                                    @Description = _list[i].DepartmentID,
                                });

                                cn.Execute("sp_Department",
                                _PDep,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                DepartmentID = _PDep.Get<int>("@ID");
                            }


                            double Vat = 0;

                            try
                            {
                                Vat = Convert.ToDouble(_list[i].Vat);
                            }
                            catch
                            {
                                Vat = 0;
                            }


                            if (string.IsNullOrEmpty(_list[i].Vat) || _list[i].Vat == "0")
                            {
                                DynamicParameters _sGetPara = new DynamicParameters();
                                _sGetPara.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _sGetPara.AddDynamicParams(new
                                {
                                    @selectoption = 2,
                                });

                                cn.Execute("spGetVatType",
                                _sGetPara,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                VatType = _sGetPara.Get<int>("@ID");
                            }
                            else
                            {
                                DynamicParameters _sGetPara = new DynamicParameters();
                                _sGetPara.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                                _sGetPara.AddDynamicParams(new
                                {
                                    @selectoption = 1,
                                    @Description = _list[i].VatType,
                                    @Vat = Vat,
                                });

                                cn.Execute("spGetVatType",
                                _sGetPara,
                                commandType: CommandType.StoredProcedure,
                                transaction: transaction);

                                VatType = _sGetPara.Get<int>("@ID");
                            }

                            DynamicParameters _Para = new DynamicParameters();

                            _Para.Add("@ProductID", dbType: DbType.Int32, direction: ParameterDirection.Output);

                            // Option 96 is the only value here that differs from Insert's product
                            // call.
                            _Para.AddDynamicParams(new
                            {
                                @selectoption = 96,
                                @CategoryID = CategoryID,
                                @Barcode = _list[i].Barcode,
                                @Description = _list[i].ProductName,
                                @SupplierID = SupplierID,
                                @Cost = _list[i].Cost,
                                @Retail = _list[i].Retail,
                                @KgPrice = _list[i].KgPrice,
                                @SKU = _list[i].SKU,
                                @Vat = Vat,
                                @EposDepartmentID = DepartmentID,
                                @StockOnHand = _list[i].Stock,
                                @CaseQty = _list[i].CaseQty,
                                @VatType = VatType
                            });

                            cn.Execute("sp_Products",
                            _Para,
                            commandType: CommandType.StoredProcedure,
                            transaction: transaction);

                            int _ProductID = _Para.Get<int>("@ProductID");

                        }

                        transaction.Commit();
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }
    }
}
