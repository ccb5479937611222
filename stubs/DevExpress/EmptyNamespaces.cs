// Stands in for DevExpress WinForms: namespaces the program only imports. C# needs a type for a namespace to exist, so each holds an internal placeholder.
namespace DevExpress.XtraReports.UI { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraPrinting { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraPrinting.Preview { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraTreeList { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraTreeList.Columns { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraTreeList.Nodes { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraTreeList.Nodes.Operations { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraNavBar { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraPdfViewer { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraEditors.Popup { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Navigation { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static partial class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { internal static partial class NamespacePlaceholder { } }
