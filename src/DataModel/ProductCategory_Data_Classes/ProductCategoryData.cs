/*
 * Gives the program access to product categories, their button positions and the web sync lists,
 * mostly by calling sp_Category with an Action code that selects the operation and with CategoryID
 * always passed, as 0 when no single category applies. Each method opens its own SqlConnection
 * from SqlCon.ReadCon(), makes its calls and disposes the connection, so methods share no state.
 * UpdateAllSettings is the one method built on another: it first loads every category with
 * GetAllCategories and then updates each in turn. GetAllCategoriesDT uses plain ADO.NET to return
 * a DataTable, and GetAllProductByIDWeb reads from sp_Products instead.
 */
#region usings

using Common.ProductCategoryClasses;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.ProductCategoryRepisotoryClasses;
using CalsaRa.Entities.Web_Classes.Category_Classes;
using CalsaRa.Entities.Web_Classes.Product_Classes;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace DataModel.ProductCategory_Data_Classes
{
    public class ProductCategoryData : IRepisotoryProductCategory
    {
        /// <summary>
        /// Maps the Action 5 rows to ProductCategoryPosition; ToList runs before the connection is
        /// disposed, so the list stays usable afterwards.
        /// </summary>
        public async Task<List<ProductCategoryPosition>> GetAllCategoryPositions()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ProductCategoryPosition>("sp_Category", new { Action = 5, CategoryID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        public async Task<IEnumerable<ProductCategory>> GetAllCategories()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ProductCategory>("sp_Category", new { Action = 20, CategoryID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        /// <summary>
        /// QueryFirstOrDefaultAsync keeps only the first row of Action 25 and returns null when the
        /// procedure yields none, so callers must handle a null category.
        /// </summary>
        public async Task<ProductCategory> GetBarCategories()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.QueryFirstOrDefaultAsync<ProductCategory>("sp_Category", new { Action = 25, CategoryID = 0 }, commandType: CommandType.StoredProcedure);
            }
        }
        /// <summary>
        /// Works like GetBarCategories but with Action 26, and likewise returns null on an empty
        /// result.
        /// </summary>
        public async Task<ProductCategory> GetLastCategory()
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.QueryFirstOrDefaultAsync<ProductCategory>("sp_Category", new { Action = 26, CategoryID = 0 }, commandType: CommandType.StoredProcedure);
            }
        }
        /// <summary>
        /// The DataTable takes its columns from the result set rather than from ProductCategory. No
        /// await is used, so the work runs synchronously and the returned task is already complete.
        /// </summary>
        public async Task<DataTable> GetAllCategoriesDT()
        {
            using (SqlConnection cn = new SqlConnection(SqlCon.ReadCon()))
            {
                if (cn.State == ConnectionState.Closed)
                    cn.Open();

                using (SqlCommand cmd = new SqlCommand("sp_Category", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@id1", SqlDbType.Int).Value = 20;
                    cmd.Parameters.Add("@CategoryID", SqlDbType.Int).Value = 0;

                    // SqlDataAdapter.Fill reads every row into dt over the connection opened
                    // above.
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }
        /// <summary>
        /// Action 21 with the given id; an id with no match yields an empty list.
        /// </summary>
        public async Task<List<ProductCategory>> GetAllCategoryByID(int _id)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ProductCategory>("sp_Category", new { Action = 21, CategoryID = _id }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        /// <summary>
        /// Makes the same Action 21 call as GetAllCategoryByID, but synchronously, mapped to
        /// CategoryW and cut to the first row, or null when none exists; the using declaration
        /// disposes the connection when the method returns.
        /// </summary>
        public CategoryW GetAllCategoryByIDWeb(int _id)
        {
            using IDbConnection db = new SqlConnection(SqlCon.ReadCon());
            if (db.State == ConnectionState.Closed)
                db.Open();
            return db.QueryFirstOrDefault<CategoryW>("sp_Category", new { Action = 21, CategoryID = _id }, commandType: CommandType.StoredProcedure);
        }
        /// <summary>
        /// Looks up one product in sp_Products by both product and category id, returning the first
        /// row as Product, or null when there is none.
        /// </summary>
        public Product GetAllProductByIDWeb(int _id, int _prdid)
        {
            using IDbConnection db = new SqlConnection(SqlCon.ReadCon());
            if (db.State == ConnectionState.Closed)
                db.Open();
            return db.QueryFirstOrDefault< Product>("sp_Products", new { Action = 90, ProductID = _prdid, CategoryID = _id }, commandType: CommandType.StoredProcedure);
        }
        public async Task<int> Insert(ProductCategory _Cat)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var P = new DynamicParameters();
                // Declares @CategoryID as an Int32 output so the procedure can hand back the new
                // category's id; Insert returns that id, not a row count.
                P.Add("@CategoryID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                P.AddDynamicParams(new { Action = 22, CategoryCode = _Cat.CategoryCode, Category = _Cat.Category, Status = _Cat.Status, Color = _Cat.Color, ForeColor = _Cat.ForeColor, Width = _Cat.Width, Height = _Cat.Height, FontSize = _Cat.FontSize, Image = _Cat.Image, AlphaOrder = _Cat.AlphaOrder, BtnPerPages = _Cat.BtnPerPages, IsBarcode = _Cat.IsBarcode });
                await db.ExecuteAsync("sp_Category", P, commandType: CommandType.StoredProcedure);
                // The output value is copied back into P only when the command finishes, so Get
                // has to come after the awaited ExecuteAsync.
                return P.Get<int>("@CategoryID");
            }
        }
        public async Task<int> Update(ProductCategory _Cat)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Sends the full category record keyed by CategoryID with Action 23 and returns
                // the row count the server reports, or -1 if the procedure turns counts off.
                return await db.ExecuteAsync("sp_Category", new { Action = 23, CategoryID = _Cat.CategoryID, CategoryCode = _Cat.CategoryCode, Category = _Cat.Category, Status = _Cat.Status, Color = _Cat.Color, ForeColor = _Cat.ForeColor, Width = _Cat.Width, Height = _Cat.Height, FontSize = _Cat.FontSize, Image = _Cat.Image, AlphaOrder = _Cat.AlphaOrder, BtnPerPages = _Cat.BtnPerPages, IsBarcode = _Cat.IsBarcode }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<int> Delete(int _id)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Action 4 with the category id; returns the reported row count.
                return await db.ExecuteAsync("sp_Category", new { Action = 4, CategoryID = _id }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<int> UpdateAllSettings(ProductCategory _Cat)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // GetAllCategories opens a second connection of its own, so two connections are
                // open while it runs.
                var tmpCat = await GetAllCategories();
                // One call per category copies only the shared display settings (Color, ForeColor,
                // Width, Height, FontSize, AlphaOrder) from _Cat; CategoryCode, Category, Image
                // and the other fields are not sent. With 12 categories this makes 12 round trips,
                // and an error part way through leaves the earlier categories already changed.
                foreach (var itm in tmpCat)
                    await db.ExecuteAsync("sp_Category", new { Action = 13, CategoryID = itm.CategoryID, Color = _Cat.Color, ForeColor = _Cat.ForeColor, Width = _Cat.Width, Height = _Cat.Height, FontSize = _Cat.FontSize, AlphaOrder = _Cat.AlphaOrder }, commandType: CommandType.StoredProcedure);
                // Returns 0 whatever the calls did, including when there are no categories.
                return 0;
            }
        }
          public async Task<int> UpdatePos(List<ProductCategoryPosition> _CatPos)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Only entries whose IsValid is true are sent: with three positions of which two
                // are valid, two Action 6 calls are made. The method returns 0 in every case,
                // including an empty list.
                foreach (var itm in _CatPos)
                    if (itm.IsValid)
                        await db.ExecuteAsync("sp_Category", new { Action = 6, CategoryID = itm.CategoryID, BtnPosition = itm.BtnPosition }, commandType: CommandType.StoredProcedure);
                return 0;
            }
        }

        /// <summary>
        /// _Alpha is passed as the Alpha parameter alongside Action 24, and the procedure decides
        /// how it affects the rows returned.
        /// </summary>
        public async Task<List<ProductCategory>> GetAllCategoriesStatus(bool _Alpha)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ProductCategory>("sp_Category", new { Action = 24, Alpha = _Alpha, CategoryID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        #region Web
        /// <summary>
        /// UpdateWebUpd, UpdateWebDel and UpdateWeb differ only in Action (17, 19 and 15), and each
        /// returns the reported row count for the one category it is given.
        /// </summary>
        public async Task<int> UpdateWebUpd(int categoryID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Category", new { Action = 17, CategoryID = categoryID }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<int> UpdateWebDel(int categoryID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Category", new { Action = 19, CategoryID = categoryID }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<int> UpdateWeb(int categoryID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Category", new { Action = 15, CategoryID = categoryID }, commandType: CommandType.StoredProcedure);
            }
        }
        /// <summary>
        /// GetAllForWeb, GetAllForWebUpd and GetAllForWebDel send Actions 14, 16 and 18 with
        /// CategoryID 0 and return every row as a list, which is empty when none match.
        /// </summary>
        public async Task<List<ProductCategory>> GetAllForWeb()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ProductCategory>("sp_Category", new { Action = 14, CategoryID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        public async Task<List<ProductCategory>> GetAllForWebUpd()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ProductCategory>("sp_Category", new { Action = 16, CategoryID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        public async Task<List<ProductCategory>> GetAllForWebDel()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ProductCategory>("sp_Category", new { Action = 18, CategoryID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        #endregion

    }

   

}
