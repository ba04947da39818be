using Common.SecondScreenSettings;

namespace IRepository.SecondScreenRepisotoryClasses
{
    /// <summary>
    /// Insert and Update only; no delete is declared for second screen settings.
    /// </summary>
    public interface IRepisotorySecondScreen
    {
        Task<int> Insert(SecondScreen _sec);
        Task<int> Update(SecondScreen _sec);
    }

    public interface IRepisotorySecondScreenList
    {
        event EventHandler SaveSecondScreen;
    }
}
