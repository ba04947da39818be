namespace Common.UserClasses
{
    public class User
    {
        public int UserID { get; set; }
        public int GroupID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public double Wage { get; set; }
    }

    public class UserGroup
    {
        public int GroupID { get; set; }
        public string GroupName { get; set; }
    }

    public class UserAcess
    {
        public string OperationValue { get; set; }
        public bool Acess { get; set; }
    }
}
