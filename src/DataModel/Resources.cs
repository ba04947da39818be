// AWD.cs, ProductContent.cs and ProductSummary.cs import the namespace of the application's resources; none of its
// members is used, so the namespace is only declared.
namespace Resources
{
}
