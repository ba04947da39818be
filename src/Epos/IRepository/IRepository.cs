namespace IRepository
{
    public interface IRepisotoryPoliceVerification
    {
    }

    /// <summary>
    /// The kind of statement SqlOperation.ExecuteOperation runs.
    /// </summary>
    public enum OperationType
    {
        Insert,
        Update,
        Delete,
        Select_Single,
        Select,
        Store_Procedure
    }
}
