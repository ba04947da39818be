/*
 * Wipes data from the application database in two ways. EmptyScript truncates a broad fixed list
 * of tables, including products, customers, suppliers and stock. ClearDataa deletes only
 * transactional tables such as orders, refunds, payments and Z-report history, then logs the time
 * of the clear. RemoveDuplicate hands off to the stored procedure sp_RemoveDuplicate. Each method
 * opens its own connection and sends its SQL as one batch with no explicit transaction, so
 * statements that succeed before an error stay applied.
 */
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.ClearDataClasses;
using System.Data;
using System.Data.SqlClient;

namespace DataModel.Clear_Data_Classes
{
    public class ClearData : IRepisotoryClearData
    {
        public async Task<int> EmptyScript()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                // TRUNCATE also resets identity seeds, and SQL Server refuses it on any table that
                // a foreign key references, raising an error for that statement.
                string deleteData = @"TRUNCATE TABLE tblProducts;
TRUNCATE TABLE tblAppointment;
TRUNCATE TABLE tblAppointmentDetails;
TRUNCATE TABLE tblCustomer;
TRUNCATE TABLE tblCustomerPaid;
TRUNCATE TABLE tblDeliveryDetails;
TRUNCATE TABLE tblDepartment;
TRUNCATE TABLE tblDriver;
TRUNCATE TABLE tblEmail;
TRUNCATE TABLE tblExpesneDetails;
TRUNCATE TABLE tblFloat;
TRUNCATE TABLE tblIns;
TRUNCATE TABLE tblInsBtns;
TRUNCATE TABLE tblJobs;
TRUNCATE TABLE tblLayaway;
TRUNCATE TABLE tblLayawayDetail;
TRUNCATE TABLE tblOffers;
TRUNCATE TABLE tblOrder;
TRUNCATE TABLE tblOrderDetails;
TRUNCATE TABLE tblOrderStock;
TRUNCATE TABLE tblPostCodeDetail;
TRUNCATE TABLE tblRefund;
TRUNCATE TABLE tblRefundDetails;
TRUNCATE TABLE tblRegNo;
TRUNCATE TABLE tblSplitPayment;
TRUNCATE TABLE tblStock;
TRUNCATE TABLE tblSubCategory;
TRUNCATE TABLE tblSupplier;
TRUNCATE TABLE tblTables;
TRUNCATE TABLE tblUserAttendence;
TRUNCATE TABLE tblVoucher;
TRUNCATE TABLE tblDiscountType;
TRUNCATE TABLE tblSecondScreen;
TRUNCATE TABLE tblOfferLink;
TRUNCATE TABLE tblNewOffers;
TRUNCATE TABLE tblZreportHistory;
TRUNCATE TABLE tblCardDetails;
TRUNCATE TABLE tblCancelOrders;";
                // The affected-row count counts only INSERT, UPDATE and DELETE statements, so a
                // batch made entirely of TRUNCATE commands does not report the rows it removed.
                return await db.ExecuteAsync(deleteData, null, null, null, CommandType.Text);
            }
        }

        public async Task<int> ClearDataa()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                // DELETE keeps identity seeds, unlike TRUNCATE, so new order numbers continue from
                // where they were.
                string deleteData = @"DELETE from tblOrder;
	DELETE from tblOrderLog;
	DELETE from tblOrderDetails;
	DELETE from tblLayaway;
	DELETE from tblLayawayDetail;
	DELETE from tblExpesneDetails;
	DELETE from tblSplitPayment;
	DELETE from tblRefund;
	DELETE from tblRefundDetails;
	DELETE from tblFirstPrint;
	DELETE from tblPointsHistory;
	DELETE from tblCustomerPaid;
	DELETE from tblDeliveryDetails;
	DELETE from tblDiscountType;
	DELETE from tblZreportHistory;
	DELETE from tblCardDetails;
	DELETE from tblCancelOrders;
	insert into tblClearDataLogs Values(@CurrDate);";
                // The returned count is every deleted row plus the one log row, unless NOCOUNT is
                // on.
                return await db.ExecuteAsync(deleteData, new { CurrDate = DateTime.Now }, null, null, CommandType.Text);
            }
        }

        public async Task<int> RemoveDuplicate()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                string query = "sp_RemoveDuplicate";

                return await db.ExecuteAsync(query, null, null, null, CommandType.StoredProcedure);
            }
        }
    }
}
