namespace IRepository.FloatRepisotoryClasses
{
    /// <summary>
    /// Declares no members, so implementing it adds no contract to a class.
    /// </summary>
    public interface IRepisotoryFloat
    {
    }
}
