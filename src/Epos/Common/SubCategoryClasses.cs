namespace Common.SubCategoryClasses
{
    public class SubCategoryClass
    {
    }
}
