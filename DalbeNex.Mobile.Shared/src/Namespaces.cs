// Declarations of namespaces that other parts import with a using directive.
namespace DalbeNex.Mobile.Shared.LayoutProperties.ComponentProperties
{
    /// <summary>
    /// Declares the namespace of the layout properties of components.
    /// </summary>
    public static class NamespaceDoc
    {
    }
}
