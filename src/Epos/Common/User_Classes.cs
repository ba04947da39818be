namespace Common.User_Classes
{
    public class UserAttendence
    {
        public int UserAttID { get; set; }
        public int UserID { get; set; }
        public DateTime UserIn { get; set; }
        public DateTime UserOut { get; set; }
        public string Time { get; set; }
    }

    public class UserSalary
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public double Hours { get; set; }
        public double Wage { get; set; }
        public double Total { get; set; }
    }
}
