using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using HeadCalibrationTool.Properties;

namespace HeadCalibrationTool
{
    /// <summary>
    /// Server that can be selected from drop down in SelectServerWindow
    /// </summary>
    [Serializable]
    public class SupportedServer
    {
        /// <summary>
        /// ID is the value saved in settings and matched case-insensitively by Current. Renaming an
        /// ID makes a saved choice match no server.
        /// </summary>
        public string ID { get; private set; }
        public string DisplayName { get; private set; }
        public string ServerName { get; private set; }
        public string DbName { get; private set; }

        /// <summary>
        /// List of supported servers
        /// </summary>
        public static SupportedServer[] All { get; } = new[]
        {
                    new SupportedServer { ID = "WELSANIX-Production",  ServerName ="mes-db01.example",   DbName = "UK11-MES",     DisplayName = "WELSANIX"   },
                    new SupportedServer { ID = "DORVAREN-Production",  ServerName ="mes-db02.example",   DbName = "MDOPS-MES",    DisplayName = "DORVAREN"   }
        };
    }

    /// <summary>
    /// Indicate current selected server in the app, kept as a singleton.
    /// </summary>
    public class CurrentSelectedServer: INotifyPropertyChanged
    {
        /// <summary>
        /// Created when the type is first used, so the settings subscription exists before anyone
        /// reads Current.
        /// </summary>
        private static CurrentSelectedServer _instance = new CurrentSelectedServer();
       
        /// <summary>
        /// Instance of a singleton is used across the whole app
        /// </summary>
        public static CurrentSelectedServer Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Primary constructor is made private to ensure a singleton
        /// </summary>
        private CurrentSelectedServer()
        {
            // The handler stays subscribed for the life of the app, because the instance is held
            // in a static field.
            Settings.Default.PropertyChanged += new PropertyChangedEventHandler(Default_PropertyChanged);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Current server. Taking directly from settings value.
        /// </summary>
        public SupportedServer Current
        {
            get
            {
                // The setting defaults to an empty string. Until a server is saved, or if the
                // saved ID is no longer listed, this returns null.
                string currentSelectedServer = Settings.Default.SelectedServerID;
                return SupportedServer.All.FirstOrDefault(ss => String.Equals(ss.ID, currentSelectedServer, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Any settings change raises Current, not only SelectedServerID. For example, a change to
        /// IsUpgradeRequired also notifies listeners.
        /// </summary>
        void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //Change of Current means change of derived Settings.Default.SelectedServerID
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Current"));
        }
    }
}
