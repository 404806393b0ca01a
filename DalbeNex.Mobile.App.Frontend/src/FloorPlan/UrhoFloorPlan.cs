namespace DalbeNex.Mobile.App.Frontend.FloorPlan
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.Shared;
    using Urho;
    using Urho.Gui;

    /// <summary>
    /// How the camera looks at the floor plan
    /// </summary>
    public enum FloorPlanCameraViewAngle
    {
        /// <summary>
        /// Straight down onto the plan
        /// </summary>
        TopDown,

        /// <summary>
        /// At 45 degrees from the front
        /// </summary>
        Tilted,
    }

    /// <summary>
    /// The 3D floor plan, built from the halls, hall cases and booths in the caches: the compound
    /// with the outline of each hall, and each hall with its case and booths. A tap on a hall opens
    /// it; a tap on a booth opens its exhibitor, or the list of its exhibitors.
    /// </summary>
    public class UrhoFloorPlan : Application
    {
        #region Members

        private static readonly Color CaseColor = new Color(0.9f, 0.9f, 0.9f);
        private static readonly Color BoothColor = new Color(0.7f, 0.7f, 0.7f);

        /// <summary>
        /// The node of each hall, holding its case and booths, by hall id
        /// </summary>
        private readonly Dictionary<string, Node> halls = new Dictionary<string, Node>();

        /// <summary>
        /// The outlines of the halls in the compound, by hall id
        /// </summary>
        private readonly Dictionary<string, CustomGeometry> hallOutlines = new Dictionary<string, CustomGeometry>();

        /// <summary>
        /// The booths, by booth (model) id
        /// </summary>
        private readonly Dictionary<string, CustomGeometry> booths = new Dictionary<string, CustomGeometry>();

        private readonly HashSet<string> highlightedBoothIds = new HashSet<string>();
        private Scene scene;
        private Octree octree;
        private Node compound;
        private Node cameraNode;
        private Camera camera;
        private Viewport viewport;
        private FloorPlanCameraViewAngle viewAngle;
        private Vector3 target;
        private float distance;
        private string selectedBoothId;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the plan marks the watched booths and halls
        /// </summary>
        public static bool IsFavourite { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="UrhoFloorPlan"/> class
        /// </summary>
        /// <param name="options">The engine's options</param>
        public UrhoFloorPlan(ApplicationOptions options) : base(options)
        {
        }

        /// <summary>
        /// Shows the compound
        /// </summary>
        public void NavigateToCompoundView()
        {
            Show(compound, null);
        }

        /// <summary>
        /// Shows a hall
        /// </summary>
        /// <param name="hall">The hall</param>
        public void NavigateToHall(HallBM hall)
        {
            if (halls.TryGetValue(hall.Model.HallID, out var node))
            {
                Show(node, null);
            }
        }

        /// <summary>
        /// Shows the hall of a booth, closer and centred on the booth, which is marked
        /// </summary>
        /// <param name="booth">The booth</param>
        public void NavigateToBooth(BoothBM booth)
        {
            if (halls.TryGetValue(booth.Model.HallID, out var node))
            {
                selectedBoothId = booth.Model.ID;
                booths.TryGetValue(booth.Model.ID, out var geometry);
                Show(node, geometry);
            }
        }

        /// <summary>
        /// Shows a booth at a point of the plan's view instead of its middle, e.g. in the window a
        /// detail page leaves open
        /// </summary>
        /// <param name="boothId">The booth's number</param>
        /// <param name="selectedX">Where the booth is to appear</param>
        /// <param name="selectedY">Where the booth is to appear</param>
        /// <param name="originX">The middle of the view</param>
        /// <param name="originY">The middle of the view</param>
        public void FocusOnPseudoBoothPoint(string boothId, double selectedX, double selectedY, double originX, double originY)
        {
            var booth = CacheManager.Shared.Booths.GetAll().FirstOrDefault(b => b.Model.BoothID == boothId);
            if (booth == null)
            {
                return;
            }

            NavigateToBooth(booth);

            // World units per unit of the view at the camera's distance; the camera moves against
            // the offset so that the booth moves with it.
            var unit = 2 * distance * (float)Math.Tan(MathHelper.DegreesToRadians(camera.Fov) / 2) / Math.Max(1, Graphics.Height);
            target += new Vector3(-(float)(selectedX - originX) * unit, 0, (float)(selectedY - originY) * unit);
            PlaceCamera();
        }

        /// <summary>
        /// Looks at the plan from another angle
        /// </summary>
        /// <param name="floorPlanCameraViewAngle">The angle</param>
        public void ChangeCameraViewAngle(FloorPlanCameraViewAngle floorPlanCameraViewAngle)
        {
            viewAngle = floorPlanCameraViewAngle;
            PlaceCamera();
        }

        /// <summary>
        /// Marks the watched booths and halls while <see cref="IsFavourite"/> is set, else unmarks them
        /// </summary>
        public void UpdateFavouriteIndicator()
        {
            UpdateColors();
        }

        /// <summary>
        /// Shows the booth of a tapped exhibitor or product
        /// </summary>
        /// <param name="type">Exhibitor or Product</param>
        /// <param name="id">The item's id</param>
        /// <param name="favouriteToggleAction">Not used by the plan</param>
        public void FloorPlanListItemTapped(SyncTypes type, string id, Action favouriteToggleAction)
        {
            var exhibitor = type == SyncTypes.Product ? CacheManager.Shared.Products.Get(id).Item?.Exhibitor
                : type == SyncTypes.Exhibitor ? CacheManager.Shared.Exhibitors.Get(id).Item
                : null;
            var booth = exhibitor?.FirstBooth;
            if (booth != null)
            {
                NavigateToBooth(booth);
            }
        }

        /// <summary>
        /// Marks the booths of the filtered items, and the halls holding them
        /// </summary>
        /// <param name="filteredBoothIds">The booths' ids</param>
        public void Highlight(IEnumerable<string> filteredBoothIds)
        {
            highlightedBoothIds.Clear();
            highlightedBoothIds.UnionWith(filteredBoothIds);
            UpdateColors();
        }

        /// <summary>
        /// Unmarks the booths of the filtered items
        /// </summary>
        public void RemoveFilterHighlights()
        {
            highlightedBoothIds.Clear();
            UpdateColors();
        }

        /// <summary>
        /// Builds the compound and the halls from the caches and shows the compound
        /// </summary>
        protected override void Start()
        {
            scene = new Scene();
            octree = scene.CreateComponent<Octree>();
            compound = scene.CreateChild("Compound");
            foreach (var hall in CacheManager.Shared.HallsByHallId.GetAll())
            {
                var id = hall.Model.HallID;
                hallOutlines[id] = AddShape(compound, "Hall:" + id, hall.CaseCoordinates, 0);
                AddLabel(compound, id, hall.HallIdCoordinates, 12);

                var node = scene.CreateChild("Hall " + id);
                AddShape(node, "Case:" + id, hall.HallCase?.Model.Coordinates, 0);
                foreach (var booth in hall.Booths ?? new BoothBM[0])
                {
                    booths[booth.Model.ID] = AddShape(node, "Booth:" + booth.Model.ID, booth.Model.BoothCoordinates, 0.5f);
                    AddLabel(node, booth.Model.BoothName, booth.Model.BoothNameCoordinates, (float)(booth.Model.BoothNameFontSize ?? 2));
                }

                halls[id] = node;
            }

            cameraNode = scene.CreateChild("Camera");
            camera = cameraNode.CreateComponent<Camera>();
            viewport = new Viewport(scene, camera);
            Renderer.SetViewport(0, viewport);
            Input.TouchEnd += OnTouchEnd;
            NavigateToCompoundView();
        }

        /// <summary>
        /// Adds a flat shape, named for the taps, from "x,y;x,y;..." in the plan's units; null when
        /// there are fewer than three points
        /// </summary>
        private static CustomGeometry AddShape(Node parent, string name, string coordinates, float height)
        {
            var points = Points(coordinates);
            if (points.Count < 3)
            {
                return null;
            }

            var node = parent.CreateChild(name);
            node.Position = new Vector3(0, height, 0);
            var geometry = node.CreateComponent<CustomGeometry>();
            geometry.BeginGeometry(0, PrimitiveType.TriangleFan);
            points.ForEach(geometry.DefineVertex);
            geometry.Commit();
            return geometry;
        }

        /// <summary>
        /// Adds a text lying on the plan at the point "x,y"
        /// </summary>
        private void AddLabel(Node parent, string text, string coordinates, float size)
        {
            var points = Points(coordinates);
            if (points.Count == 0 || string.IsNullOrEmpty(text))
            {
                return;
            }

            var node = parent.CreateChild("Label");
            node.Position = points[0] + new Vector3(0, 1, 0);
            var label = node.CreateComponent<Text3D>();
            label.Text = text;
            label.SetFont(ResourceCache.GetFont("Fonts/Label.ttf"), size);
        }

        /// <summary>
        /// The points of "x,y;x,y;..." on the ground; the plan's y runs down the screen, the world's
        /// z away from the viewer
        /// </summary>
        private static List<Vector3> Points(string coordinates)
        {
            return (coordinates ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(point => point.Split(','))
                .Where(xy => xy.Length == 2)
                .Select(xy => new Vector3(float.Parse(xy[0].Trim(), CultureInfo.InvariantCulture), 0, -float.Parse(xy[1].Trim(), CultureInfo.InvariantCulture)))
                .ToList();
        }

        /// <summary>
        /// Enables only the node, and points the camera at the focus, or at the whole node
        /// </summary>
        private void Show(Node node, Drawable focus)
        {
            compound.Enabled = node == compound;
            foreach (var hall in halls.Values)
            {
                hall.Enabled = hall == node;
            }

            var bounds = default(BoundingBox);
            foreach (var shape in Descendants(node).SelectMany(n => n.Components.OfType<CustomGeometry>()))
            {
                var box = shape.WorldBoundingBox;
                bounds.Merge(box.Min);
                bounds.Merge(box.Max);
            }

            // The distance at which the node fills the view, half of it for a booth.
            var extent = bounds.Defined ? Math.Max(bounds.Size.X / camera.AspectRatio, bounds.Size.Z) : 10;
            distance = 1.2f * extent / 2 / (float)Math.Tan(MathHelper.DegreesToRadians(camera.Fov) / 2) / (focus != null ? 2 : 1);
            target = focus != null ? focus.WorldBoundingBox.Center : bounds.Center;
            UpdateColors();
            PlaceCamera();
        }

        private static IEnumerable<Node> Descendants(Node node)
        {
            return new[] { node }.Concat(node.Children.SelectMany(Descendants));
        }

        /// <summary>
        /// Puts the camera above the target at the view angle
        /// </summary>
        private void PlaceCamera()
        {
            var pitch = MathHelper.DegreesToRadians(viewAngle == FloorPlanCameraViewAngle.TopDown ? 90 : 45);
            cameraNode.Position = target + new Vector3(0, (float)Math.Sin(pitch), -(float)Math.Cos(pitch)) * distance;
            cameraNode.LookAt(target);
        }

        /// <summary>
        /// Colours the booths and halls: the marked booth in the secondary colour, the booths of
        /// filtered items and their halls in the primary colour, watched ones in the favourite colour
        /// in favourite mode
        /// </summary>
        private void UpdateColors()
        {
            var highlight = ToUrho(App.PrimaryColor);
            var favourite = ToUrho(App.Shared.GetColor(App.AppResourceColors.FavouriteColor));
            foreach (var pair in booths.Where(b => b.Value != null))
            {
                var color = pair.Key == selectedBoothId ? ToUrho(App.SecondaryColor)
                    : highlightedBoothIds.Contains(pair.Key) ? highlight
                    : IsFavourite && CacheManager.Shared.Booths.Get(pair.Key).Item?.IsWatched == true ? favourite
                    : BoothColor;
                pair.Value.SetMaterial(Material.FromColor(color));
            }

            foreach (var pair in hallOutlines.Where(h => h.Value != null))
            {
                var hall = CacheManager.Shared.HallsByHallId.Get(pair.Key).Item;
                var groupColor = hall?.HallGroups.FirstOrDefault()?.Model.Color;
                var color = hall?.Booths?.Any(b => highlightedBoothIds.Contains(b.Model.ID)) == true ? highlight
                    : IsFavourite && hall?.IsWatched == true ? favourite
                    : string.IsNullOrEmpty(groupColor) ? CaseColor : ToUrho(Xamarin.Forms.Color.FromHex(groupColor));
                pair.Value.SetMaterial(Material.FromColor(color));
            }
        }

        private static Color ToUrho(Xamarin.Forms.Color color)
        {
            return new Color((float)color.R, (float)color.G, (float)color.B, (float)color.A);
        }

        /// <summary>
        /// A tap on a hall of the compound opens the hall; a tap on a booth opens its exhibitor, or
        /// the list of its exhibitors when it has several
        /// </summary>
        private void OnTouchEnd(TouchEndEventArgs e)
        {
            var name = octree.RaycastSingle(viewport.GetScreenRay(e.X, e.Y))?.Node.Name ?? string.Empty;
            if (name.StartsWith("Hall:", StringComparison.Ordinal))
            {
                PseudoPageFrame.ChangeAppState(new AppStateInformation()
                    .Add(NavInfoKey.SyncType, SyncTypes.Hall)
                    .Add(NavInfoKey.SyncObjectId, name.Substring(5)));
            }
            else if (name.StartsWith("Booth:", StringComparison.Ordinal))
            {
                var booth = CacheManager.Shared.Booths.Get(name.Substring(6)).Item;
                var exhibitors = booth.MainExhibitors.Concat(booth.FurtherExhibitors).ToArray();
                if (exhibitors.Length == 1)
                {
                    PseudoPageFrame.ChangeAppState(new AppStateInformation()
                        .Add(NavInfoKey.SyncType, SyncTypes.ExhibitorDetail)
                        .Add(NavInfoKey.SyncItemId, exhibitors[0].Model.ID));
                }
                else if (exhibitors.Length > 1)
                {
                    PseudoPageFrame.ChangeAppState(NavigationTarget.ExhibitorList, new AppStateInformation()
                        .Add(NavInfoKey.SyncType, SyncTypes.Booth)
                        .Add(NavInfoKey.SyncObjectId, booth.Model.ID));
                }
            }
        }

        #endregion
    }
}
