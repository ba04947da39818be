using System.Data;
using System.Data.SqlClient;
using Common.OfferClasses;
using Dapper;
using Data.DB_Connection_Helper_Classes;

namespace DataModel.Offer_Data_Classes
{
    /// <summary>
    /// Offers a product can be linked to: sp_Offers Action 1 lists them.
    /// </summary>
    public class OfferData
    {
        public async Task<IEnumerable<OfferClass>> GetAllOffers()
        {
            // A new connection per call; the using block disposes it once the query returns.
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                // ToList hands back a List built before the using block disposes the connection.
                return (await db.QueryAsync<OfferClass>("sp_Offers", new { Action = 1 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
    }
}
