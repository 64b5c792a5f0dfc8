// Stand-in (plain) for the LostPolygon Android Bluetooth Multiplayer plug-in: the adapter is on, the picked server device is this machine (127.0.0.1), events fire at once;
// the link rides on the legacy network's loopback connection, so a client's dropped connection is ClientDisconnected (its device, named by its network guid) while this serves.
using System;

namespace LostPolygon.AndroidBluetoothMultiplayer
{
	public enum BluetoothMultiplayerMode { Off, Server, Client }

	public class BluetoothDevice
	{
		public string Name;
		public string Address;
	}

	public static class AndroidBluetoothMultiplayer
	{
		static bool s_enabled = true;
		static BluetoothMultiplayerMode s_mode = BluetoothMultiplayerMode.Off;
		static readonly BluetoothDevice s_this = Device(UnityEngine.Network.player.guid);

		static AndroidBluetoothMultiplayer()
		{
			UnityEngine.Network.StandInClientDropped += p => { if (s_mode == BluetoothMultiplayerMode.Server) ClientDisconnected?.Invoke(Device(p.guid)); };
		}

		static BluetoothDevice Device(string guid)
		{
			return new BluetoothDevice { Name = Environment.MachineName, Address = "00:00:" + guid.Substring(0, 8).ToUpperInvariant().Insert(6, ":").Insert(4, ":").Insert(2, ":") };
		}

		public static event Action ListeningStarted;
		public static event Action ListeningStopped;
		public static event Action AdapterEnabled;
		public static event Action AdapterEnableFailed;
		public static event Action AdapterDisabled;
		public static event Action<int> DiscoverabilityEnabled;
		public static event Action DiscoverabilityEnableFailed;
		public static event Action<BluetoothDevice> ConnectedToServer;
		public static event Action<BluetoothDevice> ConnectionToServerFailed;
		public static event Action<BluetoothDevice> DisconnectedFromServer;
		public static event Action<BluetoothDevice> ClientConnected;
		public static event Action<BluetoothDevice> ClientDisconnected;
		public static event Action<BluetoothDevice> DevicePicked;

		public static bool Initialize(string uuid) { return true; }
		public static void SetVerboseLog(bool verbose) { }
		public static BluetoothDevice GetCurrentDevice() { return s_this; }
		public static BluetoothMultiplayerMode GetCurrentMode() { return s_mode; }
		public static bool GetIsBluetoothEnabled() { return s_enabled; }

		public static void RequestEnableBluetooth()
		{
			if (!s_enabled) { s_enabled = true; AdapterEnabled?.Invoke(); }
		}

		public static void DisableBluetooth()
		{
			if (s_enabled) { s_enabled = false; s_mode = BluetoothMultiplayerMode.Off; AdapterDisabled?.Invoke(); }
		}

		// Asking for discoverability brings the radio up first.
		public static void RequestEnableDiscoverability(int seconds)
		{
			RequestEnableBluetooth();
			DiscoverabilityEnabled?.Invoke(seconds);
		}

		public static void StartServer(int port)
		{
			s_mode = BluetoothMultiplayerMode.Server;
			ListeningStarted?.Invoke();
		}

		public static void ShowDeviceList(bool showAllDevices)
		{
			DevicePicked?.Invoke(new BluetoothDevice { Name = Environment.MachineName, Address = "127.0.0.1" });
		}

		public static void Connect(string address, int port)
		{
			s_mode = BluetoothMultiplayerMode.Client;
			ConnectedToServer?.Invoke(new BluetoothDevice { Name = Environment.MachineName, Address = address });
		}

		public static void StopDiscovery() { }
		public static void Stop() { s_mode = BluetoothMultiplayerMode.Off; }
	}
}

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples
{
	public static class BluetoothExamplesTools
	{
		public static string FormatDevice(BluetoothDevice device)
		{
			return device.Name + " [" + device.Address + "]";
		}
	}
}
