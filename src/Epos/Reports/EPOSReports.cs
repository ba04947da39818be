using Common.Jobs_Classes;
using Common.User_Classes;

namespace EPOSReports
{
    /// <summary>
    /// Report copies of the repair-job rows (sp_Jobs 5 and 15).
    /// </summary>
    public class JobClassRep : JobClass
    {
    }

    public class JobTokenClass : JobClass
    {
    }
}

namespace EPOSReports.End_Of_The_Day_Classes
{
    public class UserSalaryRep : UserSalary
    {
    }
}
