// Stand-in for UrhoSharp (Urho.Shapes): ready-made shapes with a colour.
namespace Urho.Shapes
{
    /// <summary>A static model of a unit shape whose material follows <see cref="Color"/>.</summary>
    public class Shape : StaticModel
    {
        private Color color = Color.White;

        public Shape()
        {
            Material = Material.FromColor(color);
        }

        public Color Color
        {
            get => color;
            set
            {
                color = value;
                Material = Material.FromColor(value);
            }
        }
    }

    /// <summary>A unit cube centred on its node.</summary>
    public class Box : Shape
    {
        public Box()
        {
            Model = new Model { Name = "Box", BoundingBox = new BoundingBox(new Vector3(-0.5f, -0.5f, -0.5f), new Vector3(0.5f, 0.5f, 0.5f)) };
        }
    }
}
