using System.Data;
using System.Data.SqlClient;
using Common.Products_Classes;
using Dapper;
using Data.DB_Connection_Helper_Classes;

namespace DataModel.VatType_Data_Classes
{
    /// <summary>
    /// VAT types through spGetVatType: selectoption 1 finds or creates a type by description and
    /// rate (as the product import does), 3 lists them all.
    /// </summary>
    public class VatTypeData
    {
        public async Task<IEnumerable<VatTypeClass>> GetAllVatTypes()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return (await db.QueryAsync<VatTypeClass>("spGetVatType", new { selectoption = 3 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        /// <summary>
        /// Returns the id of the stored type; a description that exists already is not added twice.
        /// </summary>
        public async Task<int> Insert(VatTypeClass _VatType)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                DynamicParameters P = new DynamicParameters();
                P.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                P.AddDynamicParams(new { selectoption = 1, Description = _VatType.Description, Vat = _VatType.VatPer });
                await db.ExecuteAsync("spGetVatType", P, commandType: CommandType.StoredProcedure);
                return P.Get<int>("@ID");
            }
        }
    }
}
