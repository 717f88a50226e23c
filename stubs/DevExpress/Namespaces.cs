// Stands in for DevExpress: namespaces that the Brivitro files import with `using` but take no type from.
// Each holds one internal marker so that the import resolves; nothing in them is public.
namespace DevExpress.Accessibility { internal static class NamespaceMarker { } }
namespace DevExpress.Data.Filtering { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Frames { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.MVVM { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Text { internal static class NamespaceMarker { } }
namespace DevExpress.XtraDataLayout { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { internal static class NamespaceMarker { } }
