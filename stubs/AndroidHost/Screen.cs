// The host's part: shows the app's screen as text. Walks the Xamarin.Forms element tree of the
// current page, one line an element, and numbers what a finger can act on (buttons, tappable
// views, list rows, fields, switches, pickers, the shapes of a 3D scene). Elements whose type the
// app gave a renderer get it, as the platform attaches renderers to what it shows. An alert or
// prompt the app waits on follows, or the items of a tapped picker.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Stubs.AndroidHost
{
    /// <summary>What the screen shows, and what the numbers of the last print stand for.</summary>
    public sealed class Screen
    {
        private static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        private readonly global::Android.Content.Context context;
        private readonly List<Action<string>> targets = new List<Action<string>>();
        private StringBuilder text;
        private global::Android.Gms.Maps.MapView shownMap;

        /// <summary>The picker whose list of items is open, until a tap chooses one or goes elsewhere.</summary>
        private Picker openPicker;
        private bool pickerShown;

        public Screen(global::Android.Content.Context context)
        {
            this.context = context;
        }

        /// <summary>The text of the screen; element n of the print is acted on by <see cref="Act"/>.</summary>
        public string Print(Page page)
        {
            targets.Clear();
            shownMap = null;
            text = new StringBuilder();
            pickerShown = false;
            Walk(page, 0);
            switch (FormsApplicationActivity.Dialog)
            {
                case AlertArguments alert:
                    Line(0, "dialog: " + string.Join(" ", alert.Title, alert.Message).Trim());
                    if (alert.Accept != null)
                    {
                        Line(1, Target(_ => alert.SetResult(true)) + "button: " + alert.Accept);
                    }
                    Line(1, Target(_ => alert.SetResult(false)) + "button: " + alert.Cancel);
                    break;
                case PromptArguments prompt:
                    Line(0, "dialog: " + string.Join(" ", prompt.Title, prompt.Message).Trim());
                    Line(1, Target(typed => prompt.SetResult(typed ?? prompt.InitialValue)) + "entry: " + prompt.InitialValue);
                    Line(1, Target(_ => prompt.SetResult(null)) + "button: " + prompt.Cancel);
                    break;
            }
            // The list closes when its picker is no longer on the screen.
            var picker = pickerShown ? openPicker : null;
            openPicker = picker;
            if (picker != null)
            {
                Line(0, "picker: " + picker.Title);
                for (int i = 0; i < picker.Items.Count; i++)
                {
                    var index = i;
                    // On a device the picker opens a dialog to choose in. Here each item is its
                    // own target, and a tap sets SelectedIndex at once. A tap on any other element
                    // closes the list without a choice, because Act clears openPicker first.
                    Line(1, Target(_ => picker.SelectedIndex = index) + "item: " + picker.Items[i]);
                }
            }
            return text.ToString();
        }

        /// <summary>Taps element n of the last print, or types the text into it when text is given.</summary>
        public void Act(int n, string typed)
        {
            if (n < 1 || n > targets.Count)
            {
                throw new ArgumentException("no element " + n + " on the screen");
            }
            openPicker = null;
            targets[n - 1](typed);
        }

        /// <summary>Taps the map of the last print at the point.</summary>
        public void TapMap(double latitude, double longitude)
        {
            (shownMap ?? throw new InvalidOperationException("no map on the screen")).Tap(new global::Android.Gms.Maps.Model.LatLng(latitude, longitude));
        }

        private void Walk(Element element, int depth)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible)
                {
                    return;
                }
                AttachRenderer(visual);
            }
            var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (tap != null)
            {
                // The tap goes straight to the recognizer, with no hit test. Unlike a finger, it
                // reaches the view even when another view covers it, and a button with a tap
                // recognizer is listed twice: once for the gesture and once for its click.
                Line(depth++, Target(_ => tap.SendTapped((View)element)) + "tappable");
            }

            switch (element)
            {
                case FlyoutPage flyout:
                    Walk(flyout.IsPresented ? flyout.Flyout : flyout.Detail, depth);
                    break;
                case NavigationPage navigation:
                    Walk(navigation.CurrentPage, depth);
                    break;
                case ContentPage content:
                    if (!string.IsNullOrEmpty(content.Title))
                    {
                        Line(depth, "page: " + content.Title);
                    }
                    Walk(content.Content, depth);
                    break;
                case Label label:
                    var labelText = label.FormattedText?.ToString() ?? label.Text;
                    if (!string.IsNullOrWhiteSpace(labelText))
                    {
                        Line(depth, "\"" + labelText.Trim() + "\"");
                    }
                    break;
                case Button button:
                    Line(depth, Target(_ => ((IButtonController)button).SendClicked()) + "button: " + button.Text);
                    break;
                case ImageButton imageButton:
                    Line(depth, Target(_ => ((IButtonController)imageButton).SendClicked()) + "button: " + Describe(imageButton.Source));
                    break;
                case Image image:
                    Line(depth, "image: " + Describe(image.Source) + (image.Rotation != 0 ? string.Format(CultureInfo.InvariantCulture, " (turned {0}°)", image.Rotation) : ""));
                    break;
                case Entry entry:
                    Line(depth, Target(t => Type(entry, t)) + "entry: " + (entry.Text ?? "") + (string.IsNullOrEmpty(entry.Placeholder) ? "" : " (" + entry.Placeholder + ")"));
                    break;
                case Editor editor:
                    Line(depth, Target(t => Type(editor, t)) + "editor: " + (editor.Text ?? "") + (string.IsNullOrEmpty(editor.Placeholder) ? "" : " (" + editor.Placeholder + ")"));
                    break;
                case SearchBar search:
                    Line(depth, Target(t => Type(search, t)) + "search: " + (search.Text ?? "") + (string.IsNullOrEmpty(search.Placeholder) ? "" : " (" + search.Placeholder + ")"));
                    break;
                case Switch toggle:
                    Line(depth, Target(_ => toggle.IsToggled = !toggle.IsToggled) + "switch: " + (toggle.IsToggled ? "on" : "off"));
                    break;
                case DalbeNex.Mobile.App.Frontend.Views.AdWebView ad:
                    // A banner's page holds no text: its ad id and size (004 AdContentManager's template) say what it shows.
                    var banner = Regex.Match((ad.Source as HtmlWebViewSource)?.Html ?? "", "id=\"([^\"]*)\" style=\"width:(\\w+)px;height:(\\w+)px");
                    if (banner.Success)
                    {
                        Line(depth, "ad banner: " + banner.Groups[1].Value + " (" + banner.Groups[2].Value + " x " + banner.Groups[3].Value + ")");
                    }
                    break;
                case Picker picker:
                    Line(depth, (picker.IsEnabled ? Target(_ => openPicker = picker) : "") + "picker: " + (picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : picker.Title));
                    pickerShown |= picker == openPicker;
                    break;
                case Urho.Forms.UrhoSurface surface:
                    WalkScene(surface.Application, depth);
                    break;
                case WebView web:
                    var html = (web.Source as HtmlWebViewSource)?.Html;
                    var page = html != null ? global::Android.Text.Html.FromHtml(html).ToString().Trim() : (web.Source as UrlWebViewSource)?.Url;
                    if (!string.IsNullOrEmpty(page))
                    {
                        Line(depth, "web: " + page);
                    }
                    if (html != null && renderers.TryGetValue(web, out var renderer) && renderer is ViewRenderer<WebView, global::Android.Webkit.WebView> webRenderer)
                    {
                        foreach (Match link in Regex.Matches(html, "href=\"([^\"]+)\""))
                        {
                            var url = link.Groups[1].Value;
                            // TapLink only asks the client of the WebView in stubs/Android/Webkit.
                            // When the client does not take the link, nothing is loaded, whereas a
                            // device's WebView would load the page.
                            Line(depth + 1, Target(_ => webRenderer.Control.TapLink(url)) + "link: " + url);
                        }
                    }
                    break;
                case DalbeNex.Mobile.App.Frontend.Views.CarFinderMapView map:
                    Line(depth, "map: " + (map.CarLocation == null ? "no car marked" : string.Format(CultureInfo.InvariantCulture, "car at {0}, {1}", map.CarLocation.Latitude, map.CarLocation.Longitude)));
                    shownMap = renderers.TryGetValue(map, out var mapRenderer) ? (mapRenderer as ViewRenderer<DalbeNex.Mobile.App.Frontend.Views.CarFinderMapView, global::Android.Gms.Maps.MapView>)?.Control : null;
                    break;
                case ListView list:
                    WalkRows(list, depth);
                    break;
                case ScrollView scroll:
                    Walk(scroll.Content, depth);
                    break;
                case ContentView contentView:
                    Walk(contentView.Content, depth);
                    break;
                case Layout<View> layout:
                    foreach (var child in layout.Children.ToList())
                    {
                        Walk(child, depth);
                    }
                    break;
            }
        }

        /// <summary>The rows of a list, by group when the list groups them.</summary>
        private void WalkRows(ListView list, int depth)
        {
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    var index = i;
                    var cell = items[i];
                    Row(cell, depth, () => list.NotifyRowTapped(index, cell));
                }
                return;
            }
            for (int g = 0; g < items.Count; g++)
            {
                var group = items.GetGroup(g);
                Row(group.HeaderContent, depth, null);
                for (int i = 0; i < group.Count; i++)
                {
                    var groupIndex = g;
                    var index = i;
                    var cell = group[i];
                    Row(cell, depth + 1, () => list.NotifyRowTapped(groupIndex, index, cell));
                }
            }
        }

        private void Row(Cell cell, int depth, Action tapped)
        {
            var prefix = tapped != null ? Target(_ => tapped()) + "row" : "group";
            switch (cell)
            {
                case ViewCell viewCell:
                    Line(depth, prefix);
                    Walk(viewCell.View, depth + 1);
                    break;
                case TextCell textCell:
                    Line(depth, prefix + ": " + textCell.Text + (string.IsNullOrEmpty(textCell.Detail) ? "" : " / " + textCell.Detail));
                    break;
                default:
                    Line(depth, prefix);
                    break;
            }
        }

        /// <summary>
        /// The shapes of the 3D scene as its camera shows them on the surface, each with the texts
        /// lying on it and its mark (the app's colours for a selected, highlighted or favourite
        /// shape); a tap plays a finger on its middle through the app's touch input.
        /// </summary>
        private void WalkScene(Urho.Application app, int depth)
        {
            var viewport = app?.Renderer.GetViewport(0);
            if (viewport == null)
            {
                return;
            }
            var shapes = Shown(viewport.Scene).SelectMany(n => n.Components.OfType<Urho.CustomGeometry>()).ToList();
            // A text belongs to the smallest shape under it.
            var texts = Shown(viewport.Scene).SelectMany(n => n.Components.OfType<Urho.Gui.Text3D>()).ToLookup(label => shapes
                .Where(shape => Under(shape.WorldBoundingBox, label.Node.WorldPosition))
                .OrderBy(shape => shape.WorldBoundingBox.Size.X * shape.WorldBoundingBox.Size.Z)
                .FirstOrDefault());
            var marks = new Dictionary<Urho.Color, string>
            {
                [ToUrho(DalbeNex.Mobile.App.Frontend.App.SecondaryColor)] = " (selected)",
                [ToUrho(DalbeNex.Mobile.App.Frontend.App.PrimaryColor)] = " (highlighted)",
                [ToUrho(DalbeNex.Mobile.App.Frontend.App.Shared.GetColor(DalbeNex.Mobile.App.Frontend.App.AppResourceColors.FavouriteColor))] = " (favourite)",
            };
            Line(depth, "3D scene:");
            foreach (var shape in shapes)
            {
                var middle = shape.WorldBoundingBox.Center;
                var seen = viewport.Camera.WorldToScreenPoint(middle);
                if (!(seen.X >= 0 && seen.X <= 1 && seen.Y >= 0 && seen.Y <= 1))
                {
                    continue;
                }
                var point = viewport.WorldToScreenPoint(middle);
                var tap = Target(_ =>
                {
                    app.Input.SendTouchBegin(1, point.X, point.Y);
                    app.Input.SendTouchEnd(1, point.X, point.Y);
                });
                var mark = shape.Material != null && marks.TryGetValue(shape.Material.DiffuseColor, out var word) ? word : "";
                Line(depth + 1, tap + shape.Node.Name + string.Concat(texts[shape].Select(label => " \"" + label.Text + "\"")) + mark);
            }
        }

        /// <summary>The enabled nodes, below enabled parents.</summary>
        private static IEnumerable<Urho.Node> Shown(Urho.Node node)
        {
            return node.Enabled ? new[] { node }.Concat(node.Children.SelectMany(Shown)) : Enumerable.Empty<Urho.Node>();
        }

        /// <summary>Whether the point lies over the box, seen from above.</summary>
        private static bool Under(Urho.BoundingBox box, Urho.Vector3 point)
        {
            return point.X >= box.Min.X && point.X <= box.Max.X && point.Z >= box.Min.Z && point.Z <= box.Max.Z;
        }

        private static Urho.Color ToUrho(Color color)
        {
            return new Urho.Color((float)color.R, (float)color.G, (float)color.B, (float)color.A);
        }

        private static void Type(InputView input, string typed)
        {
            input.Text = typed ?? "";
            (input as Entry)?.SendCompleted();
            (input as SearchBar)?.OnSearchButtonPressed();
        }

        private static string Describe(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    // A picture file on the device (a photo) shows its size in pixels.
                    using (var codec = SkiaSharp.SKCodec.Create(file.File))
                    {
                        return codec == null ? file.File : string.Format("{0} ({1}x{2})", file.File, codec.Info.Width, codec.Info.Height);
                    }
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case null:
                    return "(none)";
                default:
                    return "(" + source.GetType().Name + ")";
            }
        }

        /// <summary>Gives the element the renderer the app registered for its type, once.</summary>
        private void AttachRenderer(VisualElement element)
        {
            // A renderer is made once per element and held only weakly, keyed by the element.
            // Nothing here disposes it when its element leaves the screen, unlike the Forms
            // platform, which disposes a page's renderers when the page goes.
            if (renderers.TryGetValue(element, out _))
            {
                return;
            }
            var type = Registrar.Registered.GetHandlerTypeForObject(element);
            if (type == null || !typeof(IVisualElementRenderer).IsAssignableFrom(type))
            {
                return;
            }
            var renderer = (IVisualElementRenderer)(type.GetConstructor(new[] { typeof(global::Android.Content.Context) }) != null
                ? Activator.CreateInstance(type, context)
                : Activator.CreateInstance(type));
            renderers.Add(element, renderer);
            renderer.SetElement(element);
        }

        private string Target(Action<string> action)
        {
            targets.Add(action);
            return "[" + targets.Count + "] ";
        }

        private void Line(int depth, string line)
        {
            text.Append(' ', depth * 2).AppendLine(line);
        }
    }
}
