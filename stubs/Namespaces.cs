/*
 * Stand-in: namespaces of the maker's libraries that src/ names in using directives but takes no
 * type from. Each holds one empty marker class so that the directives resolve.
 */
namespace MVShared.MView.Helper.LanguageAdaptation { public static class NamespaceMarker { } }
namespace MVShared.MView.MDialogManager { public static class NamespaceMarker { } }
namespace MVShared.MView.BaseClasses.DsBaseParam { public static class NamespaceMarker { } }
namespace MVShared.MView.Model { public static class NamespaceMarker { } }
namespace MVShared.View { public static class NamespaceMarker { } }
namespace MVShared.View.Template { public static class NamespaceMarker { } }
namespace Fendavel.MSystemHlp.LogSys { public static class NamespaceMarker { } }
namespace DlgManagerNS { public static class NamespaceMarker { } }
