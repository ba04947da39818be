namespace IRepository.Payment_Type_Repisotory_Classes
{
    /// <summary>
    /// Declares no members, so implementing it adds no contract to a class.
    /// </summary>
    public interface IRepisotoryPaymentType
    {
    }
}
