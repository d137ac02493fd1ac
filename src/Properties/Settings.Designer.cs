namespace RenteLix.Properties
{
    /// <summary>
    /// The user settings that MainDialog loads at start and saves on close. The defaults are
    /// the values that InitializeComponent gives the controls.
    /// </summary>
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
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public double MaxAcceleration
        {
            get
            {
                return ((double)(this["MaxAcceleration"]));
            }
            set
            {
                this["MaxAcceleration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public double WaypointDistanceTo
        {
            get
            {
                return ((double)(this["WaypointDistanceTo"]));
            }
            set
            {
                this["WaypointDistanceTo"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public double WaypointDistanceFrom
        {
            get
            {
                return ((double)(this["WaypointDistanceFrom"]));
            }
            set
            {
                this["WaypointDistanceFrom"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public double AutostartDist
        {
            get
            {
                return ((double)(this["AutostartDist"]));
            }
            set
            {
                this["AutostartDist"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Autostart
        {
            get
            {
                return ((bool)(this["Autostart"]));
            }
            set
            {
                this["Autostart"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double CrossTrackDist
        {
            get
            {
                return ((double)(this["CrossTrackDist"]));
            }
            set
            {
                this["CrossTrackDist"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double CrossTrackDistMin
        {
            get
            {
                return ((double)(this["CrossTrackDistMin"]));
            }
            set
            {
                this["CrossTrackDistMin"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MonitorCrossTrack
        {
            get
            {
                return ((bool)(this["MonitorCrossTrack"]));
            }
            set
            {
                this["MonitorCrossTrack"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public double PauseDistance
        {
            get
            {
                return ((double)(this["PauseDistance"]));
            }
            set
            {
                this["PauseDistance"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoPause
        {
            get
            {
                return ((bool)(this["AutoPause"]));
            }
            set
            {
                this["AutoPause"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double BankLimit
        {
            get
            {
                return ((double)(this["BankLimit"]));
            }
            set
            {
                this["BankLimit"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BankLimitActive
        {
            get
            {
                return ((bool)(this["BankLimitActive"]));
            }
            set
            {
                this["BankLimitActive"] = value;
            }
        }
    }
}
