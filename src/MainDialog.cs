/*
 * Runs a Windows Forms window that connects to the simulator through SimConnect and raises or
 * lowers the simulation rate while a flight plan is active. A one-second timer retries the
 * connection. Once connected, initDataRequest registers events, hotkeys, a menu and the aircraft
 * data layout. A per-second INITIALIZE_LOOP request then steps the rate back to 1 and hands over
 * to the per-second USER_DATA_LOOP. That loop checks distance to the nearest waypoint, bank and
 * route deviation against the user's limits, then halves or doubles the rate; it can also start
 * acceleration automatically, stop it near the last waypoint, or pause the simulator. Simulator
 * messages arrive through DefWndProc on the window's thread, so every handler shares the form's
 * fields. Limits are read from Settings at construction and written back on closing.
 */
using LockheedMartin.Prepar3D.SimConnect;
using RenteLix.Properties;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace RenteLix
{
    public class MainDialog : Form
    {
        public static string simName = "P3D";
        /// <summary>
        /// Used in the name of the settings and log folder and in the window title.
        /// </summary>
        public static string configDirSuffix = "_P3D_V3";
        /// <summary>
        /// Feet per nautical mile; every waypoint distance in feet is divided by this, so 30380.6
        /// ft / 6076.12 gives 5 nm.
        /// </summary>
        public static double NmInFeet = 6076.12;
        public static double FeetInMeters = 0.3048;
        public static double FeetPerSecondInKnots = 0.592484;
        public static double KnotsInFeetPerSecond = 1.68781;
        public static double GalInLb = 8.339726;

        /// <summary>
        /// Request ids echoed back in dwRequestID. USER_DATA_LOOP is the per-second monitoring
        /// stream, INITIALIZE_LOOP the per-second stream that resets the rate, and
        /// FLIGHTPLAN_ACTIVE the one-shot system-state query.
        /// </summary>
        public enum DATA_REQUESTS
        {
            NO_REQUEST = 0,
            USER_DATA_LOOP = 1,
            INITIALIZE_LOOP,
            FLIGHTPLAN_ACTIVE,
        };



        public enum DEFINITIONS
        {
            AC_POSITIONSTRUCT,
        };

        private enum INPUT_GROUPS
        {
            INPUT_GROUP_0 = 0,
        };

        /// <summary>
        /// Client event ids 0 to 6, shared by the system-event subscriptions (PAUSE,
        /// FLIGHTPLAN_ENABLED, FLIGHTPLAN_DISABLED) and by the key events mapped in
        /// initDataRequest.
        /// </summary>
        public enum EVENTS
        {
            PAUSE,
            FLIGHTPLAN_ENABLED,
            FLIGHTPLAN_DISABLED,
            SIM_RATE,
            MINUS,
            PLUS,
            PAUSE_ON,
        };

        public enum NOTIFICATION_GROUPS
        {
            GROUP0,
        };

        /// <summary>
        /// Starting at 200 and 300 keeps these ids apart from EVENTS (0 to 6), because all three
        /// arrive in the single uEventID switch of simconnect_OnRecvEvent.
        /// </summary>
        public enum MENU_EVENTS
        {
            TOP_MENU = 200,
            ACCEL_ON,
            ACCEL_OFF
        };

        public enum INPUT_EVENTS
        {
            NOOP = 300,
            ACCEL_ON,
            ACCEL_OFF
        };

        /// <summary>
        /// Backing field of the lazily created Instance; it is set back to null when the window
        /// closes.
        /// </summary>
        static MainDialog instance = null;

        public string version;

        /// <summary>
        /// Window message id passed to the SimConnect constructor; DefWndProc turns each message
        /// with this id into a ReceiveMessage call.
        /// </summary>
        const int WM_USER_SIMCONNECT = 0x0346;

        SimConnect simconnect = null;

        /// <summary>
        /// Field order and sizes must match the AddToDataDefinition calls in initDataRequest one
        /// for one: six 8-byte doubles, then an 8-byte integer, packed to 56 bytes. Units are
        /// degrees for position, feet for altitude, radians for heading and bank, and meters for
        /// cross-track distance.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct acPositionStruct
        {
            [MarshalAs(UnmanagedType.R8)]
            public double latitude;
            [MarshalAs(UnmanagedType.R8)]
            public double longitude;
            [MarshalAs(UnmanagedType.R8)]
            public double altitude;
            [MarshalAs(UnmanagedType.R8)]
            public double heading;
            [MarshalAs(UnmanagedType.R8)]
            public double bank;
            [MarshalAs(UnmanagedType.R8)]
            public double crossTrackDist;
            [MarshalAs(UnmanagedType.I8)]
            public long simulationRate;
        };

        /// <summary>
        /// Last sample from USER_DATA_LOOP; the decision code in the same call reads heading, bank
        /// and cross-track from it.
        /// </summary>
        acPositionStruct acPosition;

        SIMULATOR actualSim;
        GeoLocation userPosition = new GeoLocation(0.0f, 0.0f);

        bool AccelerationActive = false;
        bool Autostart = false;

        FlightPlan currentFlightPlan = null;

        System.Windows.Forms.Timer connectionTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Counts failed connection attempts, one per timer tick; after 601 failures the timer
        /// stops.
        /// </summary>
        int errorTimeout = 0;

        double maxAcceleration;
        double waypointDistanceTo;
        double waypointDistanceFrom;
        double bankLimit;
        bool bankLimitActive;
        double autostartDistance;
        double crossTrackDistance;
        double crossTrackDistanceMin;
        bool MonitorCrossTrack;
        double pauseDistance;
        bool AutoPause;
        /// <summary>
        /// Set once auto pause has fired for the current plan, so the pause is sent only once. It
        /// is cleared when a plan loads or the pause distance changes.
        /// </summary>
        bool autoPauseTriggered;

        bool SimPaused = false;

        string logFileName;

        /// <summary>
        /// Rate the client believes is set, updated from newSimRate at the start of each
        /// USER_DATA_LOOP sample. newSimRate holds the rate expected after the last halve or double
        /// command.
        /// </summary>
        long lastSimRate = 0;
        long newSimRate = 0;

        MainDialog()
        {
            // Builds Major.MM bBB from the entry assembly version: 1.5.7 gives "1.05 b07".
            version = Assembly.GetEntryAssembly().GetName().Version.Major + "." + make2Digits(Assembly.GetEntryAssembly().GetName().Version.Minor) + " b" + make2Digits(Assembly.GetEntryAssembly().GetName().Version.Build);

            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "RenteLix" + configDirSuffix + " Files";
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            // One log per launch, named by start time: a start at 09:05:07 writes
            // RenteLix_log_090507.txt in Documents\RenteLix_P3D_V3 Files.
            logFileName = path + Path.DirectorySeparatorChar;
            logFileName += "RenteLix_log_";
            logFileName += make2Digits(DateTime.Now.Hour);
            logFileName += make2Digits(DateTime.Now.Minute);
            logFileName += make2Digits(DateTime.Now.Second);
            logFileName += ".txt";

            InitializeComponent();

            this.Text = "RenteLix (" + version + configDirSuffix + ")";

            // Both buttons stay disabled until a flight plan becomes active.
            this.setButtons(false, false);

            FormClosing += new FormClosingEventHandler(LocalFormClosing);

            // The first connection attempt comes one second after start, then one every second
            // until it succeeds.
            connectionTimer.Tick += new EventHandler(connectionTimer_Tick);
            connectionTimer.Interval = 1000;

            pbRec.Image = Resources.led_circle_yellow_bright;

            connectionTimer.Start();



            // The fields are filled before the controls below. Each ValueChanged or CheckedChanged
            // handler fired by those assignments therefore reads back the same value;
            // nudMaxAccel_ValueChanged sees newValue equal to maxAcceleration and changes nothing.
            // A stored value outside a control's Minimum to Maximum range makes the Value
            // assignment throw.
            maxAcceleration = Settings.Default.MaxAcceleration;
            waypointDistanceTo = Settings.Default.WaypointDistanceTo;
            waypointDistanceFrom = Settings.Default.WaypointDistanceFrom;
            autostartDistance = Settings.Default.AutostartDist;
            Autostart = Settings.Default.Autostart;
            crossTrackDistance = Settings.Default.CrossTrackDist;
            crossTrackDistanceMin = Settings.Default.CrossTrackDistMin;
            MonitorCrossTrack = Settings.Default.MonitorCrossTrack;
            pauseDistance = Settings.Default.PauseDistance;
            AutoPause = Settings.Default.AutoPause;
            bankLimit = Settings.Default.BankLimit;
            bankLimitActive = Settings.Default.BankLimitActive;

            nudMaxAccel.Value = Convert.ToDecimal(maxAcceleration);
            nudDistanceTo.Value = Convert.ToDecimal(waypointDistanceTo);
            nudDistanceFrom.Value = Convert.ToDecimal(waypointDistanceFrom);
            nudActivationDist.Value = Convert.ToDecimal(autostartDistance);
            nudCrossTrack.Value = Convert.ToDecimal(crossTrackDistance);
            nudCrossTrackMin.Value = Convert.ToDecimal(crossTrackDistanceMin);
            nudPause.Value = Convert.ToDecimal(pauseDistance);
            nudBankAngle.Value = Convert.ToDecimal(bankLimit);

            rbDistance.Checked = !bankLimitActive;
            rbBankAngle.Checked = bankLimitActive;

            rbAuto.Checked = Autostart;
            rbManual.Checked = !Autostart;

            cbCrossTrack.Checked = MonitorCrossTrack;

            cbPause.Checked = AutoPause;

            lbState.Text = "Connecting";
        }

        /// <summary>
        /// Saves every limit before asking for confirmation, so the settings are written even when
        /// the user answers No and the window stays open.
        /// </summary>
        private void LocalFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Settings.Default.MaxAcceleration = maxAcceleration;
            Settings.Default.WaypointDistanceTo = waypointDistanceTo;
            Settings.Default.WaypointDistanceFrom = waypointDistanceFrom;
            Settings.Default.AutostartDist = autostartDistance;
            Settings.Default.Autostart = Autostart;
            Settings.Default.CrossTrackDist = crossTrackDistance;
            Settings.Default.CrossTrackDistMin = crossTrackDistanceMin;
            Settings.Default.MonitorCrossTrack = MonitorCrossTrack;
            Settings.Default.PauseDistance = pauseDistance;
            Settings.Default.AutoPause = AutoPause;
            Settings.Default.BankLimit = bankLimit;
            Settings.Default.BankLimitActive = bankLimitActive;

            Settings.Default.Save();

            if (MessageBox.Show("Do you really want to quit?", "RenteLix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                if (simconnect != null)
                {
                    // Stops the data stream and disposes the connection before the window goes
                    // away.
                    buttonDisconnect_Click(sender, e);
                }
                instance = null;
            }
        }

        /// <summary>
        /// SimConnect signals pending data with WM_USER_SIMCONNECT. ReceiveMessage then runs the
        /// subscribed OnRecv handlers on this window's thread, so they can update controls
        /// directly. Any exception from a handler is logged by stack trace only.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_USER_SIMCONNECT)
                {
                    if (simconnect != null)
                    {
                        simconnect.ReceiveMessage();
                    }
                }
                else
                {
                    base.DefWndProc(ref m);
                }
            }
            catch (Exception e)
            {
                logIt(e.StackTrace);
            }
        }

        /// <summary>
        /// Creates the window on first access. After a close resets instance to null, the next
        /// access builds a fresh window that reads Settings again.
        /// </summary>
        public static MainDialog Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainDialog();
                }
                return instance;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            instance = null;
            Close();
        }

        void setButtons(bool bStart, bool bStop)
        {
            bStartAccel.Enabled = bStart;
            this.bStop.Enabled = bStop;
        }

        /// <summary>
        /// Runs every second while the timer is enabled. With no connection it tries once to open
        /// one, register all definitions and start INITIALIZE_LOOP. Any failure in that sequence
        /// counts one error. When simconnect is set, the tick only checks the error counter, so the
        /// timer runs idle until something nulls simconnect, and then the next tick reconnects.
        /// </summary>
        void connectionTimer_Tick(object sender, EventArgs e)
        {
            if (simconnect == null)
            {
                try
                {
                    simconnect = new SimConnect("RenteLix", this.Handle, WM_USER_SIMCONNECT, null, 0);

                    this.setButtons(false, false);

                    // The data definition must be registered before the request below refers to
                    // AC_POSITIONSTRUCT.
                    initDataRequest();

                    simconnect.RequestDataOnSimObject(DATA_REQUESTS.INITIALIZE_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                                                            SIMCONNECT_PERIOD.SECOND,
                                                            SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                                                            0, 0, 0);

                    // Stopping here keeps later ticks from opening a second connection;
                    // simconnect_OnRecvOpen restarts the timer once the simulator answers.
                    connectionTimer.Stop();

                    pbRec.Image = Resources.led_circle_green_dark;
                    lbState.Text = "No FlightPlan";
                }
                catch
                {
                    errorTimeout++;
                }
            }
            // With a one-second interval, 601 failed attempts take about ten minutes before the
            // user is told and retries end.
            if (errorTimeout > 600)
            {
                Cursor.Current = Cursors.Default;
                connectionTimer.Stop();
                MessageBox.Show("Unable to connect to simulator!" + Environment.NewLine + "Please try again!",
                    "RenteLix", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                closeConnection();
                setButtons(true, false);
            }
        }

        public void buttonDisconnect_Click(object sender, EventArgs e)
        {
            closeConnection();
            setButtons(false, false);
        }

        /// <summary>
        /// Cancels USER_DATA_LOOP and disposes the connection. If either call throws, the reference
        /// is still dropped, so the next timer tick starts over with a new connection.
        /// </summary>
        void closeConnection()
        {
            try
            {

                if (simconnect != null)
                {
                    simconnect.RequestDataOnSimObject(DATA_REQUESTS.USER_DATA_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                        SIMCONNECT_PERIOD.NEVER,
                        SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                        0, 0, 0);
                    simconnect.Dispose();
                    simconnect = null;
                }
            }
            catch
            {
                simconnect = null;
            }
        }

        void initDataRequest()
        {
            // A new connection starts as unpaused; the Pause system event sets the real state
            // later.
            SimPaused = false;

            try
            {
                // listen to connect and quit msgs
                simconnect.OnRecvOpen += new SimConnect.RecvOpenEventHandler(simconnect_OnRecvOpen);
                simconnect.OnRecvQuit += new SimConnect.RecvQuitEventHandler(simconnect_OnRecvQuit);

                // listen to exceptions
                simconnect.OnRecvException += new SimConnect.RecvExceptionEventHandler(simconnect_OnRecvException);

                // listen for events
                simconnect.SubscribeToSystemEvent(EVENTS.PAUSE, "Pause");

                simconnect.OnRecvEvent += new SimConnect.RecvEventEventHandler(simconnect_OnRecvEvent);

                simconnect.OnRecvSystemState += new SimConnect.RecvSystemStateEventHandler(simconnect_OnRecvSystemState);

                simconnect.OnRecvEventFilename += new SimConnect.RecvEventFilenameEventHandler(simconnect_OnRecvEventFilename);

                simconnect.SubscribeToSystemEvent(EVENTS.FLIGHTPLAN_ENABLED, "FlightPlanActivated");

                simconnect.SubscribeToSystemEvent(EVENTS.FLIGHTPLAN_DISABLED, "FlightPlanDeactivated");

                simconnect.MapClientEventToSimEvent(EVENTS.MINUS, "MINUS");
                // MINUS, PLUS, SIM_RATE and PAUSE_ON go into GROUP0 so TransmitClientEvent can
                // send them with GROUPID_IS_PRIORITY.
                simconnect.AddClientEventToNotificationGroup(NOTIFICATION_GROUPS.GROUP0, EVENTS.MINUS, false);

                simconnect.MapClientEventToSimEvent(EVENTS.PLUS, "PLUS");
                simconnect.AddClientEventToNotificationGroup(NOTIFICATION_GROUPS.GROUP0, EVENTS.PLUS, false);

                simconnect.MapClientEventToSimEvent(EVENTS.SIM_RATE, "SIM_RATE");
                simconnect.AddClientEventToNotificationGroup(NOTIFICATION_GROUPS.GROUP0, EVENTS.SIM_RATE, false);

                simconnect.MapClientEventToSimEvent(EVENTS.PAUSE_ON, "PAUSE_ON");
                simconnect.AddClientEventToNotificationGroup(NOTIFICATION_GROUPS.GROUP0, EVENTS.PAUSE_ON, false);

                // The menu starts with the "on" entry. Each start or stop of acceleration deletes
                // one sub-item and adds the other, so only one of ACCEL_ON and ACCEL_OFF is listed
                // at a time.
                simconnect.MenuAddItem("RenteLix", MENU_EVENTS.TOP_MENU, (uint)MENU_EVENTS.TOP_MENU);
                simconnect.MenuAddSubItem(MENU_EVENTS.TOP_MENU, "Auto acceleration on", MENU_EVENTS.ACCEL_ON, (uint)MENU_EVENTS.ACCEL_ON);

                // Mapping to an empty name makes these private client events with no simulator
                // action of their own.
                simconnect.MapClientEventToSimEvent(INPUT_EVENTS.NOOP, "");
                simconnect.MapClientEventToSimEvent(INPUT_EVENTS.ACCEL_ON, "");
                simconnect.MapClientEventToSimEvent(INPUT_EVENTS.ACCEL_OFF, "");

                // Key down on Shift+F9 sends ACCEL_ON and Shift+F10 sends ACCEL_OFF; key up sends
                // NOOP, which simconnect_OnRecvEvent ignores.
                simconnect.MapInputEventToClientEvent(INPUT_GROUPS.INPUT_GROUP_0, "Shift+F9", INPUT_EVENTS.ACCEL_ON, 1, INPUT_EVENTS.NOOP, 1, true);
                simconnect.MapInputEventToClientEvent(INPUT_GROUPS.INPUT_GROUP_0, "Shift+F10", INPUT_EVENTS.ACCEL_OFF, 1, INPUT_EVENTS.NOOP, 1, true);


                simconnect.AddClientEventToNotificationGroup(INPUT_GROUPS.INPUT_GROUP_0, INPUT_EVENTS.NOOP, false);
                simconnect.AddClientEventToNotificationGroup(INPUT_GROUPS.INPUT_GROUP_0, INPUT_EVENTS.ACCEL_ON, true);
                simconnect.AddClientEventToNotificationGroup(INPUT_GROUPS.INPUT_GROUP_0, INPUT_EVENTS.ACCEL_OFF, true);


                simconnect.SetInputGroupState(INPUT_GROUPS.INPUT_GROUP_0, (uint)SIMCONNECT_STATE.ON);

                // make this priority the default priority for events with the keyboard IDs
                simconnect.SetInputGroupPriority(INPUT_GROUPS.INPUT_GROUP_0, SimConnect.SIMCONNECT_GROUP_PRIORITY_HIGHEST_MASKABLE);

                // The order of these seven calls sets the byte layout and must stay in step with
                // the fields of acPositionStruct.
                simconnect.AddToDataDefinition(DEFINITIONS.AC_POSITIONSTRUCT, "Plane Latitude", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.AC_POSITIONSTRUCT, "Plane Longitude", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.AC_POSITIONSTRUCT, "Plane Altitude", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);

                simconnect.AddToDataDefinition(DEFINITIONS.AC_POSITIONSTRUCT, "PLANE HEADING DEGREES TRUE", "radians", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                simconnect.AddToDataDefinition(DEFINITIONS.AC_POSITIONSTRUCT, "PLANE BANK DEGREES", "radians", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);


                simconnect.AddToDataDefinition(DEFINITIONS.AC_POSITIONSTRUCT, "GPS WP CROSS TRK", "Meters", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);


                simconnect.AddToDataDefinition(DEFINITIONS.AC_POSITIONSTRUCT, "SIMULATION RATE", "Number", SIMCONNECT_DATATYPE.INT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);


                // Lets dwData[0] of each sample be cast straight to acPositionStruct.
                simconnect.RegisterDataDefineStruct<acPositionStruct>(DEFINITIONS.AC_POSITIONSTRUCT);

                simconnect.OnRecvSimobjectData += new SimConnect.RecvSimobjectDataEventHandler(simconnect_OnRecvSimobjectData);

                // Asks for the plan already loaded at connect time; the answer comes to
                // simconnect_OnRecvSystemState with FLIGHTPLAN_ACTIVE.
                simconnect.RequestSystemState(DATA_REQUESTS.FLIGHTPLAN_ACTIVE, "FlightPlan");

            }
            catch (COMException ex)
            {
                logIt(ex.Message);
            }
        }

        /// <summary>
        /// Classifies the simulator. An application name containing "lockheed" in any case is
        /// matched against V5, V4, V3 and V2 in that order, falling back to P3D_V1. Any other name
        /// is classed by dwApplicationBuildMajor: above 200000 gives SIMULATOR.MSFS, above 61637
        /// gives SIMULATOR.FSX_SE, and anything else SIMULATOR.FSX.
        /// </summary>
        private void simconnect_OnRecvOpen(SimConnect sender, SIMCONNECT_RECV_OPEN data)
        {
            if (data.szApplicationName.ToLower().Contains("Lockheed".ToLower()))
            {
                if (data.szApplicationName.ToLower().Contains("V5".ToLower()))
                {
                    actualSim = SIMULATOR.P3D_V5;
                }
                else if (data.szApplicationName.ToLower().Contains("V4".ToLower()))
                {
                    actualSim = SIMULATOR.P3D_V4;
                }
                else if (data.szApplicationName.ToLower().Contains("V3".ToLower()))
                {
                    actualSim = SIMULATOR.P3D_V3;
                }
                else if (data.szApplicationName.ToLower().Contains("V2".ToLower()))
                {
                    actualSim = SIMULATOR.P3D_V2;
                }
                else
                {
                    actualSim = SIMULATOR.P3D_V1;
                }
            }
            else
            {
                if (data.dwApplicationBuildMajor > 200000)
                {
                    actualSim = SIMULATOR.MSFS;
                }
                else if (data.dwApplicationBuildMajor > 61637)
                {
                    actualSim = SIMULATOR.FSX_SE;
                }
                else
                {
                    actualSim = SIMULATOR.FSX;
                }
            }

            // Clears the failures counted during connecting and restarts the timer, which watches
            // for a later loss of the connection.
            errorTimeout = 0;
            connectionTimer.Enabled = true;
            connectionTimer.Start();
        }

        private void simconnect_OnRecvQuit(SimConnect sender, SIMCONNECT_RECV data)
        {
            // Nulled first so buttonDisconnect_Click skips the request and Dispose on a connection
            // the simulator has already closed.
            simconnect = null;

            this.buttonDisconnect_Click(sender, new EventArgs());

            Close();
        }

        /// <summary>
        /// Registers T as the layout for client data with the given id; simconnect must already be
        /// open.
        /// </summary>
        public void RegisterClientDataDefineStruct<T>(Enum dwID)
        {
            simconnect.RegisterStruct<SIMCONNECT_RECV_CLIENT_DATA, T>(dwID);
        }

        private void simconnect_OnRecvException(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data)
        {
        }

        /// <summary>
        /// Handles plan activation and deactivation. Activation first clears the plan and dims the
        /// LED. Only if the reported file exists is it parsed into a new FlightPlan, the LED
        /// brightened, Start enabled and auto pause re-armed. A missing file therefore leaves no
        /// plan and the buttons unchanged.
        /// </summary>
        private void simconnect_OnRecvEventFilename(SimConnect sender, SIMCONNECT_RECV_EVENT_FILENAME recEvent)
        {
            switch (recEvent.uEventID)
            {
                case (uint)EVENTS.FLIGHTPLAN_ENABLED:
                    currentFlightPlan = null;

                    pbRec.Image = Resources.led_circle_green_dark;

                    FileInfo fi = new FileInfo(recEvent.szFileName);

                    if (fi.Exists)
                    {
                        currentFlightPlan = new FlightPlan(fi.FullName);

                        pbRec.Image = Resources.led_circle_green_bright;
                        this.setButtons(true, false);
                        lbState.Text = "FlightPlan active";
                        autoPauseTriggered = false;
                    }


                    break;

                case (uint)EVENTS.FLIGHTPLAN_DISABLED:
                    currentFlightPlan = null;

                    // The menu shows "off" only while accelerating, so it is swapped back only in
                    // that case.
                    if (AccelerationActive)
                    {
                        simconnect.MenuDeleteSubItem(MENU_EVENTS.TOP_MENU, MENU_EVENTS.ACCEL_OFF);
                        simconnect.MenuAddSubItem(MENU_EVENTS.TOP_MENU, "Auto acceleration on", MENU_EVENTS.ACCEL_ON, (uint)MENU_EVENTS.ACCEL_ON);
                    }

                    AccelerationActive = false;

                    pbRec.Image = Resources.led_circle_green_dark;

                    this.setButtons(false, false);

                    lbState.Text = "No FlightPlan";

                    break;
            }
        }

        /// <summary>
        /// Reply to the FlightPlan query sent at connect time. A null or empty string means no plan
        /// is active, and nothing changes.
        /// </summary>
        private void simconnect_OnRecvSystemState(SimConnect sender, SIMCONNECT_RECV_SYSTEM_STATE recEvent)
        {
            switch (recEvent.dwRequestID)
            {
                case (uint)DATA_REQUESTS.FLIGHTPLAN_ACTIVE:
                    if ((recEvent.szString != null) && (recEvent.szString.Length > 0))
                    {
                        FileInfo fi = new FileInfo(recEvent.szString);
                        if (fi.Exists)
                        {
                            currentFlightPlan = new FlightPlan(fi.FullName);

                            pbRec.Image = Resources.led_circle_green_bright;
                            this.setButtons(true, false);
                            lbState.Text = "FlightPlan active";
                            autoPauseTriggered = false;
                        }
                    }

                    break;
            }
        }

        private void simconnect_OnRecvEvent(SimConnect sender, SIMCONNECT_RECV_EVENT recEvent)
        {
            switch (recEvent.uEventID)
            {
                case (uint)EVENTS.PAUSE:
                    // The Pause event carries 1 for paused; any other value counts as running.
                    if (recEvent.dwData == 1)
                    {
                        SimPaused = true;
                    }
                    else
                    {
                        SimPaused = false;
                    }

                    break;

                case (uint)MENU_EVENTS.ACCEL_ON:
                // The menu item and the hotkey share one handler, so both behave like the form's
                // Start and Stop buttons.
                case (uint)INPUT_EVENTS.ACCEL_ON:
                    bStartAccel_Click(null, null);
                    break;

                case (uint)MENU_EVENTS.ACCEL_OFF:
                case (uint)INPUT_EVENTS.ACCEL_OFF:
                    bStop_Click(null, null);
                    break;

                // Deactivation comes as a plain event without a file name; the file name handler
                // clears the plan.
                case (uint)EVENTS.FLIGHTPLAN_DISABLED:
                    simconnect_OnRecvEventFilename(sender, new SIMCONNECT_RECV_EVENT_FILENAME { uEventID = recEvent.uEventID });
                    break;
            }
        }

        /// <summary>
        /// Per-second samples. USER_DATA_LOOP runs the acceleration logic in this order: auto
        /// pause, then autostart, then the halve or double decision. INITIALIZE_LOOP nudges the
        /// rate one step toward 1 per sample and, once it reads 1, swaps itself for USER_DATA_LOOP.
        /// Any exception is logged; one raised inside Marshal also drops the connection, which the
        /// still-running timer then reopens.
        /// </summary>
        private void simconnect_OnRecvSimobjectData(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data)
        {
            try
            {
                switch ((DATA_REQUESTS)data.dwRequestID)
                {
                    case DATA_REQUESTS.USER_DATA_LOOP:
                        {
                            // While paused nothing is read or changed, including the sim-rate
                            // label.
                            if (SimPaused) return;

                            acPosition = (acPositionStruct)data.dwData[0];

                            userPosition.Latitude = acPosition.latitude;
                            userPosition.Longitude = acPosition.longitude;
                            userPosition.Altitude = acPosition.altitude;

                            if (MonitorCrossTrack) gpCrossTrack.Text = "Route deviation " + Math.Round(acPosition.crossTrackDist, 0) + " m";

                            // A commanded change is accepted on the next sample, one second after
                            // the command was sent.
                            if (lastSimRate != newSimRate)
                            {
                                lastSimRate = newSimRate;
                                lbSimRate.Text = "Current sim rate: " + lastSimRate;
                            }

                            if (currentFlightPlan != null)
                            {
                                // Distances in nautical miles from the first waypoint (distFrom)
                                // and to the last waypoint (distTo).
                                double distFrom = GeoCalc.distanceFeet(userPosition, currentFlightPlan.waypoints[0]) / NmInFeet;
                                double distTo = GeoCalc.distanceFeet(userPosition, currentFlightPlan.waypoints[currentFlightPlan.waypoints.Count - 1]) / NmInFeet;

                                // Within pauseDistance of the last waypoint: stop acceleration,
                                // let INITIALIZE_LOOP bring the rate back to 1, mark the pause as
                                // done and pause the simulator. The return skips all rate
                                // decisions for this sample.
                                if (AutoPause && !autoPauseTriggered)
                                {
                                    if (distTo <= pauseDistance)
                                    {
                                        if (AccelerationActive)
                                        {
                                            AccelerationActive = false;
                                            // Stopping USER_DATA_LOOP and starting INITIALIZE_LOOP
                                            // makes the rate fall back to 1 step by step.
                                            // USER_DATA_LOOP is then restarted with lastSimRate 1.
                                            simconnect.RequestDataOnSimObject(DATA_REQUESTS.USER_DATA_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                                                    SIMCONNECT_PERIOD.NEVER,
                                                    SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                                                    0, 0, 0);
                                            simconnect.RequestDataOnSimObject(DATA_REQUESTS.INITIALIZE_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                                                            SIMCONNECT_PERIOD.SECOND,
                                                            SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                                                            0, 0, 0);

                                            this.setButtons(true, false);

                                            simconnect.MenuDeleteSubItem(MENU_EVENTS.TOP_MENU, MENU_EVENTS.ACCEL_OFF);
                                            simconnect.MenuAddSubItem(MENU_EVENTS.TOP_MENU, "Auto acceleration on", MENU_EVENTS.ACCEL_ON, (uint)MENU_EVENTS.ACCEL_ON);
                                        }

                                        autoPauseTriggered = true;

                                        simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.PAUSE_ON, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);

                                        return;
                                    }
                                }

                                if (Autostart)
                                {
                                    if (!AccelerationActive)
                                    {
                                        // Autostart switches on after leaving the first waypoint
                                        // by more than autostartDistance. It switches off within
                                        // autostartDistance of the last waypoint, checked by the
                                        // branch below, and stays off there.
                                        if (distFrom > autostartDistance && distTo >= autostartDistance)
                                        {
                                            AccelerationActive = true;

                                            this.setButtons(false, true);

                                            simconnect.MenuDeleteSubItem(MENU_EVENTS.TOP_MENU, MENU_EVENTS.ACCEL_ON);
                                            simconnect.MenuAddSubItem(MENU_EVENTS.TOP_MENU, "Auto acceleration off", MENU_EVENTS.ACCEL_OFF, (uint)MENU_EVENTS.ACCEL_OFF);
                                        }
                                    }
                                    else
                                    {
                                        if (distTo < autostartDistance)
                                        {
                                            // Same hand-over as a manual stop: INITIALIZE_LOOP
                                            // resets the rate, then USER_DATA_LOOP resumes without
                                            // acceleration.
                                            AccelerationActive = false;
                                            simconnect.RequestDataOnSimObject(DATA_REQUESTS.USER_DATA_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                                                    SIMCONNECT_PERIOD.NEVER,
                                                    SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                                                    0, 0, 0);
                                            simconnect.RequestDataOnSimObject(DATA_REQUESTS.INITIALIZE_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                                                            SIMCONNECT_PERIOD.SECOND,
                                                            SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                                                            0, 0, 0);

                                            this.setButtons(true, false);

                                            simconnect.MenuDeleteSubItem(MENU_EVENTS.TOP_MENU, MENU_EVENTS.ACCEL_OFF);
                                            simconnect.MenuAddSubItem(MENU_EVENTS.TOP_MENU, "Auto acceleration on", MENU_EVENTS.ACCEL_ON, (uint)MENU_EVENTS.ACCEL_ON);

                                            return;
                                        }
                                    }
                                }

                                // Sign only shows the side of the route; the limits compare the
                                // size of the deviation in meters.
                                double crossTrack = Math.Abs(acPosition.crossTrackDist);

                                //find closest waypoint and bearing
                                double distance = 999999.0;
                                double waypointBearing = 0.0;

                                GeoLocation closestWaypoint = null;

                                foreach (GeoLocation wLoc in currentFlightPlan.waypoints)
                                {
                                    double dist = GeoCalc.distanceFeet(userPosition, wLoc) / NmInFeet;

                                    if (dist < distance)
                                    {
                                        closestWaypoint = wLoc;
                                        distance = dist;
                                        waypointBearing = GeoCalc.degreeBearing(userPosition, wLoc);
                                    }
                                }

                                // Angle between true heading and the bearing to the closest
                                // waypoint, in degrees. Below 90 the waypoint is ahead and
                                // waypointDistanceTo applies; otherwise it is behind and
                                // waypointDistanceFrom applies.
                                double bAngle = Math.Abs(Math.Round(GeoCalc.GetAngleBetween(GeoCalc.RadiansToDegrees(acPosition.heading), waypointBearing), 2));

                                double bank = Math.Abs(GeoCalc.RadiansToDegrees(acPosition.bank));

                                if (AccelerationActive)
                                {
                                    double maxDist = waypointDistanceFrom;
                                    if (bAngle < 90) maxDist = waypointDistanceTo;

                                    // Slow down when, in distance mode, the closest waypoint is
                                    // nearer than maxDist; when, in bank mode, bank exceeds
                                    // bankLimit; or when monitored deviation exceeds
                                    // crossTrackDistance. Example: limit 30 nm, waypoint 12 nm
                                    // ahead, rate 8 gives 4, then 2 and 1 on the following
                                    // seconds.
                                    if ((!bankLimitActive && distance < maxDist) || (bankLimitActive && bank > bankLimit) ||
                                        (MonitorCrossTrack && (crossTrack > crossTrackDistance)))
                                    {
                                        if (lastSimRate > 1)
                                        {
                                            // SIM_RATE followed by MINUS is sent as one halving
                                            // step; newSimRate records the expected result, which
                                            // lastSimRate takes on the next sample.
                                            newSimRate = lastSimRate / 2;

                                            simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.SIM_RATE, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                                            simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.MINUS, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                                        }
                                    }
                                    // Speeding up needs the distance or bank condition clear and,
                                    // when monitoring, deviation below crossTrackDistanceMin.
                                    // Between the two cross-track limits neither branch acts on
                                    // deviation: with 50 and 300 m, a deviation of 120 m holds the
                                    // current rate. A distance exactly equal to maxDist also holds
                                    // it.
                                    if (((!bankLimitActive && distance > maxDist) || (bankLimitActive && bank <= bankLimit)) &&
                                        (!MonitorCrossTrack || (crossTrack < crossTrackDistanceMin)))
                                    {
                                        // Doubling stops once the rate reaches maxAcceleration:
                                        // with a maximum of 8 the rate goes 1, 2, 4, 8 over three
                                        // seconds and then stays.
                                        if (lastSimRate < maxAcceleration)
                                        {
                                            newSimRate = lastSimRate * 2;

                                            simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.SIM_RATE, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                                            simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.PLUS, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    case DATA_REQUESTS.INITIALIZE_LOOP:
                        {
                            // Local copy only; the acPosition field used by USER_DATA_LOOP is left
                            // unchanged.
                            acPositionStruct acPosition = (acPositionStruct)data.dwData[0];


                            bool initRateChanged = false;

                            // A rate above 1 gets one decrement and a rate below 1 one increment
                            // per sample; the next sample checks again. For example 4 becomes 2,
                            // then 1.
                            if (acPosition.simulationRate > 1)
                            {
                                simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.SIM_RATE, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                                simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.MINUS, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                                initRateChanged = true;
                            }

                            if (acPosition.simulationRate < 1)
                            {
                                simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.SIM_RATE, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                                simconnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.PLUS, 1, NOTIFICATION_GROUPS.GROUP0, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                                initRateChanged = true;
                            }

                            // Only when the rate reads exactly 1 does the reset end. Both rate
                            // trackers start from 1, so later doubling and halving count from a
                            // known base.
                            if (!initRateChanged)
                            {
                                simconnect.RequestDataOnSimObject(DATA_REQUESTS.INITIALIZE_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                                    SIMCONNECT_PERIOD.NEVER,
                                    SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                                    0, 0, 0);

                                lastSimRate = 1;
                                newSimRate = 1;

                                simconnect.RequestDataOnSimObject(DATA_REQUESTS.USER_DATA_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                                    SIMCONNECT_PERIOD.SECOND,
                                    SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                                    0, 0, 0);
                            }

                        }

                        break;

                    default:
                        logIt("Unknown request ID: " + data.dwRequestID);
                        break;
                }
            }
            catch (Exception e)
            {
                logIt("simconnect_OnRecvSimobjectData EXCEPTION!");
                logIt(e.GetType().ToString());
                logIt(e.Message);
                logIt(e.StackTrace);

                if (e.StackTrace.Contains("InteropServices.Marshal"))
                {
                    buttonDisconnect_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Opens the file in append mode for each line, so a crash loses no earlier entries. The
        /// millisecond part is not padded: 5 ms is written as ".5".
        /// </summary>
        public void logIt(string s)
        {
            using (StreamWriter writer = new StreamWriter(logFileName, true))
            {
                DateTime now = DateTime.Now;
                writer.WriteLine(now + "." + now.Millisecond + " : " + s);
            }
        }

        /// <summary>
        /// Left-pads with one zero below 10: 7 gives "07" and 12 gives "12".
        /// </summary>
        private string make2Digits(int val)
        {
            string result = "" + val;
            if (val < 10)
            {
                result = "0" + result;
            }
            return result;
        }

        private void nudDistanceTo_ValueChanged(object sender, EventArgs e)
        {
            waypointDistanceTo = Convert.ToDouble(nudDistanceTo.Value);
        }

        private void nudMaxAccel_ValueChanged(object sender, EventArgs e)
        {
            double newValue = Convert.ToDouble(nudMaxAccel.Value);

            // The up/down arrows move the value by 1. This snaps the maximum to the next power of
            // two: from 4, up gives 5 and becomes 8, and down gives 3 and becomes 2. Writing Value
            // back re-enters this handler with newValue equal to maxAcceleration, which changes
            // nothing and ends the recursion. The floor is 1.
            if (newValue > maxAcceleration)
            {
                maxAcceleration *= 2;
            }
            else if (newValue < maxAcceleration && maxAcceleration > 1)
            {
                maxAcceleration /= 2;
            }

            nudMaxAccel.Value = Convert.ToDecimal(maxAcceleration);
        }

        private void bStartAccel_Click(object sender, EventArgs e)
        {
            if (currentFlightPlan == null) return;

            // Setting rbManual fires rbAuto_CheckedChanged, which turns Autostart off, so the
            // autostart branch cannot undo a manual start on the next sample.
            rbAuto.Checked = false;
            rbManual.Checked = true;

            AccelerationActive = true;

            this.setButtons(false, true);

            simconnect.MenuDeleteSubItem(MENU_EVENTS.TOP_MENU, MENU_EVENTS.ACCEL_ON);
            simconnect.MenuAddSubItem(MENU_EVENTS.TOP_MENU, "Auto acceleration off", MENU_EVENTS.ACCEL_OFF, (uint)MENU_EVENTS.ACCEL_OFF);
        }

        private void bStop_Click(object sender, EventArgs e)
        {
            // Without a plan there is nothing to stop, and USER_DATA_LOOP may not be running.
            if (currentFlightPlan == null) return;

            rbAuto.Checked = false;
            rbManual.Checked = true;

            AccelerationActive = false;

            // Same hand-over as the automatic stops: the INITIALIZE_LOOP request resets the rate
            // to 1 before monitoring resumes.
            simconnect.RequestDataOnSimObject(DATA_REQUESTS.USER_DATA_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                        SIMCONNECT_PERIOD.NEVER,
                        SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                        0, 0, 0);
            simconnect.RequestDataOnSimObject(DATA_REQUESTS.INITIALIZE_LOOP, DEFINITIONS.AC_POSITIONSTRUCT, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                                                SIMCONNECT_PERIOD.SECOND,
                                                SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT,
                                                0, 0, 0);

            this.setButtons(true, false);

            simconnect.MenuDeleteSubItem(MENU_EVENTS.TOP_MENU, MENU_EVENTS.ACCEL_OFF);
            simconnect.MenuAddSubItem(MENU_EVENTS.TOP_MENU, "Auto acceleration on", MENU_EVENTS.ACCEL_ON, (uint)MENU_EVENTS.ACCEL_ON);
        }

        private void nudActivationDist_ValueChanged(object sender, EventArgs e)
        {
            autostartDistance = Convert.ToDouble(nudActivationDist.Value);
        }

        private void rbAuto_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to both radio buttons; the value always comes from rbAuto, whichever one
            // changed.
            Autostart = rbAuto.Checked;
        }

        private void nudCrossTrack_ValueChanged(object sender, EventArgs e)
        {
            crossTrackDistance = Convert.ToDouble(nudCrossTrack.Value);
        }

        private void nudCrossTrackMin_ValueChanged(object sender, EventArgs e)
        {
            crossTrackDistanceMin = Convert.ToDouble(nudCrossTrackMin.Value);
        }

        private void cbCrossTrack_CheckedChanged(object sender, EventArgs e)
        {
            // Clears any deviation text, because USER_DATA_LOOP writes the deviation into this
            // title only while monitoring is on.
            gpCrossTrack.Text = "Route deviation";

            MonitorCrossTrack = cbCrossTrack.Checked;
        }

        private void nudDistanceFrom_ValueChanged(object sender, EventArgs e)
        {
            waypointDistanceFrom = Convert.ToDouble(nudDistanceFrom.Value);
        }

        private void cbPause_CheckedChanged(object sender, EventArgs e)
        {
            AutoPause = cbPause.Checked;
        }

        private void nudPause_ValueChanged(object sender, EventArgs e)
        {
            pauseDistance = Convert.ToDouble(nudPause.Value);

            // Re-arms auto pause so the new distance can trigger it again on the current plan.
            autoPauseTriggered = false;
        }

        /// <summary>
        /// The two Click handlers set the same flag from their own button; only one of the two
        /// radio buttons is checked at a time.
        /// </summary>
        private void rbDistance_Click(object sender, EventArgs e)
        {
            bankLimitActive = !rbDistance.Checked;
        }

        private void nudBankAngle_ValueChanged(object sender, EventArgs e)
        {
            bankLimit = Convert.ToDouble(nudBankAngle.Value);
        }

        private void rbBankAngle_Click(object sender, EventArgs e)
        {
            bankLimitActive = rbBankAngle.Checked;
        }

        private System.Windows.Forms.Button buttonClose;

        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn PlaneName;
        private DataGridViewTextBoxColumn Type;
        private DataGridViewTextBoxColumn Airline;
        private DataGridViewTextBoxColumn From;
        private DataGridViewTextBoxColumn To;
        private DataGridViewTextBoxColumn Bearing;
        private DataGridViewTextBoxColumn Distance;
        private DataGridViewTextBoxColumn Altitude;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nudDistanceTo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudMaxAccel;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button bStartAccel;
        private System.Windows.Forms.Button bStop;
        private System.Windows.Forms.PictureBox pbRec;
        private System.Windows.Forms.Label lbState;
        private System.Windows.Forms.Label lbSimRate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudActivationDist;
        private System.Windows.Forms.RadioButton rbAuto;
        private System.Windows.Forms.RadioButton rbManual;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudCrossTrack;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudCrossTrackMin;
        private System.Windows.Forms.GroupBox gpCrossTrack;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbCrossTrack;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudDistanceFrom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown nudPause;
        private System.Windows.Forms.CheckBox cbPause;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown nudBankAngle;
        private System.Windows.Forms.RadioButton rbBankAngle;
        private System.Windows.Forms.RadioButton rbDistance;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All numeric controls are ReadOnly, so values change only through the
        /// arrows; nudMaxAccel_ValueChanged relies on that one-step change to snap to powers of
        /// two. The DataGridView columns created here are not added to any control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDialog));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.nudBankAngle = new System.Windows.Forms.NumericUpDown();
            this.rbBankAngle = new System.Windows.Forms.RadioButton();
            this.rbDistance = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.nudDistanceFrom = new System.Windows.Forms.NumericUpDown();
            this.nudMaxAccel = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.nudDistanceTo = new System.Windows.Forms.NumericUpDown();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlaneName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Airline = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.From = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.To = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bearing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Distance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Altitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bStartAccel = new System.Windows.Forms.Button();
            this.bStop = new System.Windows.Forms.Button();
            this.pbRec = new System.Windows.Forms.PictureBox();
            this.lbState = new System.Windows.Forms.Label();
            this.lbSimRate = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudActivationDist = new System.Windows.Forms.NumericUpDown();
            this.rbAuto = new System.Windows.Forms.RadioButton();
            this.rbManual = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nudCrossTrack = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nudCrossTrackMin = new System.Windows.Forms.NumericUpDown();
            this.gpCrossTrack = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbCrossTrack = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.nudPause = new System.Windows.Forms.NumericUpDown();
            this.cbPause = new System.Windows.Forms.CheckBox();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBankAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistanceFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistanceTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRec)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudActivationDist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossTrackMin)).BeginInit();
            this.gpCrossTrack.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPause)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.nudBankAngle);
            this.groupBox7.Controls.Add(this.rbBankAngle);
            this.groupBox7.Controls.Add(this.rbDistance);
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.label11);
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.nudDistanceFrom);
            this.groupBox7.Controls.Add(this.nudMaxAccel);
            this.groupBox7.Controls.Add(this.label7);
            this.groupBox7.Controls.Add(this.label8);
            this.groupBox7.Controls.Add(this.nudDistanceTo);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // nudBankAngle
            // 
            this.nudBankAngle.DecimalPlaces = 1;
            this.nudBankAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.nudBankAngle, "nudBankAngle");
            this.nudBankAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudBankAngle.Name = "nudBankAngle";
            this.nudBankAngle.ReadOnly = true;
            this.nudBankAngle.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudBankAngle.ValueChanged += new System.EventHandler(this.nudBankAngle_ValueChanged);
            // 
            // rbBankAngle
            // 
            resources.ApplyResources(this.rbBankAngle, "rbBankAngle");
            this.rbBankAngle.Name = "rbBankAngle";
            this.rbBankAngle.UseVisualStyleBackColor = true;
            this.rbBankAngle.Click += new System.EventHandler(this.rbBankAngle_Click);
            // 
            // rbDistance
            // 
            resources.ApplyResources(this.rbDistance, "rbDistance");
            this.rbDistance.Checked = true;
            this.rbDistance.Name = "rbDistance";
            this.rbDistance.TabStop = true;
            this.rbDistance.UseVisualStyleBackColor = true;
            this.rbDistance.Click += new System.EventHandler(this.rbDistance_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // nudDistanceFrom
            // 
            resources.ApplyResources(this.nudDistanceFrom, "nudDistanceFrom");
            this.nudDistanceFrom.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudDistanceFrom.Name = "nudDistanceFrom";
            this.nudDistanceFrom.ReadOnly = true;
            this.nudDistanceFrom.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudDistanceFrom.ValueChanged += new System.EventHandler(this.nudDistanceFrom_ValueChanged);
            // 
            // nudMaxAccel
            // 
            resources.ApplyResources(this.nudMaxAccel, "nudMaxAccel");
            this.nudMaxAccel.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudMaxAccel.Name = "nudMaxAccel";
            this.nudMaxAccel.ReadOnly = true;
            this.nudMaxAccel.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudMaxAccel.ValueChanged += new System.EventHandler(this.nudMaxAccel_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // nudDistanceTo
            // 
            resources.ApplyResources(this.nudDistanceTo, "nudDistanceTo");
            this.nudDistanceTo.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudDistanceTo.Name = "nudDistanceTo";
            this.nudDistanceTo.ReadOnly = true;
            this.nudDistanceTo.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudDistanceTo.ValueChanged += new System.EventHandler(this.nudDistanceTo_ValueChanged);
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            resources.ApplyResources(this.Id, "Id");
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            // 
            // PlaneName
            // 
            this.PlaneName.DataPropertyName = "Name";
            resources.ApplyResources(this.PlaneName, "PlaneName");
            this.PlaneName.Name = "PlaneName";
            this.PlaneName.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            resources.ApplyResources(this.Type, "Type");
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // Airline
            // 
            this.Airline.DataPropertyName = "Airline";
            resources.ApplyResources(this.Airline, "Airline");
            this.Airline.Name = "Airline";
            this.Airline.ReadOnly = true;
            // 
            // From
            // 
            this.From.DataPropertyName = "From";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.From.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.From, "From");
            this.From.Name = "From";
            this.From.ReadOnly = true;
            // 
            // To
            // 
            this.To.DataPropertyName = "To";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.To.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.To, "To");
            this.To.Name = "To";
            this.To.ReadOnly = true;
            // 
            // Bearing
            // 
            this.Bearing.DataPropertyName = "Bearing";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Bearing.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Bearing, "Bearing");
            this.Bearing.Name = "Bearing";
            this.Bearing.ReadOnly = true;
            // 
            // Distance
            // 
            this.Distance.DataPropertyName = "Distance";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Distance.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Distance, "Distance");
            this.Distance.Name = "Distance";
            this.Distance.ReadOnly = true;
            // 
            // Altitude
            // 
            this.Altitude.DataPropertyName = "Altitude";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Altitude.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Altitude, "Altitude");
            this.Altitude.Name = "Altitude";
            this.Altitude.ReadOnly = true;
            // 
            // bStartAccel
            // 
            resources.ApplyResources(this.bStartAccel, "bStartAccel");
            this.bStartAccel.Name = "bStartAccel";
            this.bStartAccel.UseVisualStyleBackColor = true;
            this.bStartAccel.Click += new System.EventHandler(this.bStartAccel_Click);
            // 
            // bStop
            // 
            resources.ApplyResources(this.bStop, "bStop");
            this.bStop.Name = "bStop";
            this.bStop.UseVisualStyleBackColor = true;
            this.bStop.Click += new System.EventHandler(this.bStop_Click);
            // 
            // pbRec
            // 
            this.pbRec.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.pbRec, "pbRec");
            this.pbRec.Image = global::RenteLix.Properties.Resources.led_circle_green_dark;
            this.pbRec.Name = "pbRec";
            this.pbRec.TabStop = false;
            // 
            // lbState
            // 
            resources.ApplyResources(this.lbState, "lbState");
            this.lbState.Name = "lbState";
            // 
            // lbSimRate
            // 
            resources.ApplyResources(this.lbSimRate, "lbSimRate");
            this.lbSimRate.Name = "lbSimRate";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.nudActivationDist);
            this.groupBox1.Controls.Add(this.rbAuto);
            this.groupBox1.Controls.Add(this.rbManual);
            this.groupBox1.Controls.Add(this.bStartAccel);
            this.groupBox1.Controls.Add(this.bStop);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudActivationDist
            // 
            resources.ApplyResources(this.nudActivationDist, "nudActivationDist");
            this.nudActivationDist.Name = "nudActivationDist";
            this.nudActivationDist.ReadOnly = true;
            this.nudActivationDist.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudActivationDist.ValueChanged += new System.EventHandler(this.nudActivationDist_ValueChanged);
            // 
            // rbAuto
            // 
            resources.ApplyResources(this.rbAuto, "rbAuto");
            this.rbAuto.Checked = true;
            this.rbAuto.Name = "rbAuto";
            this.rbAuto.TabStop = true;
            this.rbAuto.UseVisualStyleBackColor = true;
            this.rbAuto.CheckedChanged += new System.EventHandler(this.rbAuto_CheckedChanged);
            // 
            // rbManual
            // 
            resources.ApplyResources(this.rbManual, "rbManual");
            this.rbManual.Name = "rbManual";
            this.rbManual.TabStop = true;
            this.rbManual.UseVisualStyleBackColor = true;
            this.rbManual.CheckedChanged += new System.EventHandler(this.rbAuto_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // nudCrossTrack
            // 
            this.nudCrossTrack.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.nudCrossTrack, "nudCrossTrack");
            this.nudCrossTrack.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nudCrossTrack.Name = "nudCrossTrack";
            this.nudCrossTrack.ReadOnly = true;
            this.nudCrossTrack.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudCrossTrack.ValueChanged += new System.EventHandler(this.nudCrossTrack_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nudCrossTrackMin
            // 
            this.nudCrossTrackMin.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.nudCrossTrackMin, "nudCrossTrackMin");
            this.nudCrossTrackMin.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nudCrossTrackMin.Name = "nudCrossTrackMin";
            this.nudCrossTrackMin.ReadOnly = true;
            this.nudCrossTrackMin.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudCrossTrackMin.ValueChanged += new System.EventHandler(this.nudCrossTrackMin_ValueChanged);
            // 
            // gpCrossTrack
            // 
            this.gpCrossTrack.Controls.Add(this.label6);
            this.gpCrossTrack.Controls.Add(this.cbCrossTrack);
            this.gpCrossTrack.Controls.Add(this.label4);
            this.gpCrossTrack.Controls.Add(this.label2);
            this.gpCrossTrack.Controls.Add(this.label5);
            this.gpCrossTrack.Controls.Add(this.nudCrossTrack);
            this.gpCrossTrack.Controls.Add(this.nudCrossTrackMin);
            this.gpCrossTrack.Controls.Add(this.label3);
            resources.ApplyResources(this.gpCrossTrack, "gpCrossTrack");
            this.gpCrossTrack.Name = "gpCrossTrack";
            this.gpCrossTrack.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbCrossTrack
            // 
            resources.ApplyResources(this.cbCrossTrack, "cbCrossTrack");
            this.cbCrossTrack.Name = "cbCrossTrack";
            this.cbCrossTrack.UseVisualStyleBackColor = true;
            this.cbCrossTrack.CheckedChanged += new System.EventHandler(this.cbCrossTrack_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.nudPause);
            this.groupBox2.Controls.Add(this.cbPause);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // nudPause
            // 
            resources.ApplyResources(this.nudPause, "nudPause");
            this.nudPause.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudPause.Name = "nudPause";
            this.nudPause.ReadOnly = true;
            this.nudPause.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudPause.ValueChanged += new System.EventHandler(this.nudPause_ValueChanged);
            // 
            // cbPause
            // 
            resources.ApplyResources(this.cbPause, "cbPause");
            this.cbPause.Name = "cbPause";
            this.cbPause.UseVisualStyleBackColor = true;
            this.cbPause.CheckedChanged += new System.EventHandler(this.cbPause_CheckedChanged);
            // 
            // MainDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gpCrossTrack);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbSimRate);
            this.Controls.Add(this.lbState);
            this.Controls.Add(this.pbRec);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBankAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistanceFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistanceTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRec)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudActivationDist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrossTrackMin)).EndInit();
            this.gpCrossTrack.ResumeLayout(false);
            this.gpCrossTrack.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPause)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

      
    }
}
