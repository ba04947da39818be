// Namespaces of the kernel that the data model imports without taking a type from them.
namespace Kernel.Script { internal static class NamespaceInfo { } }
namespace Kernel.Messages { internal static class NamespaceInfo { } }
namespace Kernel.Global { internal static class NamespaceInfo { } }
namespace Kernel.MathCalc { internal static class NamespaceInfo { } }
namespace Kernel.Report { internal static class NamespaceInfo { } }
namespace Kernel.Lithology { internal static class NamespaceInfo { } }
namespace Kernel.Types { internal static class NamespaceInfo { } }
namespace Kernel.Extensions { internal static class NamespaceInfo { } }
namespace Kernel.DataAccess { internal static class NamespaceInfo { } }
namespace Kernel.Calculation { internal static class NamespaceInfo { } }
namespace Kernel.AdditionalForms { internal static class NamespaceInfo { } }
namespace Kernel.Data.NativeDataClasses { internal static class NamespaceInfo { } }
namespace Kernel.Data.ColumnTypes { internal static class NamespaceInfo { } }
namespace Kernel.Data.DataModelRealisations { internal static class NamespaceInfo { } }
