// Stand-in for Mono.Android's Android.Content.Res.Resources and AssetManager. Assets are read
// from a folder and strings from the values/*.xml files of a resource folder; the host may point
// both elsewhere. A string id is matched to its name through the app's Resource.String constants.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Util;

namespace Android.Content.Res
{
    /// <summary>The files bundled with the app under Assets/.</summary>
    public sealed class AssetManager : Java.Lang.Object
    {
        /// <summary>The assets folder; by default Assets beside the program.</summary>
        public static string Folder { get; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        /// <summary>Opens the asset at a path relative to the assets folder.</summary>
        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(Folder, fileName));
        }
    }

    /// <summary>The app's resources and the screen's metrics.</summary>
    public sealed class Resources : Java.Lang.Object
    {
        /// <summary>The resource folder holding values/*.xml; by default Resources beside the program.</summary>
        public static string Folder { get; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        static readonly Dictionary<(string, int), string> names = new Dictionary<(string, int), string>();

        Dictionary<string, string> strings;

        /// <summary>The screen: 1080 x 1920 pixels at density 3 unless the host sets others.</summary>
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f };

        /// <summary>The string resource with this id, as given in values/*.xml.</summary>
        public string GetString(int id)
        {
            var name = FindName("String", id);
            if (name == null)
            {
                throw new NotFoundException($"String resource ID #0x{id:x}");
            }
            lock (this)
            {
                if (strings == null)
                {
                    strings = LoadStrings();
                }
                if (!strings.TryGetValue(name, out var value))
                {
                    throw new NotFoundException($"String resource {name} (#0x{id:x})");
                }
                return value;
            }
        }

        /// <summary>The name of the constant with value id in a loaded Resource.&lt;kind&gt; class.</summary>
        static string FindName(string kind, int id)
        {
            lock (names)
            {
                if (names.TryGetValue((kind, id), out var known))
                {
                    return known;
                }
            }
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    if (type.Name != kind || type.DeclaringType == null || type.DeclaringType.Name != "Resource")
                    {
                        continue;
                    }
                    foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (field.FieldType == typeof(int) && (int)field.GetValue(null) == id)
                        {
                            lock (names)
                            {
                                names[(kind, id)] = field.Name;
                            }
                            return field.Name;
                        }
                    }
                }
            }
            return null;
        }

        static Dictionary<string, string> LoadStrings()
        {
            var result = new Dictionary<string, string>();
            var values = Path.Combine(Folder, "values");
            if (Directory.Exists(values))
            {
                foreach (var file in Directory.GetFiles(values, "*.xml"))
                {
                    foreach (var element in XDocument.Load(file).Root.Elements("string"))
                    {
                        result[(string)element.Attribute("name")] = element.Value;
                    }
                }
            }
            return result;
        }

        /// <summary>Thrown for a resource id or name the app does not hold.</summary>
        public class NotFoundException : Exception
        {
            public NotFoundException(string message)
                : base(message)
            {
            }
        }
    }
}
