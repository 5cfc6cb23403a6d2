/*
 * Gives typed access to the program's per-user settings. Each property reads and writes one named
 * entry through the string indexer of ApplicationSettingsBase and casts the result to the
 * property's type. The DefaultSettingValue strings are converted to that type when no stored value
 * exists, so "0" becomes the int 0 and "True" becomes the bool true. Changes stay in memory until
 * Save() is called on the same instance. The preview form creates its own instance and saves after
 * each change it makes.
 */
namespace PassbildGenerator.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Shared instance behind Default; Synchronized makes access to its indexer thread-safe.
        /// The preview form constructs a separate Settings instead, so unsaved changes made on one
        /// instance are not seen through the other.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                // Returns the same synchronized instance on every call; it is created when the
                // class is first used.
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Stored as an int with default 0. The getter's cast unboxes the stored value, so the
        /// entry must hold an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BildModus {
            get {
                return ((int)(this["BildModus"]));
            }
            set {
                // Assignment only changes the in-memory value; it reaches the user's configuration
                // file when Save() is called.
                this["BildModus"] = value;
            }
        }
        
        /// <summary>
        /// The default text "True" is converted to the bool true on first read.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HochFormat {
            get {
                return ((bool)(this["HochFormat"]));
            }
            set {
                this["HochFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int Maske {
            get {
                return ((int)(this["Maske"]));
            }
            set {
                this["Maske"] = value;
            }
        }
        
        /// <summary>
        /// Winkel, Zoom and Move are kept as text, with defaults "0.5", "5x" and "1Px". Any
        /// conversion to numbers therefore happens where they are read, not here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public string Winkel {
            get {
                return ((string)(this["Winkel"]));
            }
            set {
                this["Winkel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5x")]
        public string Zoom {
            get {
                return ((string)(this["Zoom"]));
            }
            set {
                this["Zoom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1Px")]
        public string Move {
            get {
                return ((string)(this["Move"]));
            }
            set {
                this["Move"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindowState {
            get {
                return ((int)(this["WindowState"]));
            }
            set {
                this["WindowState"] = value;
            }
        }
        
        /// <summary>
        /// Doubles defaulting to 1.0; the attribute text "1" is converted according to the
        /// property's type.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double dFreieBewerbungBreite {
            get {
                return ((double)(this["dFreieBewerbungBreite"]));
            }
            set {
                this["dFreieBewerbungBreite"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double dFreieBewerbungHoehe {
            get {
                return ((double)(this["dFreieBewerbungHoehe"]));
            }
            set {
                this["dFreieBewerbungHoehe"] = value;
            }
        }
        
        /// <summary>
        /// The preview form's constructor reads this value to set its border checkbox, and the form
        /// writes and saves it whenever the checkbox changes. The default false means a fresh
        /// profile starts without a border.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MitRand {
            get {
                return ((bool)(this["MitRand"]));
            }
            set {
                this["MitRand"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool bFGS {
            get {
                return ((bool)(this["bFGS"]));
            }
            set {
                this["bFGS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LadePfad {
            get {
                return ((string)(this["LadePfad"]));
            }
            set {
                this["LadePfad"] = value;
            }
        }
        
        /// <summary>
        /// Empty by default; the preview form replaces empty with the desktop folder and later
        /// stores the folder of the last saved file.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SpeicherPfad {
            get {
                return ((string)(this["SpeicherPfad"]));
            }
            set {
                this["SpeicherPfad"] = value;
            }
        }
    }
}
