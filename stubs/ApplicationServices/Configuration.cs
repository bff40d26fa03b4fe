// Stand-in for the host CAD program's user configuration (Autodesk.AutoCAD.ApplicationServices): dialog sections
// of named values, kept in a text file of the user's profile (one "section/key<TAB>type<TAB>value" a line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial interface IConfigurationSection : IDisposable
    {
        object ReadProperty(string name, object defaultValue);
        void WriteProperty(string name, object value);
        IConfigurationSection CreateSubsection(string name);
    }

    public sealed partial class UserConfigurationManager
    {
        /// <summary>The file that keeps the sections.</summary>
        public static string FileName { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HostStandIn", "profile.txt");

        /// <summary>The section named by the dialog's ConfigurationSectionName attribute, else by its class name.</summary>
        public IConfigurationSection OpenDialogSection(object dialog)
        {
            Type type = dialog.GetType();
            ConfigurationSectionNameAttribute name = (ConfigurationSectionNameAttribute)Attribute.GetCustomAttribute(type, typeof(ConfigurationSectionNameAttribute));
            return new Section("Dialogs/" + (name != null ? name.Name : type.Name));
        }

        /// <summary>A section of the host's own settings.</summary>
        internal static IConfigurationSection OpenSection(string name) => new Section(name);

        private sealed class Section : IConfigurationSection
        {
            private readonly string path;

            public Section(string path) { this.path = path; }

            /// <summary>The stored value in the type of the default, or the default when none is stored.</summary>
            public object ReadProperty(string name, object defaultValue)
            {
                if (!Load().TryGetValue(path + "/" + name, out string stored)) return defaultValue;
                string[] parts = stored.Split(new[] { '\t' }, 2);
                Type type = defaultValue != null ? defaultValue.GetType() : Type.GetType(parts[0]) ?? typeof(string);
                return Convert.ChangeType(parts[1], type, CultureInfo.InvariantCulture);
            }

            public void WriteProperty(string name, object value)
            {
                Dictionary<string, string> all = Load();
                all[path + "/" + name] = value.GetType().FullName + "\t" + Convert.ToString(value, CultureInfo.InvariantCulture);
                Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                File.WriteAllLines(FileName, all.Select(e => e.Key + "\t" + e.Value));
            }

            public IConfigurationSection CreateSubsection(string name) => new Section(path + "/" + name);

            public void Dispose() { }

            private static Dictionary<string, string> Load()
            {
                Dictionary<string, string> all = new Dictionary<string, string>();
                if (File.Exists(FileName))
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        string[] parts = line.Split(new[] { '\t' }, 2);
                        if (parts.Length == 2) all[parts[0]] = parts[1];
                    }
                return all;
            }
        }
    }

    public static partial class Application
    {
        public static UserConfigurationManager UserConfigurationManager { get; } = new UserConfigurationManager();

        /// <summary>Graphics are not rebuilt: nothing to update.</summary>
        public static void UpdateScreen() { }
    }

    /// <summary>The document's transaction manager: the drawing's own, with the graphics flush of the editor.</summary>
    public sealed partial class TransactionManager : DatabaseServices.TransactionManager
    {
        internal TransactionManager(DatabaseServices.Database database) : base(database) { }

        /// <summary>Graphics are not rebuilt: nothing to flush.</summary>
        public void EnableGraphicsFlush(bool doIt) { }
        public void FlushGraphics() { }
    }

    public sealed partial class Document
    {
        public TransactionManager TransactionManager => (TransactionManager)Database.TransactionManager;
    }
}
