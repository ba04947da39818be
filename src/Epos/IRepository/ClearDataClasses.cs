namespace IRepository.ClearDataClasses
{
    /// <summary>
    /// Declares no members, so implementing it adds no contract to a class.
    /// </summary>
    public interface IRepisotoryClearData
    {
    }
}
