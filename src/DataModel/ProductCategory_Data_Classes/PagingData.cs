/*
 * Reads and writes page rows for a category through the single stored procedure sp_Pages, where
 * the integer Action value picks the operation and the other anonymous-object properties become
 * named parameters. Each method opens its own SqlConnection from SqlCon.ReadCon(), makes one
 * Dapper call and disposes the connection, so calls share no state and can come in any order.
 * Reads map result columns onto PageClass by name; writes return the row count the server reports.
 */
#region usings

using Common.Product_Category_Classes;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.Product_Category_Repisotory_Classes;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

#endregion
namespace DataModel.ProductCategory_Data_Classes
{
    public class PagingData : IRepisotoryPaging
    {
        /// <summary>
        /// ToList materializes the rows before the using block disposes the connection, so the
        /// caller can still enumerate the result once the connection is closed.
        /// </summary>
        public async Task<IEnumerable<PageClass>> GetAllPages(int _CatID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                // A freshly built SqlConnection is always Closed, so this opens it every time; the
                // end of the using block closes it again.
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<PageClass>("sp_Pages", new { Action = 4, CategoryID = _CatID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        /// <summary>
        /// Sends the same Action 4 call as GetAllPages and differs only in returning the result as
        /// a List.
        /// </summary>
        public async Task<List<PageClass>> GetAllPagesLst(int _CatID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<PageClass>("sp_Pages", new { Action = 4, CategoryID = _CatID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        /// <summary>
        /// Filters by the page's own ID rather than by category; an ID with no match gives an empty
        /// list, not null.
        /// </summary>
        public async Task<List<PageClass>> GetAllPagesbyID(int _ID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<PageClass>("sp_Pages", new { Action = 3, ID = _ID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        /// <summary>
        /// Parameter names here carry the tmp prefix, unlike the ID and CategoryID names used by
        /// the reads and deletes, so they have to match the procedure's parameter names exactly.
        /// </summary>
        public async Task<int> Insert(PageClass _Page)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var p = new DynamicParameters();
                p.AddDynamicParams(new { Action = 1, tmpPageName = _Page.PageName, tmpPageIndex = _Page.PageIndex, tmpCategoryID = _Page.CategoryID });
                return await db.ExecuteAsync("sp_Pages", p, commandType: CommandType.StoredProcedure);
            }
        }
        /// <summary>
        /// Sends the page ID with the three editable fields; the result is the affected-row count
        /// SQL Server reports, which is -1 when the procedure turns counts off.
        /// </summary>
        public async Task<int> Update(PageClass _Page)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Pages", new { Action = 2, tmpID = _Page.ID, tmpPageName = _Page.PageName, tmpPageIndex = _Page.PageIndex, tmpCategoryID = _Page.CategoryID }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<int> Delete(int _ID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Pages", new { Action = 5, ID = _ID }, commandType: CommandType.StoredProcedure);
            }
        }
        /// <summary>
        /// Passes a category id instead of a page id, with Action 6 in place of Delete's Action 5.
        /// </summary>
        public async Task<int> DeletebyCat(int _CatID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Pages", new { Action = 6, CategoryID = _CatID }, commandType: CommandType.StoredProcedure);
            }
        }
    }

}
