using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using CorsairEffectsEngine.Controls;
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.Support_Classes
{
    /// <summary>
    /// Saves and loads layer stacks as profile files (.cee): XML with one Layer element per layer,
    /// holding its ID, Name and every settings object of the layer as nested elements whose
    /// simple values are attributes (colours as #AARRGGBB, the key selection as KeysAsBytes).
    /// </summary>
    public static class Profiles
    {
        /// <summary>
        /// Ends with a separator, since the window joins it with file names.
        /// </summary>
        public static string ProfilesDirectory = Path.Combine(CEE.Options.DataDirectory, "Profiles") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The profiles shipped with the program, copied to ProfilesDirectory on first run.
        /// </summary>
        public static string DefaultProfilesDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Profiles");

        public static string CurrentProfile;
        public static bool CurrentProfileIsNew;

        private static bool unsavedChanges;

        /// <summary>
        /// Setting it shows or hides the unsaved-changes label; while it is true the engine does
        /// not switch profiles by itself.
        /// </summary>
        public static bool UnsavedChanges
        {
            get { return unsavedChanges; }
            set
            {
                unsavedChanges = value;
                UpdateUnsavedChangesVisibility.Update(value ? Visibility.Visible : Visibility.Collapsed);
            }
        }

        /// <summary>
        /// What the engine's automatic switching needs to know: the window's state, which kind of
        /// profile is loaded, and the profile the user chose, to return to.
        /// </summary>
        public static class ProfileSwapSettings
        {
            public static WindowState WindowState = WindowState.Normal;
            public static string CurrentState = "Normal";
            public static string UserProfile;
        }

        /// <summary>
        /// Copies the shipped profiles that are not there yet into ProfilesDirectory.
        /// </summary>
        public static void CopyDefaultProfiles()
        {
            Directory.CreateDirectory(ProfilesDirectory);
            foreach (var file in Directory.GetFiles(DefaultProfilesDirectory, "*.cee"))
            {
                var target = Path.Combine(ProfilesDirectory, Path.GetFileName(file));
                if (!File.Exists(target))
                    File.Copy(file, target);
            }
        }

        public static void Save(string directory, string file)
        {
            try
            {
                Directory.CreateDirectory(directory);
                new XDocument(new XElement("Profile", Layers.Collection.Select(LayerToElement)))
                    .Save(Path.Combine(directory, file));
            }
            catch (Exception ex)
            {
                Log.NewMessage(3, "Failed to save profile: " + file + ". " + ex.Message);
                return;
            }
            CurrentProfile = file;
            CurrentProfileIsNew = false;
            UnsavedChanges = false;
            ProfileSwapSettings.UserProfile = file;
            CEE.Options.Settings.LastUsedProfile = file;
            UpdateCurrentProfileLabel.UpdateLabel(file);
            Log.NewMessage(7, "Saved profile.");
        }

        /// <summary>
        /// Loads a profile file chosen anywhere on disk; a rooted path is kept whole.
        /// </summary>
        public static void Load(string path)
        {
            Load(ProfilesDirectory, path, Application.Current?.MainWindow as MainWindow, false);
        }

        /// <summary>
        /// Replaces the layers with the profile's. A user load (automatic false) also becomes the
        /// profile the automatic switching returns to and the one loaded at the next start; an
        /// automatic load from the engine hands the engine back to "Running" when it is done. A
        /// missing or unreadable file is logged, and shown when an owner window is given.
        /// </summary>
        public static void Load(string directory, string file, MainWindow owner, bool automatic)
        {
            try
            {
                var layers = XDocument.Load(Path.Combine(directory, file)).Root.Elements("Layer").Select(ElementToLayer).ToList();
                Layers.Collection = new ObservableCollection<Layer>(layers);
                UpdateDataContext.Update();
                CurrentProfile = file;
                CurrentProfileIsNew = false;
                UnsavedChanges = false;
                if (!automatic)
                {
                    ProfileSwapSettings.UserProfile = file;
                    CEE.Options.Settings.LastUsedProfile = file;
                }
                UpdateCurrentProfileLabel.UpdateLabel(file);
                Log.NewMessage(7, "Loaded profile: " + file + ".");
            }
            catch (Exception ex)
            {
                Log.NewMessage(3, "Failed to load profile: " + file + ". " + ex.Message);
                if (owner != null)
                    new CustomMessageBox(owner, string.Format(StringDB.GetMessage("profileLoadFailed"), file)).ShowDialog();
            }
            if (automatic)
                EngineState.State = "Running";
        }

        /// <summary>
        /// The layer's settings objects are its public fields whose type name ends in "Settings";
        /// the lights classes and timers are rebuilt, not saved.
        /// </summary>
        private static IEnumerable<FieldInfo> SettingsFields
        {
            get { return typeof(Layer).GetFields().Where(settings => settings.FieldType.Name.EndsWith("Settings")); }
        }

        private static XElement LayerToElement(Layer layer)
        {
            var element = new XElement("Layer", new XAttribute("ID", layer.ID), new XAttribute("Name", layer.Name));
            foreach (var field in SettingsFields)
                element.Add(SettingsToElement(field.Name, field.GetValue(layer)));
            return element;
        }

        private static Layer ElementToLayer(XElement element)
        {
            var layer = new Layer((string)element.Attribute("ID"), (string)element.Attribute("Name"));
            foreach (var field in SettingsFields)
            {
                var child = element.Element(field.Name);
                if (child != null)
                    ElementToSettings(child, field.GetValue(layer));
            }
            return layer;
        }

        /// <summary>
        /// Public fields and read-write properties; arrays and lists are left out (the key
        /// selection travels as its KeysAsBytes text).
        /// </summary>
        private static IEnumerable<Member> Members(object settings)
        {
            var type = settings.GetType();
            return type.GetFields().Select(field => new Member(field.Name, field.FieldType, field.GetValue, field.SetValue))
                .Concat(type.GetProperties().Where(property => property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    .Select(property => new Member(property.Name, property.PropertyType, property.GetValue, property.SetValue)))
                .Where(member => !member.Type.IsArray && (!member.Type.IsGenericType || Nullable.GetUnderlyingType(member.Type) != null));
        }

        private static XElement SettingsToElement(string name, object settings)
        {
            var element = new XElement(name);
            foreach (var member in Members(settings))
            {
                var value = member.Get(settings);
                if (value == null)
                    continue;
                if (IsText(member.Type))
                    element.SetAttributeValue(member.Name, value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString());
                else
                    element.Add(SettingsToElement(member.Name, value));
            }
            return element;
        }

        /// <summary>
        /// Writes the file's values onto the settings objects the Layer constructor made; what the
        /// file lacks keeps its default.
        /// </summary>
        private static void ElementToSettings(XElement element, object settings)
        {
            foreach (var member in Members(settings))
            {
                if (IsText(member.Type))
                {
                    var attribute = element.Attribute(member.Name);
                    if (attribute != null)
                        member.Set(settings, FromText(attribute.Value, Nullable.GetUnderlyingType(member.Type) ?? member.Type));
                }
                else
                {
                    var child = element.Element(member.Name);
                    if (child == null)
                        continue;
                    var value = member.Get(settings);
                    if (value == null)
                    {
                        value = Activator.CreateInstance(member.Type);
                        member.Set(settings, value);
                    }
                    ElementToSettings(child, value);
                }
            }
        }

        private static bool IsText(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Color);
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(Color))
                return (Color)ColorConverter.ConvertFromString(text);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private class Member
        {
            public readonly string Name;
            public readonly Type Type;
            public readonly Func<object, object> Get;
            public readonly Action<object, object> Set;

            public Member(string name, Type type, Func<object, object> get, Action<object, object> set)
            {
                Name = name;
                Type = type;
                Get = get;
                Set = set;
            }
        }
    }
}
