using System.Data;
using System.Data.SqlClient;
using Common.CustomerClasses;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.CustomerRepisotoryClasses;

namespace DataModel.Customer_Data_Classes
{
    /// <summary>
    /// Customers through sp_Customer: id1 1 insert, 2 update, 4 delete, 5 one customer by ID (the
    /// account and points flags 7, 8, 11, 16, 17 and 25 are OrderData's).
    /// </summary>
    public class CustomerData : IRepisotoryCustomer
    {
        public async Task<List<Customer>> GetAllCustomerbyID(int CustomerID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<Customer>("sp_Customer", new { id1 = 5, CustomerID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        public async Task<int> Insert(Customer _Customer)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                DynamicParameters P = new DynamicParameters();
                P.Add("@CustomerID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                P.AddDynamicParams(new
                {
                    id1 = 1,
                    _Customer.Name,
                    _Customer.Address,
                    _Customer.PostCode,
                    _Customer.Phone,
                    _Customer.Email,
                    _Customer.ActivePoints,
                });
                await db.ExecuteAsync("sp_Customer", P, commandType: CommandType.StoredProcedure);
                return P.Get<int>("@CustomerID");
            }
        }

        public async Task<int> Update(Customer _Customer)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Customer", new
                {
                    id1 = 2,
                    _Customer.CustomerID,
                    _Customer.Name,
                    _Customer.Address,
                    _Customer.PostCode,
                    _Customer.Phone,
                    _Customer.Email,
                    _Customer.ActivePoints,
                }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Delete(int CustomerID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Customer", new { id1 = 4, CustomerID }, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
