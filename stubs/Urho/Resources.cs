// Stand-in for UrhoSharp (Urho, Urho.Resources, Urho.Gui): resources and the resource cache.
// Nothing is drawn, so no file is read: a resource is its name and the values the app sets on it
// (a blank placeholder for the missing art).
using System.Collections.Generic;

namespace Urho
{
    /// <summary>A named engine resource.</summary>
    public class Resource
    {
        public string Name { get; set; } = string.Empty;

        public override string ToString() => $"{GetType().Name} '{Name}'";
    }

    /// <summary>The look of a surface, reduced to its diffuse colour.</summary>
    public class Material : Resource
    {
        public Color DiffuseColor { get; set; }

        public static Material FromColor(Color color) => new Material { DiffuseColor = color };
    }
}

namespace Urho.Resources
{
    /// <summary>Hands out resources by name, one instance per name.</summary>
    public class ResourceCache
    {
        private readonly Dictionary<string, Resource> resources = new Dictionary<string, Resource>();

        public Urho.Gui.Font GetFont(string name) => Get<Urho.Gui.Font>(name);

        private T Get<T>(string name) where T : Resource, new()
        {
            var key = typeof(T).Name + ":" + name;
            if (!resources.TryGetValue(key, out var resource))
            {
                resource = new T { Name = name };
                resources[key] = resource;
            }
            return (T)resource;
        }
    }
}

namespace Urho.Gui
{
    /// <summary>A font resource.</summary>
    public class Font : Resource
    {
    }

    /// <summary>Text placed in the scene, e.g. a label on the floor.</summary>
    public class Text3D : Drawable
    {
        public string Text { get; set; } = string.Empty;

        /// <summary>Fonts only matter to drawing, which is not done here.</summary>
        public void SetFont(Font font, float size)
        {
        }
    }
}
