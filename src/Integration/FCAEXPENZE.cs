// The expense-app integration namespace, imported by FWSaveDisplayMasterFunction; the files in the build use
// none of its types, so it holds only this anchor.
namespace Integration.FCAEXPENZE
{
    internal static class NamespaceAnchor
    {
    }
}
