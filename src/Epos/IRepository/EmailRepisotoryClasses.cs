using Common.EmailClasses;

namespace IRepository.EmailRepisotoryClasses
{
    /// <summary>
    /// Delete takes only the id; Insert and Update take the whole EmailClass.
    /// </summary>
    public interface IRepisotoryEmail
    {
        Task<int> Insert(EmailClass _Email);
        Task<int> Update(EmailClass _Email);
        Task<int> Delete(int _id);
    }

    public interface IRepisotoryEmailList
    {
        event EventHandler DeleteEmailEvent;
    }

    public interface IRepisotoryAddEmail
    {
        event EventHandler InsertEmail;
        event EventHandler UpdateEmail;
    }
}
