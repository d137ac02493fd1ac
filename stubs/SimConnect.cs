// Stand-in for the flight simulator and its managed SimConnect library, written from the calls
// that MainDialog.cs makes. It flies the script named by the environment variable SIM_SCRIPT
// (format in README.md) and answers from its own state. It is not the real library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace LockheedMartin.Prepar3D.SimConnect
{
    public enum SIMCONNECT_PERIOD { NEVER, SECOND }

    public enum SIMCONNECT_DATA_REQUEST_FLAG { DEFAULT }

    public enum SIMCONNECT_DATATYPE { FLOAT64, INT64 }

    public enum SIMCONNECT_EVENT_FLAG { GROUPID_IS_PRIORITY }

    public enum SIMCONNECT_STATE { ON = 1 }

    public class SIMCONNECT_RECV { }

    public class SIMCONNECT_RECV_OPEN : SIMCONNECT_RECV
    {
        public string szApplicationName;
        public uint dwApplicationBuildMajor;
    }

    public class SIMCONNECT_RECV_EXCEPTION : SIMCONNECT_RECV { }

    public class SIMCONNECT_RECV_EVENT : SIMCONNECT_RECV
    {
        public uint uEventID;
        public uint dwData;
    }

    public class SIMCONNECT_RECV_EVENT_FILENAME : SIMCONNECT_RECV_EVENT
    {
        public string szFileName;
    }

    public class SIMCONNECT_RECV_SYSTEM_STATE : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public string szString;
    }

    public class SIMCONNECT_RECV_SIMOBJECT_DATA : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public object[] dwData;
    }

    public class SIMCONNECT_RECV_CLIENT_DATA : SIMCONNECT_RECV_SIMOBJECT_DATA { }

    public class SimConnect : IDisposable
    {
        public const uint SIMCONNECT_OBJECT_ID_USER = 0;
        public const uint SIMCONNECT_UNUSED = uint.MaxValue;
        public const uint SIMCONNECT_GROUP_PRIORITY_HIGHEST_MASKABLE = 10000000;

        public delegate void RecvOpenEventHandler(SimConnect sender, SIMCONNECT_RECV_OPEN data);
        public delegate void RecvQuitEventHandler(SimConnect sender, SIMCONNECT_RECV data);
        public delegate void RecvExceptionEventHandler(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data);
        public delegate void RecvEventEventHandler(SimConnect sender, SIMCONNECT_RECV_EVENT data);
        public delegate void RecvEventFilenameEventHandler(SimConnect sender, SIMCONNECT_RECV_EVENT_FILENAME data);
        public delegate void RecvSystemStateEventHandler(SimConnect sender, SIMCONNECT_RECV_SYSTEM_STATE data);
        public delegate void RecvSimobjectDataEventHandler(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data);

        public event RecvOpenEventHandler OnRecvOpen;
        public event RecvQuitEventHandler OnRecvQuit;
        /// <summary>
        /// Never raised in this stub, so no error ever reaches a handler, whereas SimConnect raises
        /// it for requests it rejects.
        /// </summary>
        public event RecvExceptionEventHandler OnRecvException;
        public event RecvEventEventHandler OnRecvEvent;
        public event RecvEventFilenameEventHandler OnRecvEventFilename;
        public event RecvSystemStateEventHandler OnRecvSystemState;
        public event RecvSimobjectDataEventHandler OnRecvSimobjectData;

        readonly object sync = new object();
        readonly Queue<Action> messages = new Queue<Action>();
        readonly IntPtr hWnd;
        readonly uint userMessage;
        readonly string[] script;
        readonly string scriptFolder;
        int nextLine;
        Timer clock;

        // latitude, longitude (degrees), altitude (feet), heading, bank (degrees), cross track (metres)
        double[] position = new double[6];
        double rate = 1;
        bool rateSelected;
        string plan = "";

        readonly Dictionary<string, uint> systemEvents = new Dictionary<string, uint>();
        readonly Dictionary<uint, string> simEvents = new Dictionary<uint, string>();
        readonly List<(string Text, uint Event, uint Data)> menu = new List<(string, uint, uint)>();
        readonly Dictionary<string, (uint Group, uint Event, uint Data)> keys = new Dictionary<string, (uint, uint, uint)>();
        readonly HashSet<uint> inputGroupsOn = new HashSet<uint>();
        readonly Dictionary<uint, List<(string Name, string Units, SIMCONNECT_DATATYPE Type)>> definitions = new Dictionary<uint, List<(string, string, SIMCONNECT_DATATYPE)>>();
        readonly Dictionary<uint, Type> structs = new Dictionary<uint, Type>();
        readonly Dictionary<uint, uint> requests = new Dictionary<uint, uint>();

        /// <summary>
        /// The name, wait handle and configuration index are ignored here, whereas SimConnect uses
        /// the name to identify the client.
        /// </summary>
        public SimConnect(string szName, IntPtr hWnd, uint UserEventWin32, WaitHandle hEventHandle, uint ConfigIndex)
        {
            string path = Environment.GetEnvironmentVariable("SIM_SCRIPT");
            try
            {
                script = File.ReadAllLines(path).Select(line => line.Split('#')[0].Trim()).Where(line => line.Length > 0).ToArray();
            }
            catch (Exception e)
            {
                throw new COMException("No simulator is running: " + e.Message);
            }
            scriptFolder = Path.GetDirectoryName(Path.GetFullPath(path));
            this.hWnd = hWnd;
            userMessage = UserEventWin32;

            lock (sync)
            {
                // The lines before the first position are the state at connect; nobody has
                // subscribed to an event yet, so they send none.
                while (nextLine < script.Length && !isPosition(script[nextLine])) run(script[nextLine++]);
                // The open message is fixed and always reports build major 3, where SimConnect
                // reports the version of the simulator it connected to.
                send(() => OnRecvOpen?.Invoke(this, new SIMCONNECT_RECV_OPEN { szApplicationName = "Lockheed Martin Prepar3D v3 (stand-in)", dwApplicationBuildMajor = 3 }));
                clock = new Timer(tick, null, 1000, 1000);
            }
        }

        public void ReceiveMessage()
        {
            while (true)
            {
                Action message;
                lock (sync)
                {
                    if (messages.Count == 0) return;
                    message = messages.Dequeue();
                }
                message();
            }
        }

        public void Dispose()
        {
            lock (sync)
            {
                clock?.Dispose();
                clock = null;
                messages.Clear();
            }
        }

        public void SubscribeToSystemEvent(Enum EventID, string SystemEventName)
        {
            lock (sync) systemEvents[SystemEventName] = Convert.ToUInt32(EventID);
        }

        public void MapClientEventToSimEvent(Enum EventID, string EventName)
        {
            lock (sync) simEvents[Convert.ToUInt32(EventID)] = EventName;
        }

        /// <summary>
        /// Empty here, whereas SimConnect adds the event to the notification group; this stub sends
        /// key and menu events without any such group.
        /// </summary>
        public void AddClientEventToNotificationGroup(Enum GroupID, Enum EventID, bool bMaskable)
        {
        }

        /// <summary>
        /// Ignored here, whereas SimConnect sets the priority of the input group.
        /// </summary>
        public void SetInputGroupPriority(Enum GroupID, uint uPriority)
        {
        }

        public void MapInputEventToClientEvent(Enum GroupID, string szInputDefinition, Enum DownEventID, uint DownValue, Enum UpEventID, uint UpValue, bool bMaskable)
        {
            lock (sync) keys[szInputDefinition] = (Convert.ToUInt32(GroupID), Convert.ToUInt32(DownEventID), DownValue);
        }

        public void SetInputGroupState(Enum GroupID, uint dwState)
        {
            lock (sync)
            {
                if (dwState == (uint)SIMCONNECT_STATE.ON) inputGroupsOn.Add(Convert.ToUInt32(GroupID));
                else inputGroupsOn.Remove(Convert.ToUInt32(GroupID));
            }
        }

        public void MenuAddItem(string szMenuItem, Enum MenuEventID, uint dwData)
        {
            lock (sync)
            {
                menu.Add((szMenuItem, Convert.ToUInt32(MenuEventID), dwData));
                log("menu: " + string.Join(" | ", menu.Select(item => item.Text)));
            }
        }

        /// <summary>
        /// The parent item is ignored, so sub items join one flat list with top-level items, unlike
        /// SimConnect, which nests them under the parent.
        /// </summary>
        public void MenuAddSubItem(Enum MenuEventID, string szMenuItem, Enum SubMenuEventID, uint dwData)
        {
            MenuAddItem(szMenuItem, SubMenuEventID, dwData);
        }

        public void MenuDeleteSubItem(Enum MenuEventID, Enum SubMenuEventID)
        {
            lock (sync)
            {
                menu.RemoveAll(item => item.Event == Convert.ToUInt32(SubMenuEventID));
                log("menu: " + string.Join(" | ", menu.Select(item => item.Text)));
            }
        }

        public void AddToDataDefinition(Enum DefineID, string DatumName, string UnitsName, SIMCONNECT_DATATYPE DatumType, float fEpsilon, uint DatumID)
        {
            lock (sync)
            {
                uint id = Convert.ToUInt32(DefineID);
                if (!definitions.ContainsKey(id)) definitions[id] = new List<(string, string, SIMCONNECT_DATATYPE)>();
                definitions[id].Add((DatumName, UnitsName, DatumType));
            }
        }

        public void RegisterDataDefineStruct<T>(Enum dwID)
        {
            RegisterStruct<SIMCONNECT_RECV_SIMOBJECT_DATA, T>(dwID);
        }

        public void RegisterStruct<RECV, T>(Enum dwID)
        {
            lock (sync) structs[Convert.ToUInt32(dwID)] = typeof(T);
        }

        /// <summary>
        /// Only the FlightPlan state is answered, with the current plan path. Every other state
        /// gets an empty string, whereas SimConnect returns a value for each state it knows.
        /// </summary>
        public void RequestSystemState(Enum RequestID, string szState)
        {
            lock (sync)
            {
                uint id = Convert.ToUInt32(RequestID);
                string answer = szState == "FlightPlan" ? plan : "";
                send(() => OnRecvSystemState?.Invoke(this, new SIMCONNECT_RECV_SYSTEM_STATE { dwRequestID = id, szString = answer }));
            }
        }

        /// <summary>
        /// Only SECOND keeps a request, which tick then feeds once each wall-clock second. The
        /// object, flags, origin, interval and limit are ignored, whereas SimConnect honours them.
        /// </summary>
        public void RequestDataOnSimObject(Enum RequestID, Enum DefineID, uint ObjectID, SIMCONNECT_PERIOD Period, SIMCONNECT_DATA_REQUEST_FLAG Flags, uint origin, uint interval, uint limit)
        {
            lock (sync)
            {
                if (Period == SIMCONNECT_PERIOD.SECOND) requests[Convert.ToUInt32(RequestID)] = Convert.ToUInt32(DefineID);
                else requests.Remove(Convert.ToUInt32(RequestID));
            }
        }

        /// <summary>
        /// Only these four mapped events act, and PAUSE_ON just echoes a Pause notification. Every
        /// other transmitted event is dropped, whereas the simulator would carry it out.
        /// </summary>
        public void TransmitClientEvent(uint ObjectID, Enum EventID, uint dwData, Enum GroupID, SIMCONNECT_EVENT_FLAG Flags)
        {
            lock (sync)
            {
                simEvents.TryGetValue(Convert.ToUInt32(EventID), out string simEvent);
                switch (simEvent)
                {
                    case "SIM_RATE": rateSelected = true; break;
                    case "PLUS": if (rateSelected) setRate(rate * 2); break;
                    case "MINUS": if (rateSelected) setRate(rate / 2); break;
                    case "PAUSE_ON": setPaused(true); break;
                }
            }
        }

        void tick(object state)
        {
            lock (sync)
            {
                if (clock == null) return;
                while (nextLine < script.Length)
                {
                    string line = script[nextLine++];
                    run(line);
                    if (isPosition(line)) break;
                }
                if (clock == null) return;
                foreach (KeyValuePair<uint, uint> request in requests)
                {
                    uint requestId = request.Key;
                    object data = sample(request.Value);
                    send(() => OnRecvSimobjectData?.Invoke(this, new SIMCONNECT_RECV_SIMOBJECT_DATA { dwRequestID = requestId, dwData = new object[] { data } }));
                }
            }
        }

        static bool isPosition(string line)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return words.Length == 6 && words.All(word => double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
        }

        void run(string line)
        {
            if (isPosition(line))
            {
                position = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(word => double.Parse(word, CultureInfo.InvariantCulture)).ToArray();
                log("position " + line);
                return;
            }
            log("script: " + line);
            string command = line.Split(' ')[0];
            string argument = line.Substring(command.Length).Trim();
            switch (command)
            {
                case "plan":
                    plan = Path.GetFullPath(Path.Combine(scriptFolder, argument));
                    log("plan " + plan);
                    notify("FlightPlanActivated", 0, plan);
                    break;
                case "noplan":
                    plan = "";
                    log("no plan");
                    notify("FlightPlanDeactivated", 0, null);
                    break;
                case "rate":
                    setRate(double.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "pause":
                case "unpause":
                    setPaused(command == "pause");
                    break;
                case "key":
                    if (keys.TryGetValue(argument, out var key) && inputGroupsOn.Contains(key.Group)) sendEvent(key.Event, key.Data);
                    break;
                case "menu":
                    foreach (var item in menu.Where(item => item.Text == argument).Take(1)) sendEvent(item.Event, item.Data);
                    break;
                case "quit":
                    send(() => OnRecvQuit?.Invoke(this, new SIMCONNECT_RECV()));
                    clock?.Dispose();
                    clock = null;
                    break;
                default:
                    log("not understood: " + line);
                    break;
            }
        }

        void setRate(double newRate)
        {
            rate = newRate;
            log("rate " + rate.ToString(CultureInfo.InvariantCulture));
        }

        void setPaused(bool pause)
        {
            log(pause ? "paused" : "running");
            notify("Pause", pause ? 1u : 0u, null);
        }

        /// <summary>
        /// Sends a system event to the subscriber, if any: with a file name through
        /// OnRecvEventFilename, else through OnRecvEvent.
        /// </summary>
        void notify(string systemEvent, uint data, string fileName)
        {
            if (!systemEvents.TryGetValue(systemEvent, out uint id)) return;
            if (fileName == null) sendEvent(id, data);
            else send(() => OnRecvEventFilename?.Invoke(this, new SIMCONNECT_RECV_EVENT_FILENAME { uEventID = id, dwData = data, szFileName = fileName }));
        }

        void sendEvent(uint id, uint data)
        {
            send(() => OnRecvEvent?.Invoke(this, new SIMCONNECT_RECV_EVENT { uEventID = id, dwData = data }));
        }

        /// <summary>
        /// The variables of a data definition, packed in their order and types, turned into the
        /// registered struct.
        /// </summary>
        object sample(uint defineId)
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                foreach (var datum in definitions[defineId])
                {
                    double value = variable(datum.Name, datum.Units);
                    if (datum.Type == SIMCONNECT_DATATYPE.INT64) writer.Write((long)value);
                    else writer.Write(value);
                }
                GCHandle handle = GCHandle.Alloc(stream.ToArray(), GCHandleType.Pinned);
                try
                {
                    return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), structs[defineId]);
                }
                finally
                {
                    handle.Free();
                }
            }
        }

        /// <summary>
        /// Only "radians" changes units, and only for heading and bank. Every other value comes
        /// back as the script gives it, whatever units are named, whereas SimConnect converts each
        /// value to the requested units. An unknown name throws here instead of being reported
        /// through an exception message.
        /// </summary>
        double variable(string name, string units)
        {
            double toUnits = units.ToLowerInvariant() == "radians" ? Math.PI / 180.0 : 1.0;
            switch (name.ToUpperInvariant())
            {
                case "PLANE LATITUDE": return position[0];
                case "PLANE LONGITUDE": return position[1];
                case "PLANE ALTITUDE": return position[2];
                case "PLANE HEADING DEGREES TRUE": return position[3] * toUnits;
                case "PLANE BANK DEGREES": return position[4] * toUnits;
                case "GPS WP CROSS TRK": return position[5];
                case "SIMULATION RATE": return rate;
                default: throw new ArgumentException("Unknown simulation variable: " + name);
            }
        }

        /// <summary>
        /// Queues a message and posts the window message, so that the program's window calls
        /// ReceiveMessage on its own thread. Under Mono this goes through its internal
        /// XplatUI.PostMessage.
        /// </summary>
        void send(Action message)
        {
            messages.Enqueue(message);
            postMessage.Invoke(null, new object[] { hWnd, Enum.ToObject(msg, (int)userMessage), IntPtr.Zero, IntPtr.Zero });
        }

        static readonly Type xplatUI = Type.GetType("System.Windows.Forms.XplatUI, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", true);
        static readonly Type msg = xplatUI.Assembly.GetType("System.Windows.Forms.Msg", true);
        static readonly MethodInfo postMessage = xplatUI.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
            new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);

        static void log(string text)
        {
            Console.WriteLine("sim: " + text);
        }
    }
}
