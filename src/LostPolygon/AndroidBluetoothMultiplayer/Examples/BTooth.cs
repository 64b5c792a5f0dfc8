/*
 * Connects an Android Bluetooth plugin to Unity's legacy networking so that devices can play
 * together over Bluetooth. Awake initializes the plugin and subscribes to its events, and
 * OnDestroy removes the same handlers. A host calls CreateServer, and the plugin's listening event
 * then starts a Unity server on kPort. A client calls ConnectServer, picks a device, and once the
 * Bluetooth link is up, Unity's Network connects to the loopback address on kPort. If Bluetooth is
 * off, the wanted role waits in the static _desiredMode until the adapter-enabled handler acts on
 * it, and Unity's network callbacks write player IDs and connection flags into NetCoreWork.
 */
using System;
using System.Linq;
using UnityEngine;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples
{
    public class BTooth : MonoBehaviour
    {
        /// <summary>
        /// Running text log that the handlers append to with "\n" separators; nothing here clears
        /// it, so it grows for the life of the process.
        /// </summary>
        public static string g_str_Msg0 = string.Empty;
        public static string g_str_Msg1 = string.Empty;
	
        private const string kLocalIp = "127.0.0.1";
        private const int kPort = 28000;
		
        /// <summary>
        /// Set to 1 in Awake only when plugin initialization succeeds; otherwise it stays 0.
        /// </summary>
        public static int g_n_InitDone = 0;

        /// <summary>
        /// Becomes 1 the first time this component sees an AdapterEnabled event, and OnDestroy then
        /// turns Bluetooth off.
        /// </summary>
        public static int g_n_BluetoothCloseBefore = 0;

        private static UnityEngine.NetworkView _networkView;
		
        public static UnityEngine.Object g_obj_this;

        private bool _initResult;
	
        /// <summary>
        /// Role to start once the adapter-enabled event arrives; CreateServer and ConnectServer set
        /// it, and OnBluetoothAdapterEnabled resets it to Off after acting on it, so it fires at
        /// most once per request.
        /// </summary>
        public static BluetoothMultiplayerMode _desiredMode = BluetoothMultiplayerMode.Off;

        private void Start()
        {
            _networkView = GetComponent<NetworkView>();
        }

        private void Update()
        {
        }
	
        private void Awake()
        {
            // Keeping the object across scene loads keeps the plugin subscriptions below alive
            // until OnDestroy removes them.
            DontDestroyOnLoad(this);

            _initResult = AndroidBluetoothMultiplayer.Initialize("ff533ca2-1bef-4225-a18e-f6add0f1294e");
            AndroidBluetoothMultiplayer.SetVerboseLog(true);
			
            AndroidBluetoothMultiplayer.ListeningStarted += OnBluetoothListeningStarted;
            AndroidBluetoothMultiplayer.ListeningStopped += OnBluetoothListeningStopped;
            AndroidBluetoothMultiplayer.AdapterEnabled += OnBluetoothAdapterEnabled;
            AndroidBluetoothMultiplayer.AdapterEnableFailed += OnBluetoothAdapterEnableFailed;
            AndroidBluetoothMultiplayer.AdapterDisabled += OnBluetoothAdapterDisabled;
            AndroidBluetoothMultiplayer.DiscoverabilityEnabled += OnBluetoothDiscoverabilityEnabled;
            AndroidBluetoothMultiplayer.DiscoverabilityEnableFailed += OnBluetoothDiscoverabilityEnableFailed;

            AndroidBluetoothMultiplayer.ConnectedToServer += OnBluetoothConnectedToServer;
            AndroidBluetoothMultiplayer.ConnectionToServerFailed += OnBluetoothConnectionToServerFailed;
            AndroidBluetoothMultiplayer.DisconnectedFromServer += OnBluetoothDisconnectedFromServer;
            AndroidBluetoothMultiplayer.ClientConnected += OnBluetoothClientConnected;
            AndroidBluetoothMultiplayer.ClientDisconnected += OnBluetoothClientDisconnected;
            AndroidBluetoothMultiplayer.DevicePicked += OnBluetoothDevicePicked;
            
            // The event handlers are attached even when initialization fails; only the flag
            // records the failure.
            if(_initResult == true)
            {
                g_n_InitDone = 1;
            }
        }
		
        /// <summary>
        /// Builds the local player ID from the current Bluetooth device with the same FormatDevice
        /// string that OnBluetoothClientDisconnected passes to Client_Quit, so both sides use one
        /// key format.
        /// </summary>
        protected void UpdateThisID()
        {
            // Update selfDevice
            BluetoothDevice thisDevice = AndroidBluetoothMultiplayer.GetCurrentDevice();
            global::NetCoreWork.g_str_PlayerID = BluetoothExamplesTools.FormatDevice(thisDevice);
            g_str_Msg0 = g_str_Msg0 + NetCoreWork.g_str_PlayerID + "\n";
        }

        /// <summary>
        /// Detaches every handler attached in Awake; each added subscription has a matching removal
        /// here.
        /// </summary>
        protected void OnDestroy()
        {
            AndroidBluetoothMultiplayer.ListeningStarted -= OnBluetoothListeningStarted;
            AndroidBluetoothMultiplayer.ListeningStopped -= OnBluetoothListeningStopped;
            AndroidBluetoothMultiplayer.AdapterEnabled -= OnBluetoothAdapterEnabled;
            AndroidBluetoothMultiplayer.AdapterEnableFailed -= OnBluetoothAdapterEnableFailed;
            AndroidBluetoothMultiplayer.AdapterDisabled -= OnBluetoothAdapterDisabled;
            AndroidBluetoothMultiplayer.DiscoverabilityEnabled -= OnBluetoothDiscoverabilityEnabled;
            AndroidBluetoothMultiplayer.DiscoverabilityEnableFailed -= OnBluetoothDiscoverabilityEnableFailed;
			
            AndroidBluetoothMultiplayer.ConnectedToServer -= OnBluetoothConnectedToServer;
            AndroidBluetoothMultiplayer.ConnectionToServerFailed -= OnBluetoothConnectionToServerFailed;
            AndroidBluetoothMultiplayer.DisconnectedFromServer -= OnBluetoothDisconnectedFromServer;
            AndroidBluetoothMultiplayer.ClientConnected -= OnBluetoothClientConnected;
            AndroidBluetoothMultiplayer.ClientDisconnected -= OnBluetoothClientDisconnected;
            AndroidBluetoothMultiplayer.DevicePicked -= OnBluetoothDevicePicked;

            if (g_n_BluetoothCloseBefore == 1)
            {
                AndroidBluetoothMultiplayer.DisableBluetooth();
            }
        }
		
        private void OnBluetoothListeningStarted()
        {
            Debug.Log("Event - ListeningStarted");
            g_str_Msg0 = g_str_Msg0 + "Event - ListeningStarted" + '\n';
            // The host's Unity server starts only after Bluetooth listening has begun, and it
            // accepts up to 6 connections on kPort without NAT.
            Network.InitializeServer(6, kPort, false);
        }
        
        private void OnBluetoothListeningStopped()
        {
            Debug.Log("Event - ListeningStopped");
            g_str_Msg0 = g_str_Msg0 + "Event - ListeningStopped" + '\n';
            AndroidBluetoothMultiplayer.Stop();
        }

        private void OnBluetoothDevicePicked(BluetoothDevice device)
        {
            Debug.Log("Event - DevicePicked: " + BluetoothExamplesTools.FormatDevice(device));
            g_str_Msg0 = g_str_Msg0 + "Event - DevicePicked: " + BluetoothExamplesTools.FormatDevice(device) + '\n';
            // The Bluetooth connection uses the same kPort as the Unity server, and its success is
            // reported through OnBluetoothConnectedToServer.
            AndroidBluetoothMultiplayer.Connect(device.Address, kPort);
        }
		
        private void OnBluetoothClientDisconnected(BluetoothDevice device)
        {
            string cur_player = BluetoothExamplesTools.FormatDevice(device);
            // Removes the player under the FormatDevice key of the departing device.
            NetCoreWork.Client_Quit(cur_player);
            Debug.Log("Event - ClientDisconnected: " + BluetoothExamplesTools.FormatDevice(device));
            g_str_Msg0 = g_str_Msg0 + "Event - ClientDisconnected: " + BluetoothExamplesTools.FormatDevice(device) + '\n';
        }
		
        private void OnBluetoothClientConnected(BluetoothDevice device)
        {
            string cur_player = BluetoothExamplesTools.FormatDevice(device);
            g_str_Msg0 = g_str_Msg0 + "Event - ClientConnected: " + BluetoothExamplesTools.FormatDevice(device) + '\n';
        }
		
        private void OnBluetoothDisconnectedFromServer(BluetoothDevice device)
        {
            Debug.Log("Event - DisconnectedFromServer: " + BluetoothExamplesTools.FormatDevice(device));
            g_str_Msg0 = g_str_Msg0 + "Event - DisconnectedFromServer: " + BluetoothExamplesTools.FormatDevice(device) + '\n';
            
            Network.Disconnect();
        }

        private void OnBluetoothConnectionToServerFailed(BluetoothDevice device)
        {
            Debug.Log("Event - ConnectionToServerFailed: " + BluetoothExamplesTools.FormatDevice(device));
            g_str_Msg0 = g_str_Msg0 + "Event - ConnectionToServerFailed: " + BluetoothExamplesTools.FormatDevice(device) + '\n';
        }
		
        private void OnBluetoothConnectedToServer(BluetoothDevice device)
        {
            Debug.Log("Event - ConnectedToServer: " + BluetoothExamplesTools.FormatDevice(device));
            g_str_Msg0 = g_str_Msg0 + "Event - ConnectedToServer: " + BluetoothExamplesTools.FormatDevice(device) + '\n';
            // Once the Bluetooth link exists, Unity's Network connects to the loopback address on
            // kPort rather than to the device's address; success then arrives as
            // OnConnectedToServer.
            Network.Connect(kLocalIp, kPort);
        }
		
        private void OnBluetoothAdapterDisabled()
        {
            Debug.Log("Event - AdapterDisabled");
            g_str_Msg0 = g_str_Msg0 + "Event - AdapterDisabled" + '\n';
        }

        private void OnBluetoothAdapterEnableFailed()
        {
            Debug.Log("Event - AdapterEnableFailed");
            g_str_Msg0 = g_str_Msg0 + "Event - AdapterEnableFailed" + '\n';
        }

        private void OnBluetoothAdapterEnabled()
        {
            // Setting this flag only here means OnDestroy disables Bluetooth only if an
            // AdapterEnabled event was seen during this run.
            if (g_n_BluetoothCloseBefore == 0)
            {
                g_n_BluetoothCloseBefore = 1;
            }

            Debug.Log("Event - AdapterEnabled");
            g_str_Msg0 = g_str_Msg0 + "Event - AdapterEnabled" + '\n';

            // Resumes the role requested while the adapter was off; with Off, the switch does
            // nothing.
            switch (_desiredMode)
            {
                case BluetoothMultiplayerMode.Server:
                    Network.Disconnect();
                    AndroidBluetoothMultiplayer.StartServer(kPort);
                    break;
                case BluetoothMultiplayerMode.Client:
                    Network.Disconnect();
                    // Scan for system-paired devices
                    AndroidBluetoothMultiplayer.ShowDeviceList(false);
                    break;
            }

            _desiredMode = BluetoothMultiplayerMode.Off;
        }
		
        private void OnBluetoothDiscoverabilityEnableFailed()
        {
            Debug.Log("Event - DiscoverabilityEnableFailed");
            g_str_Msg0 += "Event - DiscoverabilityEnableFailed\n";
        }
		
        private void OnBluetoothDiscoverabilityEnabled(int discoverabilityDuration)
        {
            Debug.Log(string.Format("Event - DiscoverabilityEnabled: {0} seconds", discoverabilityDuration));
            g_str_Msg0 = g_str_Msg0 + string.Format("Event - DiscoverabilityEnabled: {0} seconds", discoverabilityDuration) + '\n';
        }
		
        /// <summary>
        /// Unity network message; in mode 20, the key is built the same way as the player ID in
        /// OnConnectedToServer and OnServerInitialized, so the matching player is removed.
        /// </summary>
        void OnPlayerDisconnected(NetworkPlayer player) {
            Debug.Log("Player disconnected: " + player.GetHashCode());
            g_str_Msg0 = g_str_Msg0 + "Player disconnected: " + player.GetHashCode() + '\n';

            if (global::XML_DB.g_GV_GameMode == 20) {
                NetCoreWork.Client_Quit(player.ipAddress + player.port + player.guid);
            }
        }

        void OnFailedToConnect(NetworkConnectionError error)
        {
            Debug.Log("Can't connect to the networking server");
            g_str_Msg0 = g_str_Msg0 + "Can't connect to the networking server" + '\n';
            
            // In mode 15, a failed Unity connection also stops the Bluetooth plugin.
            if (global::XML_DB.g_GV_GameMode == 15)
            {
                AndroidBluetoothMultiplayer.Stop();
            }
        }

        void OnDisconnectedFromServer() {
            // g_n_ServerDown becomes 1 for a client and 3 for the host, but only when g_n_Stage is
            // nonzero; otherwise it keeps its earlier value, which the log line still prints.
            if (global::NetCoreWork.g_n_Server == 0 && NetCoreWork.g_n_Stage != 0)
            {
                NetCoreWork.g_n_ServerDown = 1;
            }
            if (global::NetCoreWork.g_n_Server == 1 && NetCoreWork.g_n_Stage != 0)
            {
                NetCoreWork.g_n_ServerDown = 3; 
            }

            Debug.Log("Disconnected from server");
            g_str_Msg0 = g_str_Msg0 + "Disconnected from server " + NetCoreWork.g_n_ServerDown + " \n";

            if (global::XML_DB.g_GV_GameMode == 15) {
                AndroidBluetoothMultiplayer.Stop();
            }
        }

        /// <summary>
        /// Unity calls this on the client once Network.Connect succeeds; in mode 15 the ID comes
        /// from the Bluetooth device, and in mode 20 from the Unity network player.
        /// </summary>
        void OnConnectedToServer() {
            if (global::XML_DB.g_GV_GameMode == 15)
            {
                UpdateThisID();
            }
            else if (global::XML_DB.g_GV_GameMode == 20)
            {
                NetCoreWork.g_str_PlayerID = Network.player.ipAddress + Network.player.port + Network.player.guid;
            }
			
            // Marks this device as a connected client, so the log line reads "Connected to server
            // 0 1".
            NetCoreWork.g_n_Server = 0;
            NetCoreWork.g_n_Connect2Server = 1;

            Debug.Log("Connected to server");
            g_str_Msg0 = g_str_Msg0 + "Connected to server " + NetCoreWork.g_n_Server + " " + NetCoreWork.g_n_Connect2Server + "\n";
        }
		
        void OnServerInitialized() {
            // Host flags are set before the player ID, and BT_SetThisBeHost runs only after the ID
            // has been assigned.
            NetCoreWork.g_n_ServerInitialized = 1;
            NetCoreWork.g_n_Server = 1;

            if (global::XML_DB.g_GV_GameMode == 15)
            {
                UpdateThisID();
            }
            else if (global::XML_DB.g_GV_GameMode == 20)
            {
                NetCoreWork.g_str_PlayerID = Network.player.ipAddress + Network.player.port + Network.player.guid;
                g_str_Msg0 = g_str_Msg0 + "PlayerID " + NetCoreWork.g_str_PlayerID + '\n';
            }

            NetCoreWork.BT_SetThisBeHost();
			
            Debug.Log("Server initialized");
            g_str_Msg0 = g_str_Msg0 + "Server initialized\n";
        }

        /// <summary>
        /// Does anything only when the plugin is Off, so a second call while a server or client is
        /// running has no effect.
        /// </summary>
        public static void CreateServer()
        {
            BluetoothMultiplayerMode currentMode = AndroidBluetoothMultiplayer.GetCurrentMode();

            if(currentMode == BluetoothMultiplayerMode.Off)
            {
                if(AndroidBluetoothMultiplayer.GetIsBluetoothEnabled())
                {
                    // Asks for 120 seconds of discoverability, drops any existing Unity
                    // connection, and starts the Bluetooth server, whose ListeningStarted event
                    // starts the Unity server.
                    AndroidBluetoothMultiplayer.RequestEnableDiscoverability(120);
                    Network.Disconnect();
                    AndroidBluetoothMultiplayer.StartServer(kPort);
                }
                else
                {
                    // The Server role is saved first so that the AdapterEnabled event, if it
                    // arrives, can call StartServer.
                    _desiredMode = BluetoothMultiplayerMode.Server;
                    AndroidBluetoothMultiplayer.RequestEnableDiscoverability(120);
                }
            }
        }

        
        /// <summary>
        /// When Bluetooth is on, the device picker is shown at once; otherwise the Client role is
        /// saved and the adapter-enabled handler shows the list later.
        /// </summary>
        public static void ConnectServer()
        {
            if (AndroidBluetoothMultiplayer.GetIsBluetoothEnabled())
            {
                Network.Disconnect();
                // Scan for system-paired devices
                AndroidBluetoothMultiplayer.ShowDeviceList(false);
            }
            else
            {
                _desiredMode = BluetoothMultiplayerMode.Client;
                AndroidBluetoothMultiplayer.RequestEnableBluetooth();
            }
        }
        
        /// <summary>
        /// Discovery is stopped before the plugin itself is stopped.
        /// </summary>
        public static void BT_Disconnect()
        {
            AndroidBluetoothMultiplayer.StopDiscovery();
            AndroidBluetoothMultiplayer.Stop();
        }
        public static void BT_Disable()
        {
        }
    }
} 
