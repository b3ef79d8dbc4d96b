using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace HeadCalibrationTool.Properties
{

    /// <summary>
    /// Strongly typed application setting class  get/set. Generated with Visual Studio.
    /// Settings accessed from Settings.Default by just its properties names
    /// Double actions such as Settings.Default.Save(), Settings.Default.Reset() are absolutely valid.
    /// </summary>
    [CompilerGenerated]
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]   
        public string SelectedServerID {
            get {
                return ((string)(this["SelectedServerID"]));
            }
            set {
                this["SelectedServerID"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsUpgradeRequired {
            get {
                return ((bool)(this["IsUpgradeRequired"]));
            }
            set {
                this["IsUpgradeRequired"] = value;
            }
        }

    }
}
