namespace PPHelper
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.1.0.0")]
    internal sealed partial class AppSettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static AppSettings defaultInstance = ((AppSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AppSettings())));

        public static AppSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RPC_ID
        {
            get
            {
                return ((string)(this["RPC_ID"]));
            }
            set
            {
                this["RPC_ID"] = value;
            }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RPC_BIND_INFO
        {
            get
            {
                return ((string)(this["RPC_BIND_INFO"]));
            }
            set
            {
                this["RPC_BIND_INFO"] = value;
            }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("no")]
        public string RPC_REGISTERED
        {
            get
            {
                return ((string)(this["RPC_REGISTERED"]));
            }
            set
            {
                this["RPC_REGISTERED"] = value;
            }
        }
    }
}
