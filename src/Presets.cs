namespace HandBrake_Encoder
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Xml.Linq;

    using log4net;

    /// <summary>
    /// HandBrake's Presets
    /// </summary>
    public class Presets
    {
        #region Static Fields

        /// <summary>
        /// Custom Presets
        /// </summary>
        private static List<Preset> customPresets = new List<Preset>(); 

        /// <summary>
        /// Default Presets
        /// </summary>
        private static readonly List<Preset> DefaultPresets = new List<Preset>();

        /// <summary>
        /// Logging Service
        /// </summary>
        public static ILog Log = LogManager.GetLogger("Presets");

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Presets"/> class.
        /// </summary>
        public Presets()
        {
            // Both lists are static and shared by every instance, so only the first instance made
            // while no defaults are loaded reads the files. If presets.xml yields no entries,
            // every new instance tries again.
            if (DefaultPresets.Count == 0)
            {
                this.ImportPresets();
            }
        } 

        #endregion

        #region Enums

        /// <summary>
        /// The Preset Type
        /// </summary>
        public enum PresetType
        {
            /// <summary>
            /// A Custom Preset
            /// </summary>
            Custom, 

            /// <summary>
            /// A Default Preset
            /// </summary>
            Default, 

            /// <summary>
            /// An Unknown Preset
            /// </summary>
            Unknown, 
        } 

        #endregion

        #region Methods

        /// <summary>
        /// Import HandBrake's presets.xml and customPresets.bin
        /// </summary>
        /// <returns>
        /// A Boolean value confirming if the operation succeeded.
        /// </returns>
        private bool ImportPresets()
        {
            bool success = false;

            try
            {
                var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // Import the Default Presets
                Log.Debug("Default Presets are being imported from location : " + appData + "\\HandBrake\\presets.xml");
                // Entries missing a Name or Query element are skipped rather than failing the
                // whole import.
                var defaults = from c in XElement.Load(appData + "\\HandBrake\\presets.xml").Elements("Preset")

                                let name = c.Element("Name")

                                where name != null

                                let query = c.Element("Query")

                                where query != null

                                select new Preset { Name = name.Value, Query = query.Value };
                // Appends to the static list, so a second successful import would duplicate the
                // defaults; the constructor only imports while the list is empty.
                DefaultPresets.AddRange(defaults);
                Log.Debug(DefaultPresets.Count + " Default Presets Loaded");

                // Import Custom User Presets
                Log.Debug("Custom Presets are being imported from location : " + appData + "\\HandBrake\\customPresets.bin");
                // Defaults are loaded first, so a missing or unreadable custom presets file still
                // leaves the defaults in place, but the method then reports failure.
                using (Stream stream = File.Open(appData + "\\HandBrake\\customPresets.bin", FileMode.Open))
                {
                    var binaryFormatter = new BinaryFormatter();
                    // The binder limits which types the file may name; without it, any type the
                    // formatter can load would be created while reading the file.
                    binaryFormatter.Binder = new CustomPresetBinder();
                    // Replaces the custom list outright; if reading fails, the list held before
                    // the call stays as it was.
                    customPresets = (List<Preset>)binaryFormatter.Deserialize(stream);
                    Log.Debug(customPresets.Count + " Custom Presets Loaded");
                }
                success = true;
            }
            catch (Exception exc)
            {
                // Any failure is only logged; callers learn of it solely through the return value.
                Log.Error("Exception raised when loading presets : " + exc.Message);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Export User Presets to the customPresets.bin file
        /// </summary>
        public void ExportPresets()
        {
            Log.Debug("Exporting Custom Presets");

            try
            {
                var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // FileMode.Create truncates an existing file, so a failure part-way through
                // writing can leave it incomplete.
                using (Stream stream = File.Open(appData + "\\HandBrake\\customPresets.bin", FileMode.Create))
                {
                    var binaryFormatter = new BinaryFormatter();
                    // Written without the binder; anything put in the custom list must stay within
                    // the types the binder accepts, or the next import will reject the whole file.
                    binaryFormatter.Serialize(stream, customPresets);
                    Log.Debug("Custom Presets Exported Successfully");
                }
            }
            catch (IOException)
            {
                Log.Error("ErrorSaving Custom Presets");
            }
        }

        /// <summary>
        /// Get the Type of preset by passing in the name as a string.
        /// </summary>
        /// <param name="name">
        /// The preset name.
        /// </param>
        /// <returns>
        /// The Detected Preset Type 
        /// </returns>
        public PresetType GetPresetType(string name)
        {
            // Defaults are searched first, so a custom preset sharing a default's name is reported
            // as Default.
            Preset result = DefaultPresets.Find(pr => pr.Name == name);
            if (result != null)
            {
                return PresetType.Default;
            }

            result = customPresets.Find(pr => pr.Name == name);
            if (result != null)
            {
                Presets.Log.Debug("Preset Located");
                return PresetType.Custom;
            }
            Presets.Log.Debug("Preset not found");

            return PresetType.Unknown;
        }

        /// <summary>
        /// Returns -1 when the name is unknown. A custom preset shadowed by a default of the same
        /// name yields the default's index.
        /// </summary>
        public int GetIndexInMergedPresetList(string name)
        {
            var mergedPresets = this.GetMergedPresetList();

            var preset = this.FindPresetByName(name);

            return mergedPresets.IndexOf(preset);
        }

        /// <summary>
        /// Get the Merged Preset List
        /// </summary>
        /// <returns>
        /// The merged preset list.
        /// </returns>
        public List<Preset> GetMergedPresetList()
        {
            var presets = new List<Preset>();

            // Defaults always come before custom presets, so indexes into this list shift whenever
            // the number of defaults changes.
            if (DefaultPresets.Count > 0)
            {
                presets.AddRange(DefaultPresets);
            }

            if (customPresets.Count > 0)
            {
                presets.AddRange(customPresets);
            }

            return presets;
        }

        /// <summary>
        /// Gets a list of Default Presets
        /// </summary>
        /// <returns>
        /// The <see cref="List"/> of presets
        /// </returns>
        public List<Preset> GetDefaultPresets()
        {
            // Returns the shared static list itself, not a copy; changes by the caller affect
            // every instance.
            return DefaultPresets;
        }

        /// <summary>
        /// Gets a list of the User's Presets
        /// </summary>
        /// <returns>
        /// The custom presets.
        /// </returns>
        public List<Preset> GetCustomPresets()
        {
            return customPresets;
        }

        /// <summary>
        /// Only Custom is stored; other types are silently ignored. An existing custom preset with
        /// the same name is replaced and the new one goes to the end of the list.
        /// </summary>
        public void AddPreset(PresetType presetType, Preset preset)
        {
            switch (presetType)
            {
                case PresetType.Custom:

                    if (this.FindPresetByName(PresetType.Custom, preset.Name) != null)
                    {
                        this.RemovePresetByName(PresetType.Custom, preset.Name);
                    }

                    customPresets.Add(preset);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Find a Preset by it's name.
        /// </summary>
        /// <param name="name">
        /// The preset name.
        /// </param>
        /// <returns>
        /// The Preset object
        /// </returns>
        public Preset FindPresetByName(string name)
        {
            // Defaults take precedence over custom presets with the same name.
            Preset result = DefaultPresets.Find(pr => pr.Name == name);
            if (result != null)
            {
                return result;
            }

            result = customPresets.Find(pr => pr.Name == name);
            if (result != null)
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Find a Preset by it's name.
        /// </summary>
        /// <param name="presetType">
        /// The preset Type.
        /// </param>
        /// <param name="name">
        /// The preset Name.
        /// </param>
        /// <returns>
        /// The <see cref="Preset"/>.
        /// </returns>
        public Preset FindPresetByName(PresetType presetType, string name)
        {
            Preset result = null;
            switch (presetType)
            {
                case PresetType.Custom:
                    result = customPresets.Find(pr => pr.Name == name);
                    if (result != null)
                    {
                        return result;
                    }
                    break;
                case PresetType.Default:

                    result = DefaultPresets.Find(pr => pr.Name == name);
                    if (result != null)
                    {
                        return result;
                    }
                    break;
                default:
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Remove a preset from the list of custom presets
        /// </summary>
        /// <param name="presetType">
        /// The preset Type.
        /// </param>
        /// <param name="name">
        /// The preset name.
        /// </param>
        public void RemovePresetByName(PresetType presetType, string name)
        {
            switch (presetType)
            {
                case PresetType.Custom:
                    // Removes only the first match; the break is required because changing the
                    // list during foreach would throw on the next iteration.
                    foreach (var preset in customPresets)
                    {
                        // Throws NullReferenceException if a stored preset has a null Name.
                        if (preset.Name.Equals(name))
                        {
                            customPresets.Remove(preset);
                            break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Restricts the types that may be read from the custom presets file.
        /// </summary>
        private sealed class CustomPresetBinder : SerializationBinder
        {
            /// <summary>
            /// Called for each type named in the file; every type must resolve locally and pass
            /// IsAllowed, otherwise deserialization stops with a SerializationException, which
            /// ImportPresets catches and logs.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Unexpected type in custom presets : " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Recursive allow-list: array element types and every generic argument must pass too,
            /// so List&lt;Preset&gt; is accepted only because both List&lt;&gt; (core library,
            /// System.Collections.Generic) and Preset (this assembly) are allowed.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                // Delegates and their serialization holder are refused even if another rule would
                // admit them, since reading one back binds a method to call.
                if (typeof(Delegate).IsAssignableFrom(type) || type.FullName == "System.DelegateSerializationHolder")
                {
                    return false;
                }

                if (type.IsGenericType)
                {
                    foreach (var argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                        {
                            return false;
                        }
                    }
                }

                if (type.Assembly == typeof(Presets).Assembly)
                {
                    return true;
                }

                // From the core library only the System and System.Collections.Generic namespaces
                // are admitted; any other core-library type is refused.
                if (type.Assembly == typeof(object).Assembly)
                {
                    return type.Namespace == "System" || type.Namespace == "System.Collections.Generic";
                }

                return false;
            }
        }

        #endregion
    }
}
