// The product's authentication namespace, imported by LANRERIAWebSaveDisplayCommonFunction; the files in the
// build use none of its types, so it holds only this anchor.
namespace LANRERIAIntAuthentication
{
    internal static class NamespaceAnchor
    {
    }
}
