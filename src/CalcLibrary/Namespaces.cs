// Namespaces the data model imports but takes nothing from.
namespace CalcLibrary.Extensions
{
	internal static class Marker { }
}

namespace CalcLibrary.Tem
{
	internal static class Marker { }
}

namespace CalcLibrary.Offshore
{
	internal static class Marker { }
}
