// Stand-in for UrhoSharp (Urho): the scene graph. Nodes keep their names, transforms, components
// and children as plain objects, so the app's code runs and a host can print the scene; no
// renderer exists and nothing draws.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Urho
{
    /// <summary>A part attached to a node.</summary>
    public class Component
    {
        public Node Node { get; private set; }

        public Scene Scene => Node?.Scene;

        internal void Attach(Node node)
        {
            Node = node;
        }

        internal void Detach()
        {
            Node = null;
        }
    }

    /// <summary>A scene node: a transform relative to its parent, components and children.</summary>
    public class Node
    {
        private readonly List<Node> children = new List<Node>();
        private readonly List<Component> components = new List<Component>();

        public Node()
        {
        }

        public Node(string name)
        {
            Name = name;
        }

        public string Name { get; set; } = string.Empty;

        public bool Enabled { get; set; } = true;

        public Node Parent { get; private set; }

        public IReadOnlyList<Node> Children => children;

        public IReadOnlyList<Component> Components => components;

        /// <summary>The scene at the root of this node's tree, or null when it is not in a scene.</summary>
        public Scene Scene
        {
            get
            {
                var node = this;
                while (node.Parent != null)
                {
                    node = node.Parent;
                }
                return node as Scene;
            }
        }

        public Vector3 Position { get; set; } = Vector3.Zero;

        public Quaternion Rotation { get; set; } = Quaternion.Identity;

        public Quaternion WorldRotation
        {
            get => Parent == null ? Rotation : (Parent.WorldRotation * Rotation).Normalized;
            set => Rotation = Parent == null ? value : (Parent.WorldRotation.Inverse * value).Normalized;
        }

        public Vector3 WorldPosition => Parent == null ? Position : Parent.LocalToWorld(Position);

        /// <summary>Transforms a point from this node's space to world space.</summary>
        public Vector3 LocalToWorld(Vector3 point) => WorldRotation * point + WorldPosition;

        /// <summary>Turns the node so its forward axis points at the world-space target.</summary>
        public void LookAt(Vector3 target) => LookAt(target, Vector3.Up);

        public void LookAt(Vector3 target, Vector3 up)
        {
            var direction = target - WorldPosition;
            if (direction.LengthSquared > 0)
            {
                WorldRotation = Quaternion.FromLookRotation(direction, up);
            }
        }

        public Node CreateChild(string name = "")
        {
            var child = new Node(name);
            AddChild(child);
            return child;
        }

        /// <summary>Makes the node a child of this one, taking it from its former parent.</summary>
        public void AddChild(Node node)
        {
            if (node == null || node == this)
            {
                return;
            }
            node.Parent?.children.Remove(node);
            node.Parent = this;
            children.Add(node);
        }

        /// <summary>The first child of that name; with <paramref name="recursive"/>, searched depth-first below this node.</summary>
        public Node GetChild(string name, bool recursive = false)
        {
            foreach (var child in children)
            {
                if (child.Name == name)
                {
                    return child;
                }
                if (recursive)
                {
                    var found = child.GetChild(name, true);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public T CreateComponent<T>() where T : Component, new()
        {
            var component = new T();
            AddComponent(component);
            return component;
        }

        public void AddComponent(Component component)
        {
            component.Node?.RemoveComponent(component);
            components.Add(component);
            component.Attach(this);
        }

        public void RemoveComponent(Component component)
        {
            if (components.Remove(component))
            {
                component.Detach();
            }
        }

        /// <summary>The first component of type T on this node; with <paramref name="recursive"/>, also below it.</summary>
        public T GetComponent<T>(bool recursive = false) where T : Component
        {
            var own = components.OfType<T>().FirstOrDefault();
            if (own != null || !recursive)
            {
                return own;
            }
            return children.Select(c => c.GetComponent<T>(true)).FirstOrDefault(c => c != null);
        }

        /// <summary>True when this node and all its ancestors are enabled.</summary>
        internal bool IsEnabledInHierarchy => Enabled && (Parent == null || Parent.IsEnabledInHierarchy);

        internal IEnumerable<Node> SelfAndDescendants()
        {
            yield return this;
            foreach (var child in children)
            {
                foreach (var node in child.SelfAndDescendants())
                {
                    yield return node;
                }
            }
        }

        public override string ToString() => $"{GetType().Name} '{Name}' at {Position}";
    }

    /// <summary>The root node of a scene.</summary>
    public class Scene : Node
    {
    }

    /// <summary>A hit of <see cref="Octree.Raycast"/>.</summary>
    public struct RayQueryResult
    {
        public float Distance;
        public Node Node;
    }

    /// <summary>The spatial index of a scene: answers ray queries against the world bounding boxes of its drawables.</summary>
    public class Octree : Component
    {
        /// <summary>All enabled drawables of the scene that the ray hits within <paramref name="maxDistance"/>, nearest first.</summary>
        public List<RayQueryResult> Raycast(Ray ray, float maxDistance = float.PositiveInfinity)
        {
            Node root = Scene ?? Node;
            var results = new List<RayQueryResult>();
            if (root == null)
            {
                return results;
            }
            foreach (var node in root.SelfAndDescendants().Where(n => n.IsEnabledInHierarchy))
            {
                foreach (var drawable in node.Components.OfType<Drawable>())
                {
                    var distance = ray.HitDistance(drawable.WorldBoundingBox);
                    if (distance <= maxDistance)
                    {
                        results.Add(new RayQueryResult { Distance = distance, Node = node });
                    }
                }
            }
            return results.OrderBy(r => r.Distance).ToList();
        }

        /// <summary>The nearest hit, or null.</summary>
        public RayQueryResult? RaycastSingle(Ray ray, float maxDistance = float.PositiveInfinity)
        {
            var results = Raycast(ray, maxDistance);
            return results.Count > 0 ? results[0] : (RayQueryResult?)null;
        }
    }

    /// <summary>A component with a visible extent.</summary>
    public class Drawable : Component
    {
        /// <summary>Extent in the node's space; undefined when the drawable has no geometry.</summary>
        public virtual BoundingBox BoundingBox => default;

        /// <summary>Axis-aligned extent in world space.</summary>
        public BoundingBox WorldBoundingBox
        {
            get
            {
                var local = BoundingBox;
                var world = default(BoundingBox);
                if (!local.Defined || Node == null)
                {
                    return world;
                }
                for (var i = 0; i < 8; i++)
                {
                    var corner = new Vector3((i & 1) == 0 ? local.Min.X : local.Max.X, (i & 2) == 0 ? local.Min.Y : local.Max.Y, (i & 4) == 0 ? local.Min.Z : local.Max.Z);
                    world.Merge(Node.LocalToWorld(corner));
                }
                return world;
            }
        }
    }

    /// <summary>Kinds of primitives of a <see cref="CustomGeometry"/>.</summary>
    public enum PrimitiveType
    {
        TriangleFan
    }

    /// <summary>Geometry defined vertex by vertex in code, e.g. a polygon.</summary>
    public class CustomGeometry : Drawable
    {
        private readonly List<List<Vector3>> geometries = new List<List<Vector3>>();
        private List<Vector3> current;

        public Material Material { get; set; }

        public void SetMaterial(Material material) => Material = material;

        /// <summary>Starts (or restarts) the geometry at <paramref name="index"/>.</summary>
        public void BeginGeometry(uint index, PrimitiveType type)
        {
            while (geometries.Count <= index)
            {
                geometries.Add(new List<Vector3>());
            }
            current = geometries[(int)index];
            current.Clear();
        }

        public void DefineVertex(Vector3 position) => current?.Add(position);

        public void Commit() => current = null;

        public override BoundingBox BoundingBox
        {
            get
            {
                var box = default(BoundingBox);
                foreach (var vertex in geometries.SelectMany(g => g))
                {
                    box.Merge(vertex);
                }
                return box;
            }
        }
    }

    /// <summary>
    /// A camera: its node's forward axis is the view direction. Screen coordinates given to it are
    /// normalised (0..1, y down).
    /// </summary>
    public class Camera : Component
    {
        /// <summary>Vertical field of view in degrees.</summary>
        public float Fov { get; } = 45f;

        /// <summary>Follows the graphics size of the current application.</summary>
        public float AspectRatio
        {
            get
            {
                var graphics = Application.Current?.Graphics;
                return graphics != null && graphics.Width > 0 && graphics.Height > 0
                    ? (float)graphics.Width / graphics.Height
                    : 1f;
            }
        }

        private Vector2 HalfViewSize(float depth)
        {
            var halfHeight = (float)Math.Tan(MathHelper.DegreesToRadians(Fov) / 2) * depth;
            return new Vector2(halfHeight * AspectRatio, halfHeight);
        }

        /// <summary>The ray from the camera through the normalised screen point.</summary>
        public Ray GetScreenRay(float x, float y)
        {
            var half = HalfViewSize(1);
            var offset = new Vector3((2 * x - 1) * half.X, (1 - 2 * y) * half.Y, 0);
            return new Ray(Node.WorldPosition, Node.WorldRotation * (offset + Vector3.Forward));
        }

        /// <summary>The normalised screen point of a world position; points behind the camera give NaN.</summary>
        public Vector2 WorldToScreenPoint(Vector3 worldPosition)
        {
            var local = Node.WorldRotation.Inverse * (worldPosition - Node.WorldPosition);
            if (local.Z <= 0)
            {
                return new Vector2(float.NaN, float.NaN);
            }
            var half = HalfViewSize(local.Z);
            return new Vector2((local.X / half.X + 1) / 2, (1 - local.Y / half.Y) / 2);
        }
    }
}
