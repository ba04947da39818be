using Common.DepartmentClasses;

namespace IRepository.DepartmentRepisotoryClasses
{
    /// <summary>
    /// Unlike the customer and email contracts, Delete here takes the whole DepartmentClass, not an
    /// id.
    /// </summary>
    public interface IRepisotoryDepartment
    {
        Task<int> Insert(DepartmentClass _Dep);
        Task<int> Update(DepartmentClass _Dep);
        Task<int> Delete(DepartmentClass _Dep);
    }

    public interface IRepisotoryDepartmentList
    {
        event EventHandler AddDepartmentEvent;
        event EventHandler EditDepartmentEvent;
        event EventHandler DeleteDepartmentEvent;
    }

    public interface IRepisotoryDepartmentForm
    {
        event EventHandler SaveDepartmentEvent;
    }
}
