namespace RenlaLin.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string tenantClientId
        {
            get
            {
                return ((string)(this["tenantClientId"]));
            }
            set
            {
                this["tenantClientId"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string tenantAccessTokenId
        {
            get
            {
                return ((string)(this["tenantAccessTokenId"]));
            }
            set
            {
                this["tenantAccessTokenId"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string masterAccessTokenId
        {
            get
            {
                return ((string)(this["masterAccessTokenId"]));
            }
            set
            {
                this["masterAccessTokenId"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool authorized
        {
            get
            {
                return ((bool)(this["authorized"]));
            }
            set
            {
                this["authorized"] = value;
            }
        }
    }
}
