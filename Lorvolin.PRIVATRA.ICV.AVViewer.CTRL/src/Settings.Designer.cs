namespace Lorvolin.PRIVATRA.ICV.AVViewer.CTRL.Properties
{
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.6.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default
        {
            get;
        } = ((Settings)(Synchronized(new Settings())));
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DistortionMode
        {
            get
            {
                return ((string)(this["DistortionMode"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DistortionParamX
        {
            get
            {
                return ((string)(this["DistortionParamX"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DistortionParamY
        {
            get
            {
                return ((string)(this["DistortionParamY"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DistortionParamZoom
        {
            get
            {
                return ((string)(this["DistortionParamZoom"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DistortionParamFocus
        {
            get
            {
                return ((string)(this["DistortionParamFocus"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string RollingDegree
        {
            get
            {
                return ((string)(this["RollingDegree"]));
            }
        }
    }
}
