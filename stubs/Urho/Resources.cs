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

    /// <summary>A mesh; its extent is undefined unless the app sets one.</summary>
    public class Model : Resource
    {
        public BoundingBox BoundingBox { get; set; }
    }

    /// <summary>The look of a surface, reduced to its diffuse colour.</summary>
    public class Material : Resource
    {
        public Color DiffuseColor { get; set; } = Color.White;

        public static Material FromColor(Color color) => new Material { DiffuseColor = color };

        public Material Clone() => new Material { Name = Name, DiffuseColor = DiffuseColor };
    }
}

namespace Urho.Resources
{
    /// <summary>Hands out resources by name, one instance per name.</summary>
    public class ResourceCache
    {
        private readonly Dictionary<string, Resource> resources = new Dictionary<string, Resource>();

        public ResourceCache(string assetsFolder)
        {
            AssetsFolder = assetsFolder;
        }

        public string AssetsFolder { get; }

        public Model GetModel(string name) => Get<Model>(name);

        public Material GetMaterial(string name) => Get<Material>(name);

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

        public Font Font { get; private set; }

        public float FontSize { get; private set; }

        public Color Color { get; private set; } = Color.White;

        public void SetFont(Font font, float size)
        {
            Font = font;
            FontSize = size;
        }

        public void SetColor(Color color) => Color = color;
    }
}
