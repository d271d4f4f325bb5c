namespace EvviRen.Properties
{
    using System.Configuration;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The user settings of the main window: its size, position and state from the last run.
    /// The defaults open a normal window near the top left corner of the screen.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1024, 768")]
        public Size LastWindowSize
        {
            get { return (Size)this["LastWindowSize"]; }
            set { this["LastWindowSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("40, 40")]
        public Point LastWindowPos
        {
            get { return (Point)this["LastWindowPos"]; }
            set { this["LastWindowPos"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Normal")]
        public FormWindowState LastWindowState
        {
            get { return (FormWindowState)this["LastWindowState"]; }
            set { this["LastWindowState"] = value; }
        }
    }
}
