/*
 * Plain holder of four strings with no DbSet in the context; Entry_Date is text, so its format is
 * whatever the filling code writes.
 */
namespace DATAMODEL.CUSTOM_MODEL
{
    public class RouteHeaderCM
    {
        public string RouteName { get; set; }
        public string DriverName { get; set; }
        public string VehicleNo { get; set; }
        public string Entry_Date { get; set; }
    }
}
