// Stand-in for UrhoSharp (Urho): the scene graph. Nodes keep their names, transforms, components
// and children as plain objects, so the app's code runs and a host can print the scene; no
// renderer exists and nothing draws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Urho.Actions;

namespace Urho
{
    /// <summary>A part attached to a node.</summary>
    public class Component
    {
        public Node Node { get; private set; }

        public Scene Scene => Node?.Scene;

        public bool Enabled { get; set; } = true;

        /// <summary>Detaches the component from its node.</summary>
        public void Remove()
        {
            Node?.RemoveComponent(this);
        }

        internal void Attach(Node node)
        {
            Node = node;
            OnAttachedToNode(node);
        }

        internal void Detach()
        {
            Node = null;
        }

        /// <summary>Called once the component belongs to <paramref name="node"/>.</summary>
        public virtual void OnAttachedToNode(Node node)
        {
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

        public Vector3 Scale { get; set; } = Vector3.One;

        public void SetScale(float scale) => Scale = new Vector3(scale, scale, scale);

        public Vector3 WorldScale => Parent == null ? Scale : Parent.WorldScale * Scale;

        public Quaternion WorldRotation
        {
            get => Parent == null ? Rotation : (Parent.WorldRotation * Rotation).Normalized;
            set => Rotation = Parent == null ? value : (Parent.WorldRotation.Inverse * value).Normalized;
        }

        public Vector3 WorldPosition
        {
            get => Parent == null ? Position : Parent.LocalToWorld(Position);
            set => Position = Parent == null ? value : Parent.WorldToLocal(value);
        }

        /// <summary>Transforms a point from this node's space to world space.</summary>
        public Vector3 LocalToWorld(Vector3 point) => WorldRotation * (WorldScale * point) + WorldPosition;

        /// <summary>Transforms a world-space point to this node's space.</summary>
        public Vector3 WorldToLocal(Vector3 point) => (WorldRotation.Inverse * (point - WorldPosition)) / WorldScale;

        /// <summary>Moves the node along its own axes.</summary>
        public void Translate(Vector3 delta) => Position += Rotation * delta;

        /// <summary>Rotates the node about its own axes.</summary>
        public void Rotate(Quaternion delta) => Rotation = (Rotation * delta).Normalized;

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

        public void RemoveChild(Node node)
        {
            if (node != null && children.Remove(node))
            {
                node.Parent = null;
            }
        }

        public void RemoveAllChildren()
        {
            foreach (var child in children)
            {
                child.Parent = null;
            }
            children.Clear();
        }

        /// <summary>Detaches the node from its parent.</summary>
        public void Remove() => Parent?.RemoveChild(this);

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

        /// <summary>
        /// Runs the actions one after another. No frames are drawn here, so each action takes its
        /// end state at once and the task is complete on return.
        /// </summary>
        public Task RunActionsAsync(params FiniteTimeAction[] actions)
        {
            foreach (var action in actions)
            {
                action.Finish(this);
            }
            return Task.CompletedTask;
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
        public Vector3 Position;
        public float Distance;
        public Drawable Drawable;
        public Node Node;
    }

    /// <summary>The spatial index of a scene: answers ray queries against the world bounding boxes of its drawables.</summary>
    public class Octree : Component
    {
        /// <summary>All enabled drawables of the scene that the ray hits within <paramref name="maxDistance"/>, nearest first.</summary>
        public List<RayQueryResult> Raycast(Ray ray, float maxDistance = float.PositiveInfinity)
        {
            Node root = (Node)Scene ?? Node;
            var results = new List<RayQueryResult>();
            if (root == null)
            {
                return results;
            }
            foreach (var node in root.SelfAndDescendants().Where(n => n.IsEnabledInHierarchy))
            {
                foreach (var drawable in node.Components.OfType<Drawable>().Where(d => d.Enabled))
                {
                    var distance = ray.HitDistance(drawable.WorldBoundingBox);
                    if (distance <= maxDistance)
                    {
                        results.Add(new RayQueryResult { Position = ray.Project(distance), Distance = distance, Drawable = drawable, Node = node });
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

    /// <summary>Draws a model with a material.</summary>
    public class StaticModel : Drawable
    {
        public Model Model { get; set; }

        public Material Material { get; set; }

        public void SetMaterial(Material material) => Material = material;

        public override BoundingBox BoundingBox => Model?.BoundingBox ?? default;
    }

    /// <summary>Kinds of primitives of a <see cref="CustomGeometry"/>.</summary>
    public enum PrimitiveType
    {
        TriangleList,
        LineList,
        PointList,
        TriangleStrip,
        LineStrip,
        TriangleFan
    }

    /// <summary>Geometry defined vertex by vertex in code, e.g. a polygon.</summary>
    public class CustomGeometry : Drawable
    {
        private readonly List<List<Vector3>> geometries = new List<List<Vector3>>();
        private readonly List<PrimitiveType> primitiveTypes = new List<PrimitiveType>();
        private List<Vector3> current;

        public Material Material { get; set; }

        public void SetMaterial(Material material) => Material = material;

        /// <summary>Vertices of each geometry, in the node's space.</summary>
        public IReadOnlyList<IReadOnlyList<Vector3>> Vertices => geometries;

        public PrimitiveType GetPrimitiveType(int index) => primitiveTypes[index];

        /// <summary>Starts (or restarts) the geometry at <paramref name="index"/>.</summary>
        public void BeginGeometry(uint index, PrimitiveType type)
        {
            while (geometries.Count <= index)
            {
                geometries.Add(new List<Vector3>());
                primitiveTypes.Add(PrimitiveType.TriangleList);
            }
            current = geometries[(int)index];
            current.Clear();
            primitiveTypes[(int)index] = type;
        }

        public void DefineVertex(Vector3 position) => current?.Add(position);

        /// <summary>Normals only matter to lighting, which is not done here.</summary>
        public void DefineNormal(Vector3 normal)
        {
        }

        /// <summary>Vertex colours only matter to drawing, which is not done here.</summary>
        public void DefineColor(Color color)
        {
        }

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

    /// <summary>Kinds of light.</summary>
    public enum LightType
    {
        Directional,
        Spot,
        Point
    }

    /// <summary>A light source; its direction is its node's forward axis.</summary>
    public class Light : Component
    {
        public LightType LightType { get; set; } = LightType.Point;

        public Color Color { get; set; } = Color.White;

        public float Brightness { get; set; } = 1f;

        public float Range { get; set; } = 10f;
    }

    /// <summary>
    /// A camera: its node's forward axis is the view direction. Screen coordinates given to it are
    /// normalised (0..1, y down).
    /// </summary>
    public class Camera : Component
    {
        private float aspectRatio = 1f;

        /// <summary>Vertical field of view in degrees.</summary>
        public float Fov { get; set; } = 45f;

        public float NearClip { get; set; } = 0.1f;

        public float FarClip { get; set; } = 1000f;

        public bool Orthographic { get; set; }

        /// <summary>Height of the view in world units when orthographic.</summary>
        public float OrthoSize { get; set; } = 20f;

        public float Zoom { get; set; } = 1f;

        /// <summary>True while the aspect ratio follows the graphics size of the current application.</summary>
        public bool AutoAspectRatio { get; set; } = true;

        public float AspectRatio
        {
            get
            {
                var graphics = Application.Current?.Graphics;
                return AutoAspectRatio && graphics != null && graphics.Width > 0 && graphics.Height > 0
                    ? (float)graphics.Width / graphics.Height
                    : aspectRatio;
            }
            set
            {
                aspectRatio = value;
                AutoAspectRatio = false;
            }
        }

        private Vector2 HalfViewSize(float depth)
        {
            var halfHeight = Orthographic
                ? OrthoSize / 2 / Zoom
                : (float)Math.Tan(MathHelper.DegreesToRadians(Fov) / 2) / Zoom * depth;
            return new Vector2(halfHeight * AspectRatio, halfHeight);
        }

        /// <summary>The ray from the camera through the normalised screen point.</summary>
        public Ray GetScreenRay(float x, float y)
        {
            var half = HalfViewSize(1);
            var offset = new Vector3((2 * x - 1) * half.X, (1 - 2 * y) * half.Y, 0);
            var rotation = Node.WorldRotation;
            return Orthographic
                ? new Ray(Node.WorldPosition + rotation * offset, rotation * Vector3.Forward)
                : new Ray(Node.WorldPosition, rotation * (offset + Vector3.Forward));
        }

        /// <summary>The normalised screen point of a world position; points behind a perspective camera give NaN.</summary>
        public Vector2 WorldToScreenPoint(Vector3 worldPosition)
        {
            var local = Node.WorldRotation.Inverse * (worldPosition - Node.WorldPosition);
            if (!Orthographic && local.Z <= 0)
            {
                return new Vector2(float.NaN, float.NaN);
            }
            var half = HalfViewSize(Orthographic ? 1 : local.Z);
            return new Vector2((local.X / half.X + 1) / 2, (1 - local.Y / half.Y) / 2);
        }
    }
}
