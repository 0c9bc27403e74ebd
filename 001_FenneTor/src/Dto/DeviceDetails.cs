/*
 * Collects facts about the device from Windows Runtime APIs and the app's own settings, and turns
 * them into data objects and JSON for device registration, periodic sync and metric events. The
 * two JSON builders fill their object field by field: GetDeviceSyncJson also calls GetDeviceInfo,
 * which runs location, about, account and storage collection in turn on one DeviceInfoDtoClass.
 * ApplicationData.Current.LocalSettings is the shared state throughout. It holds the cached device
 * ID, the last reverse-geocoded address, storage figures, the push channel URI and the screen-on
 * counter, so some values depend on earlier calls. Most public methods run their work in Task.Run
 * and return it as a WinRT IAsyncOperation.
 */
using FenneTor.Http;
using FenneTor.Util;
using Logger;
using Newtonsoft.Json;
using SharedWindowsRuntimeComponent;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;
using System.Threading.Tasks;
using Windows.ApplicationModel.UserDataAccounts;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Geolocation;
using Windows.Foundation;
using Windows.Networking;
using Windows.Networking.Connectivity;
using Windows.Networking.NetworkOperators;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Services.Maps;
using Windows.Storage;

#pragma warning disable CS4014

namespace FenneTor.Dto
{
	/// <summary>
	/// Holds no fields, so every method works only from platform calls and LocalSettings. Several
	/// methods create a fresh DeviceDetails to call helpers, and that gives the same results as
	/// calling them on this instance.
	/// </summary>
	sealed class DeviceDetails : IDeviceDetailsClass
	{

		#region TO DEVICE SERIAL NO

		/// <summary>
		/// Returns the registered provider name of the first network account. It returns an empty
		/// string when the app's SIM setting is off or the first account ID is empty, and
		/// AppConstants.SIM_UNAVAILABLE when anything throws, including an empty account list where
		/// indexing [0] fails.
		/// </summary>
		public String GetOperatorName()
		{
			String operatorName = string.Empty;
			try
			{
				if (new AppSettingsManager().GetSIMStatus())
				{
					var accountId = MobileBroadbandAccount.AvailableNetworkAccountIds;
					if (!string.IsNullOrEmpty(accountId[0]))
					{
						var account = MobileBroadbandAccount.CreateFromNetworkAccountId(accountId[0]);
						operatorName = account.CurrentNetwork.RegisteredProviderName;
					}
				}
			}
			catch (Exception exception)
			{
				operatorName = AppConstants.SIM_UNAVAILABLE;
				Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in GetOperatorName ex: " + exception);
			}
			return operatorName;
		}

		/// <summary>
		/// Reads SystemManufacturer from the EAS device information. Any exception is logged and
		/// the result stays an empty string.
		/// </summary>
		public String GetDeviceManufacturerName()
		{
			String manufacturerName = string.Empty;
			try
			{
				var deviceInformation = new EasClientDeviceInformation();
				manufacturerName = deviceInformation.SystemManufacturer;
			}
			catch (Exception exception)
			{
				Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in GetDeviceManufactureName(): " + exception.Message);
			}
			return manufacturerName;
		}

		/// <summary>
		/// The modem's model is read only when a file with the fixed name exists in the Pictures
		/// library. GetFileAsync throws when the file is missing, so the catch then supplies
		/// AppConstants.MODEL_NAME. An empty model from the modem also falls back to that constant,
		/// so the result is never empty.
		/// </summary>
		public IAsyncOperation<string> GetDeviceModel()
		{
			return Task.Run<string>(async () =>
			{
				string modelName = string.Empty;

				try
				{
					// A missing file or a null default modem both end in the catch block rather
					// than returning a null model.
					var storageFile = await Logger.DAKnownFolderUtil.DAKnownFolders.PicturesLibrary.GetFileAsync("Mivalin.txt");

					// Check File Exists
					if (storageFile.DisplayName == "Mivalin" && string.Equals(storageFile.FileType, ".txt"))
					{
						var modem = MobileBroadbandModem.GetDefault();
						modelName = modem.DeviceInformation.Model;
					}
				}
				catch (Exception ex)
				{
					modelName = AppConstants.MODEL_NAME;
					Logs.WriteLine(Logger.PriorityEnum.Information.GetHashCode(), " GetDeviceModel :" + ex);
				}
				if (String.IsNullOrEmpty(modelName))
				{
					modelName = AppConstants.MODEL_NAME;
				}
				return modelName;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Resolves the current position to a street address and caches it in LocalSettings under
		/// "loc_address", with "loc_address_flag" set to true. GetLocationInfo later copies that
		/// cached address into locationTitle, so this must run first for the title to be current.
		/// It always reports true; exceptions from the location calls are not caught here and fault
		/// the returned operation.
		/// </summary>
		public IAsyncOperation<bool> SaveLocationInfo()
		{
			return Task.Run<bool>(async () =>
			{
				String pri = String.Empty;
				PriorityEnum x = PriorityEnum.Information;
				Logs.WriteLine(x.GetHashCode(), " GetLocationInfo ");
				var accessStatus = await Geolocator.RequestAccessAsync();
				if (GeolocationAccessStatus.Allowed == accessStatus)
				{
					Geolocator geolocator = new Geolocator();
					var pos = await geolocator.GetGeopositionAsync();
					Logs.WriteLine(x.GetHashCode(), " GetLocationInfo GetGeopositionAsync returned");
					String lo = pos.Coordinate.Point.Position.Longitude + "";
					String la = pos.Coordinate.Point.Position.Latitude + "";
					// The address is looked up and cached only when a network is present. Without
					// one, the earlier cached address, if any, is left as it was.
					if (Commons.IsNetworkPresent())
					{
						String address = await ReverseGeocode(Convert.ToDouble(la), Convert.ToDouble(lo));
						pri = address;
						ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
						localSettings.Values["loc_address"] = address;
						localSettings.Values["loc_address_flag"] = true;
					}
					else
					{
						pri = "No internet access";
					}
				}
				return true;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Fills the time, accuracy, longitude, latitude and altitude fields of the given object,
		/// but only when the app's location setting is on and the user allows access. The title
		/// comes from the "loc_address" cache, not from this position, so it can describe an older
		/// fix. It returns true whether or not anything was filled.
		/// </summary>
		public IAsyncOperation<bool> GetLocationInfo(DeviceInfoDtoClass deviceInfo)
		{
			return Task.Run<bool>(async () =>
			{
				Logs.WriteLine(PriorityEnum.Information.GetHashCode(), " GetLocationInfo ");
				var p = new AppSettingsManager();
				if (p.GetLocationStatus())
				{
					var accessStatus = await Geolocator.RequestAccessAsync();
					if (GeolocationAccessStatus.Allowed == accessStatus)
					{
						Geolocator geolocator = new Geolocator();
						var pos = await geolocator.GetGeopositionAsync();

						Logs.WriteLine(PriorityEnum.Information.GetHashCode(), " GetLocationInfo GetGeopositionAsync returned");

						var positionCheck = pos.Coordinate;

						deviceInfo.locationTime = positionCheck.Timestamp.ToLocalTime().ToString();
						deviceInfo.locationAccuracy = positionCheck.Accuracy.ToString();
						deviceInfo.longitude = Convert.ToString(positionCheck.Point.Position.Longitude);
						deviceInfo.latitude = Convert.ToString(positionCheck.Point.Position.Latitude);
						deviceInfo.altitude = Convert.ToString(positionCheck.Point.Position.Altitude);

						deviceInfo.locationTitle = Convert.ToString(ApplicationData.Current.LocalSettings.Values["loc_address"]);
					}
				}
				return true;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Returns the formatted address of the first location found for the point. It returns an
		/// empty string when the finder reports any status other than Success or when the call
		/// throws.
		/// </summary>
		public IAsyncOperation<string> ReverseGeocode(Double lat, Double lon)
		{
			return Task.Run<string>(async () =>
			{
				String place = string.Empty;
				try
				{
					MapLocationFinderResult result =
					   await MapLocationFinder.FindLocationsAtAsync(new Geopoint(new BasicGeoposition() { Latitude = lat, Longitude = lon }));

					if (result.Status == MapLocationFinderStatus.Success)
					{
						MapAddress address = result.Locations[0].Address;
						place = address.FormattedAddress;
					}
					Logs.WriteLine(PriorityEnum.Information.GetHashCode(), "ReverseGeocode() Address found: " + place);
				}
				catch (Exception ex)
				{
					Logs.WriteLine(PriorityEnum.Information.GetHashCode(), "Exception in ReverseGeocode() during ReverseGeoCode to get address : Reason " + ex.Message);
				}
				return place;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Writes the internal capacity and free space as size-suffixed text, then the external
		/// figures. An external capacity of 0 means no removable folder was found, and both
		/// external fields then get the fixed "No SD card Found" text without a free-space query.
		/// </summary>
		public IAsyncOperation<bool> GetDeviceStorageInfo(DeviceInfoDtoClass deviceInfo)
		{
			return Task.Run<bool>(async () =>
			{
				// GetInternalStorage returns 0 when the query fails, so internalStorage then shows
				// the suffix text for zero rather than an error.
				ulong internalCapacity = await GetInternalStorage();
				string internalCapacityText = Utilities.SizeSuffix((Convert.ToInt64(internalCapacity)));
				deviceInfo.internalStorage = internalCapacityText;
				ulong internalFree = await GetInternalStorageFree();
				string internalFreeText = Utilities.SizeSuffix((Convert.ToInt64(internalFree)));
				deviceInfo.internalStorageFree = internalFreeText;
				ulong externalCapacity = await GetExternalTotalSpace();
				if (externalCapacity == 0)
				{
					deviceInfo.externalStorage = "No SD card Found";
					deviceInfo.externalStorageFree = "No SD card Found";
				}
				else
				{
					deviceInfo.externalStorage = Utilities.SizeSuffix((Int64)externalCapacity);
					var externalFree = await GetExternalFreeSpace();
					deviceInfo.externalStorageFree = externalFree;
				}
				return true;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Only the first folder under RemovableDevices is measured, and a device with none gives
		/// 0. GetDeviceStorageInfo relies on that 0 as its "no card" signal.
		/// </summary>
		async Task<ulong> GetExternalTotalSpace()
		{

			ulong capacity = 0;
			var removableStorage = KnownFolders.RemovableDevices;
			var storageItems = await removableStorage.GetFoldersAsync();
			var pathIwant = storageItems.FirstOrDefault();
			if (pathIwant != null)
			{
				var storageItemProperties = await pathIwant.Properties.RetrievePropertiesAsync(new[] { "System.Capacity" });
				capacity = (UInt64)storageItemProperties["System.Capacity"];
			}
			else
			{
				capacity = 0;
			}
			return capacity;
		}

		/// <summary>
		/// Reads free space of the first removable folder as size-suffixed text, or "No SD card
		/// Found". The text is also cached in LocalSettings under "ExternalFreeSpace" before it is
		/// returned.
		/// </summary>
		internal IAsyncOperation<String> GetExternalFreeSpace()
		{
			return Task.Run<string>(async () =>
			{
				string freeSpace = string.Empty;
				var removableStorage = KnownFolders.RemovableDevices;
				var storageItems = await removableStorage.GetFoldersAsync();
				var pathIwant = storageItems.FirstOrDefault();
				if (pathIwant != null)
				{
					var storageItemProperties = await pathIwant.Properties.RetrievePropertiesAsync(new[] { "System.FreeSpace" });
					freeSpace = Utilities.SizeSuffix((Convert.ToInt64(storageItemProperties["System.FreeSpace"])));
				}
				else
				{
					freeSpace = "No SD card Found";
				}
				ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
				localSettings.Values["ExternalFreeSpace"] = freeSpace;
				return freeSpace;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Free space comes from the volume that holds the app's local folder, read through the
		/// "System.FreeSpace" property. The raw byte count is cached in LocalSettings under
		/// "InternalFreeSpace" as well as returned.
		/// </summary>
		internal async Task<ulong> GetInternalStorageFree()
		{
			ulong freeSpace = 0;
			var downloadLibrary = KnownFolders.MusicLibrary;
			var storageItemProperties = await ApplicationData.Current.LocalFolder.Properties.RetrievePropertiesAsync(new[] { "System.FreeSpace" });
			ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
			localSettings.Values["InternalFreeSpace"] = (UInt64)storageItemProperties["System.FreeSpace"];
			freeSpace = (UInt64)storageItemProperties["System.FreeSpace"];
			return freeSpace;
		}

		/// <summary>
		/// Capacity likewise comes from the "System.Capacity" property of the app's local folder.
		/// That property reports the size of the volume holding it.
		/// </summary>
		async Task<ulong> GetInternalStorageWhenNoServiceFound()
		{
			ulong capacity = 0;
			var downloadLibrary = KnownFolders.MusicLibrary;
			var storageItemProperties = await ApplicationData.Current.LocalFolder.Properties.RetrievePropertiesAsync(new[] { "System.Capacity" });
			capacity = (UInt64)storageItemProperties["System.Capacity"];
			return capacity;
		}

		/// <summary>
		/// Wraps the capacity query so a failure is logged and reported as 0 instead of throwing.
		/// The percentage calculation and storage info both depend on that.
		/// </summary>
		private async Task<ulong> GetInternalStorage()
		{
			ulong capacity = 0;
			try
			{
				capacity = await GetInternalStorageWhenNoServiceFound();
			}
			catch (Exception ex)
			{
				Logs.WriteLine(Logger.PriorityEnum.Information.GetHashCode(), "Error found in DeviceDetails.GetInternalStorage()" + ex.Message);
			}
			return capacity;
		}

		/// <summary>
		/// Fills the identity and status fields one after another. lastSyncTime is set here to the
		/// current epoch time, and GetDeviceInfo reads it back afterwards. Uptime is
		/// Environment.TickCount64, milliseconds since start-up, passed to Commons.convertToHHMMSS.
		/// </summary>
		public IAsyncOperation<bool> GetDeviceAbout(DeviceInfoDtoClass deviceInfo)
		{
			return Task.Run<bool>(async () =>
			{
				deviceInfo.deviceSerialNo = GetDeviceId();
				deviceInfo.deviceModel = await GetDeviceModel();
				deviceInfo.lastSyncTime = Commons.getCurrentEpochTime().ToString();
				// A null host name means no adapter of the accepted types has an address. The
				// field then carries AppConstants.NO_NETWORK_CONNECTION_FOUND.
				HostName deviceHostName = IdentifyDeviceIp();
				if (deviceHostName != null)
				{
					deviceInfo.ipAddress = Convert.ToString(deviceHostName);
				}
				else
				{
					deviceInfo.ipAddress = Convert.ToString(AppConstants.NO_NETWORK_CONNECTION_FOUND);
				}
				deviceInfo.imei = GetIMEInumbers();
				deviceInfo.wifiMacAddress = GetWIFIMACId();
				deviceInfo.bluetoothAddress = GetBluetoothMACId();
				deviceInfo.iccid = GetICCIDnumber();
				deviceInfo.simOperator = GetOperatorName();
				deviceInfo.isRoaming = GetRoamingStatus();
				deviceInfo.configuredAccounts = await GetConfiguredAccounts();
				deviceInfo.upTime = Commons.convertToHHMMSS(Environment.TickCount64);
				deviceInfo.manufacturer = GetDeviceManufacturerName();
				deviceInfo.eliteX3SerialNumber = await GetEliteX3SerialNumberFromOEMDirectory();
				return true;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Reads the serial text from a file in an OEM directory and stores it in LocalSettings
		/// under ELITEX3_SERIAL_NUMBER. The setting is returned afterwards rather than the file
		/// text. If the file is empty, the device ID is used. If reading throws, the device ID is
		/// used only when no earlier value is stored, so a value read once survives later failures.
		/// </summary>
		public IAsyncOperation<String> GetEliteX3SerialNumberFromOEMDirectory()
		{
			return Task.Run<string>(async () =>
			{
				var localSettings = ApplicationData.Current.LocalSettings;

				try
				{
					var folder = await StorageFolderUtil2.GetStorageFolderFromPath(AppConstants.OEM_PUBLIC_DIRECTORY_PATH_FOR_UNIQUE_ID);
					var file = await folder.GetFileAsync(AppConstants.OEM_PUBLIC_DIRECTORY_FILE_NAME);

					localSettings.Values[AppConstants.ELITEX3_SERIAL_NUMBER] = File.ReadAllText(file.Path);

					if (string.IsNullOrEmpty(Convert.ToString(localSettings.Values[AppConstants.ELITEX3_SERIAL_NUMBER])))
					{
						localSettings.Values[AppConstants.ELITEX3_SERIAL_NUMBER] = GetDeviceId();
					}

				}
				catch (Exception ex)
				{
					if (string.IsNullOrEmpty(Convert.ToString(localSettings.Values[AppConstants.ELITEX3_SERIAL_NUMBER])))
					{
						localSettings.Values[AppConstants.ELITEX3_SERIAL_NUMBER] = GetDeviceId();
					}

					Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in Common.GetDeviceUniqueIDFromOEMDirectory()" + ex.Message);
				}
				return Convert.ToString(localSettings.Values[AppConstants.ELITEX3_SERIAL_NUMBER]);
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Returns "true" only when the SIM setting is on and the first account's network is in the
		/// Roaming state. Otherwise it returns an empty string, or AppConstants.SIM_UNAVAILABLE
		/// when the lookup throws.
		/// </summary>
		public string GetRoamingStatus()
		{
			string roamingStatus = string.Empty;
			try
			{
				if (new AppSettingsManager().GetSIMStatus())
				{
					var accontId = MobileBroadbandAccount.AvailableNetworkAccountIds;
					if (!string.IsNullOrEmpty(accontId[0]) && (MobileBroadbandAccount.CreateFromNetworkAccountId(accontId[0])).CurrentNetwork.NetworkRegistrationState == Windows.Networking.NetworkOperators.NetworkRegistrationState.Roaming)
					{
						roamingStatus = "true";
					}
				}
			}
			catch (Exception ex)
			{
				Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in GetRoamingStatus ex: " + ex.Message);
				roamingStatus = AppConstants.SIM_UNAVAILABLE;
			}
			return roamingStatus;
		}
        #endregion

        #region TO METRICS

        /// <summary>
        /// Fills the two peripheral fields in order, GPS first and then Bluetooth. Each helper
        /// returns its own "ON"/"OFF" text.
        /// </summary>
        public IAsyncOperation<bool> GetPeripherals(DeviceInfoDtoClass deviceInfo)
		{
			return Task.Run<bool>(async () =>
			{
				//Peripheral Device Information
				deviceInfo.gpsStatus = await GetGpsStatus();
				deviceInfo.bluetoothStatus = await GetBluetoothStatus();
				return true;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Builds the sync payload, attaches it to the caller's request as data and serializes the
		/// whole request with Json.NET. The caller's BaseRequest is changed by this call. The push
		/// URI is requested with false, unlike the registration path, which passes true.
		/// </summary>
		public IAsyncOperation<string> GetDeviceSyncJson(Http.BaseRequest baseRequest)
		{
			return Task.Run<string>(async () =>
			{
				DeviceSyncDtoClass deviceInfo = new DeviceSyncDtoClass();
				deviceInfo.deviceSerialNo = GetDeviceId();
				deviceInfo.deviceModel = await GetDeviceModel();
				deviceInfo.swBuildVersion = GetDeviceFirmVersion();
				deviceInfo.hwBuildVersion = GetDeviceHardwareVersion();
				deviceInfo.appVersion = AppConstants.DA_BUILD_VERSION;
				deviceInfo.deviceRegistrationId = await GetPushNotificationUri(false);
				deviceInfo.osVersion = GetOsVersion();
				deviceInfo.devicePortalStatus = await GetDevicePortalStatus();
				// GetDeviceInfo collects the full nested device record here: location, about,
				// accounts and storage. It is the slowest step of the sync payload.
				deviceInfo.deviceInfo = await GetDeviceInfo();
				baseRequest.data = deviceInfo;
				String json = JsonConvert.SerializeObject(baseRequest);
				return json;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Builds a fresh DeviceInfoDtoClass by running the four collectors in sequence on it.
		/// Configured accounts are filled inside GetDeviceAbout and then again by the overload
		/// call, and the later value wins.
		/// </summary>
		public IAsyncOperation<DeviceInfoDtoClass> GetDeviceInfo()
		{
			return Task.Run<DeviceInfoDtoClass>(async () =>
			{
				DeviceInfoDtoClass deviceInfo = new DeviceInfoDtoClass();
				DeviceDetails deviceDetails = new DeviceDetails();
				await deviceDetails.GetLocationInfo(deviceInfo);
				await deviceDetails.GetDeviceAbout(deviceInfo);
				await deviceDetails.GetConfiguredAccounts(deviceInfo);
				await deviceDetails.GetDeviceStorageInfo(deviceInfo);
				// lastSyncTime was set by GetDeviceAbout as epoch text. It is converted back to a
				// date and cached in LocalSettings under "LastSyncTime".
				if (!string.IsNullOrEmpty(Convert.ToString(deviceInfo.lastSyncTime)))
				{
					ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
					localSettings.Values["LastSyncTime"] = Commons.FromEpochToDateTime(Convert.ToInt64(deviceInfo.lastSyncTime));
				}
				return deviceInfo;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Wraps the string overload so a failure returns false instead of faulting. On failure
		/// deviceInfo.configuredAccounts keeps whatever value it had before.
		/// </summary>
		private IAsyncOperation<bool> GetConfiguredAccounts(DeviceInfoDtoClass deviceInfo)
		{
			return Task.Run<bool>(async () =>
			{
				try
				{
					deviceInfo.configuredAccounts = await GetConfiguredAccounts();

				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Joins the display names of all user data accounts with ", ", for example "Ann, Bob". The
		/// result is an empty string when the email setting is off or the store call throws, and
		/// AppConstants.NO_EMAIL_ID_REGISTERED when there are no accounts.
		/// </summary>
		public IAsyncOperation<String> GetConfiguredAccounts()
		{
			String _configuredAccounts = string.Empty;
			return Task.Run<string>(async () =>
			{
				try
				{
					if (new AppSettingsManager().GetConfiguredEmailStatus())
					{
						var store = await UserDataAccountManager.RequestStoreAsync(UserDataAccountStoreAccessType.AllAccountsReadOnly);
						var accounts = await store.FindAccountsAsync();
						if (accounts.Count > 0)
						{
							foreach (UserDataAccount accountInfo in accounts)
							{
								if (!string.IsNullOrEmpty(_configuredAccounts))
								{
									_configuredAccounts = _configuredAccounts + ", " + accountInfo.UserDisplayName;
								}
								else
								{
									_configuredAccounts = _configuredAccounts + accountInfo.UserDisplayName;
								}
							}
						}
						else
						{
							_configuredAccounts = AppConstants.NO_EMAIL_ID_REGISTERED;
						}
					}
				}
				catch (Exception ex)
				{
					Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in access configured account ex: " + ex.Message);
				}

				// When the lowercased list contains MICROSOFT_ACCOUNT, that text is removed and
				// the whole result is returned lowercased. Lists without it keep their original
				// case.
				if (_configuredAccounts.ToLower().Contains(AppConstants.MICROSOFT_ACCOUNT))
				{
					_configuredAccounts = _configuredAccounts.ToLower().Replace(AppConstants.MICROSOFT_ACCOUNT, "");
				}
				return _configuredAccounts;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Builds the registration payload much like GetDeviceSyncJson, but adds the platform
		/// constant and omits portal status and the nested device record. It passes true when
		/// opening the push channel, then attaches the payload to the caller's request and
		/// serializes it.
		/// </summary>
		public IAsyncOperation<String> GetDeviceRegistrationJson(Http.BaseRequest baseRequest)
		{
			return Task.Run<string>(async () =>
			{
				DeviceRegistrationDtoClass deviceInfo = new DeviceRegistrationDtoClass();

				deviceInfo.deviceSerialNo = GetDeviceId();
				deviceInfo.deviceModel = await GetDeviceModel();
				deviceInfo.swBuildVersion = GetDeviceFirmVersion();
				deviceInfo.hwBuildVersion = GetDeviceHardwareVersion();
				deviceInfo.platform = AppConstants.PLATFORM;
				deviceInfo.appVersion = AppConstants.DA_BUILD_VERSION;
				deviceInfo.osVersion = GetOsVersion();
				deviceInfo.deviceRegistrationId = await GetPushNotificationUri(true);
				baseRequest.data = deviceInfo;
				String json = JsonConvert.SerializeObject(baseRequest);

				return json;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// OpenChannel is awaited first because the URI is then read from LocalSettings under
		/// PUSH_NOTIFICATION_URI. Reading it before the channel opens would return the previous or
		/// an empty value.
		/// </summary>
		private IAsyncOperation<String> GetPushNotificationUri(bool isDeviceRegistrationCall)
		{
			return Task.Run<string>(async () =>
			{
				String ChannelUri = string.Empty;
				PushNotificationController uriNotificationManager = new PushNotificationController();
				await uriNotificationManager.OpenChannel(isDeviceRegistrationCall);
				ChannelUri = Convert.ToString(ApplicationData.Current.LocalSettings.Values[AppConstants.PUSH_NOTIFICATION_URI]);
				return ChannelUri;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Maps the portal probe to the strings "true" or "false". Any status code other than 200,
		/// such as 401, counts as "false".
		/// </summary>
		private IAsyncOperation<String> GetDevicePortalStatus()
		{
			return Task.Run<string>(async () =>
			{
				var result = await Commons.GetDevicePortalStatus();
				// 200 for 200 success 401 Unauthorized
				if (Convert.ToInt32(result.StatusCode) == 200)
				{
					return Convert.ToString(true).ToLower();
				}
				else
				{
					return Convert.ToString(false).ToLower();
				}
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Computes free/total × 100 rounded to two places, so 8 GB free of 32 GB gives "25". It
		/// returns null when a query throws. A total of 0 does not throw in double arithmetic and
		/// yields the text for NaN or infinity instead.
		/// </summary>
		public IAsyncOperation<String> GetInternalFreeSpacePercentage()
		{
			return Task.Run<string>(async () =>
			{
				String percentageFreeSpace = null;
				try
				{
					var deviceDetails = new DeviceDetails();
					var totalInternalSpace = Convert.ToDouble(await deviceDetails.GetInternalStorage());
					var freeInternalSpace = Convert.ToDouble(await deviceDetails.GetInternalStorageFree());
					percentageFreeSpace = Convert.ToString((Math.Round(((freeInternalSpace / totalInternalSpace) * 100), 2)));
				}
				catch (Exception ex)
				{
					Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in GetInternalFreeSpacePercentage() ex : " + ex);
				}
				return percentageFreeSpace;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Does the same calculation for the first removable folder, for example 3 GB free of 16 GB
		/// gives "18.75". It returns null when no card is present or a query throws.
		/// </summary>
		public IAsyncOperation<String> GetExternalFreeSpacePercentage()
		{
			return Task.Run<string>(async () =>
			{
				string freeSpace = null;
				try
				{
					var removableStorage = KnownFolders.RemovableDevices;
					var storageItems = await removableStorage.GetFoldersAsync();
					var pathIwant = storageItems.FirstOrDefault();
					if (pathIwant != null)
					{
						var storageItemTotalSize = await pathIwant.Properties.RetrievePropertiesAsync(new[] { "System.Capacity" });
						var externalTotalSpad = Convert.ToDouble(storageItemTotalSize["System.Capacity"]);
						var storageItemProperties = await pathIwant.Properties.RetrievePropertiesAsync(new[] { "System.FreeSpace" });
						var externalFreeSpace = Convert.ToDouble(storageItemProperties["System.FreeSpace"]);
						freeSpace = Convert.ToString((Math.Round(((externalFreeSpace / externalTotalSpad) * 100), 2)));
					}
				}
				catch (Exception ex)
				{
					Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in GetExternalFreeSpacePercentage ex : " + ex);
				}
				return freeSpace;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Returns "ON" or "OFF" text. The watcher is stopped immediately after starting, so no
		/// scan results are expected here.
		/// </summary>
		public IAsyncOperation<String> GetBluetoothStatus()
		{
			return Task.Run<string>(async () =>
			{
				try
				{
					var watcher = new BluetoothLEAdvertisementWatcher();
					watcher.ScanningMode = BluetoothLEScanningMode.Active;
					// Bluetooth is judged by how the watcher stops: with the radio off it does not
					// start and stops with RadioNotAvailable; else the scan is stopped at once. A
					// thrown exception is read as the radio being off too.
					var stopError = new TaskCompletionSource<Windows.Devices.Bluetooth.BluetoothError>();
					// These two handlers only write log lines; the result comes solely from the
					// lambda that completes stopError.
					watcher.Received += OnAdvertisementReceived;
					watcher.Stopped += OnAdvertisementWatcherStopped;
					watcher.Stopped += (sender, args) => stopError.TrySetResult(args.Error);
					watcher.Start();
					watcher.Stop();
					if (await stopError.Task == Windows.Devices.Bluetooth.BluetoothError.RadioNotAvailable)
					{
						return "OFF";
					}
				}
				catch (Exception)
				{
					return "OFF";
				}
				return "ON";
			}).AsAsyncOperation();
		}

		private void OnAdvertisementWatcherStopped(BluetoothLEAdvertisementWatcher watcher, BluetoothLEAdvertisementWatcherStoppedEventArgs eventArgs)
		{
			Logger.Logs.WriteLine(PriorityEnum.Information.GetHashCode(), "stopped");
		}

		private void OnAdvertisementReceived(BluetoothLEAdvertisementWatcher watcher, BluetoothLEAdvertisementReceivedEventArgs eventArgs)
		{
			Logger.Logs.WriteLine(PriorityEnum.Information.GetHashCode(), "in receiver");
		}

		/// <summary>
		/// "OFF" comes when the locator reports Disabled or access is refused, "ON" after a
		/// successful fix, and an empty string when the app's location setting is off. Exceptions
		/// other than UnauthorizedAccessException are not caught and fault the returned operation.
		/// </summary>
		public IAsyncOperation<String> GetGpsStatus()
		{
			return Task.Run<string>(async () =>
			{
				string gpsStatus = string.Empty;
				Geolocator _loc = new Geolocator();
				try
				{
					if (new AppSettingsManager().GetLocationStatus())
					{
						Geoposition _geoPos = await _loc.GetGeopositionAsync();
						if (_loc.LocationStatus == PositionStatus.Disabled)
							gpsStatus = "OFF";
						else
							gpsStatus = "ON";
					}
				}
				catch (UnauthorizedAccessException ex)
				{
					gpsStatus = "OFF";
					Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "UnauthorizedAccessException in DeviceDetails.GetGpsStatus() ex: " + ex.Message);
				}
				return gpsStatus;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Reads the screen counter array from LocalSettings, where index 1 holds the accumulated
		/// screen-on time. When that is positive it builds a COMPONENT_USAGE_EVENT from it, then
		/// writes the array back with index 1 reset to 0, so each accumulated amount is reported
		/// once. It returns null when nothing has accumulated, the key is missing or reading fails.
		/// </summary>
		public IAsyncOperation<EventDataRequestClass> GetScreenOnTimeEvent()
		{
			EventDataRequestClass deviceUpTimeEvent = null;
			return Task.Run<EventDataRequestClass>(() =>
			{
				try
				{
					Windows.Storage.ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
					double[] screenOnAndOffEventData = (double[])localSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT];

					if ((screenOnAndOffEventData != null) && screenOnAndOffEventData[1] > 0)
					{
						Logs.WriteLine(Logger.PriorityEnum.Information.GetHashCode(), "UploadData found from storage   ScreenONTime  " + screenOnAndOffEventData[0] + "  ScreenTime  " + screenOnAndOffEventData[1]);
	                    deviceUpTimeEvent = new EventDataRequestClass
	                    {
	                        eventData = Convert.ToString(screenOnAndOffEventData[1]),
	                        eventName = AppConstants.COMPONENT_USAGE_EVENT,
	                        swBuildVersion = GetDeviceFirmVersion(),
	                        packageName = "Screen-On",
	                        timeStamp = Commons.getCurrentEpochTime().ToString()
	                    };

	                    // The reset is saved only after the event object is built; a failure
	                    // before this line leaves the count to be reported again next time.
	                    screenOnAndOffEventData[1] = 0;
						localSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT] = screenOnAndOffEventData;
					}
					else
					{
						Logs.WriteLine(Logger.PriorityEnum.Information.GetHashCode(), "Screen On time is zero");
					}

				}
				catch (Exception ex)
				{
					Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception GetDeviceUpTimeEvent " + ex.Message);
				}
				return deviceUpTimeEvent;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// eventData is the milliseconds since start-up, for example "3600000" one hour after boot,
		/// stamped with the current epoch time and the firmware version.
		/// </summary>
		public IAsyncOperation<EventDataRequestClass> GetBootTimeEvent()
		{
			return Task.Run<EventDataRequestClass>(() =>
			{
	            EventDataRequestClass deviceBootUpTimeEvent = new EventDataRequestClass();
	            long bootTime = 0;
				// Environment.TickCount64 is milliseconds since start-up.
				bootTime = Environment.TickCount64;
				deviceBootUpTimeEvent.eventData = Convert.ToString(bootTime);
				deviceBootUpTimeEvent.eventName = AppConstants.BOOT_TIME_EVENT;
				deviceBootUpTimeEvent.swBuildVersion = GetDeviceFirmVersion();
				deviceBootUpTimeEvent.packageName = "";
				deviceBootUpTimeEvent.timeStamp = Commons.getCurrentEpochTime().ToString();
				return deviceBootUpTimeEvent;
			}).AsAsyncOperation();
		}

		/// <summary>
		/// Returns the default modem's equipment ID. It returns AppConstants.SIM_UNAVAILABLE when
		/// anything throws, including when there is no default modem.
		/// </summary>
		public string GetDefaultIMEInumber()
		{
			string imeiNumber = string.Empty;
			try
			{
				ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
				var mbm = MobileBroadbandModem.GetDefault();
				imeiNumber = mbm.DeviceInformation.MobileEquipmentId;

			}
			catch (Exception ex)
			{
				Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception GetIMEInumber: " + ex.Message);
				imeiNumber = AppConstants.SIM_UNAVAILABLE;
			}
			return imeiNumber;
		}

		/// <summary>
		/// Returns the value stored in LocalSettings under "DeviceUniqueId", or an empty string
		/// when none is stored. Any exception gives AppConstants.SIM_UNAVAILABLE.
		/// </summary>
		public string GetDeviceSerialNo()
		{
			string serialNo = string.Empty;
			try
			{
				ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
				var mbm = MobileBroadbandModem.GetDefault();
				serialNo = Convert.ToString(localSettings.Values["DeviceUniqueId"]);
			}
			catch (Exception ex)
			{
				Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception GetIMEInumber: " + ex.Message);
				serialNo = AppConstants.SIM_UNAVAILABLE;
			}
			return serialNo;
		}

		/// <summary>
		/// Collects the equipment ID of every network account and joins them with commas, for
		/// example "111,222" on a dual-SIM device. With no accounts, or when any lookup throws, it
		/// appends the default modem's value instead. A throw part-way through appends that value
		/// after any IDs already collected.
		/// </summary>
		public string GetIMEInumbers()
		{
			StringBuilder imeiNumber = new StringBuilder();
			try
			{
				var accountId = MobileBroadbandAccount.AvailableNetworkAccountIds;
				if (accountId != null && accountId.Count > 0) //There will be more than one account if dual SIM phone is used.
				{
					for (int i = 0; i < accountId.Count; i++)
					{
						var account = MobileBroadbandAccount.CreateFromNetworkAccountId(accountId[i]);
						if (account != null)
						{
							if (!string.IsNullOrEmpty(Convert.ToString(imeiNumber)))
							{
								imeiNumber.Append(",");
								imeiNumber.Append(account.CurrentDeviceInformation.MobileEquipmentId);
							}
							else
							{
								imeiNumber.Append(account.CurrentDeviceInformation.MobileEquipmentId);
							}
						}
					}
				}
				else
				{
					Logs.WriteLine(Logger.PriorityEnum.Information.GetHashCode(), "No Sim found");
					imeiNumber.Append(GetDefaultIMEInumber());
				}
			}
			catch (Exception ex)
			{
				Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception GetIMEInumber: " + ex.Message);
				imeiNumber.Append(GetDefaultIMEInumber());
			}
			return Convert.ToString(imeiNumber);
		}

		/// <summary>
		/// With the SIM setting on, it returns the default modem's ICCID, or
		/// AppConstants.SIM_UNAVAILABLE when the ICCID is empty or the lookup throws. With the
		/// setting off it returns an empty string.
		/// </summary>
		public string GetICCIDnumber()
		{
			string iccId = string.Empty;
			try
			{
				if (new AppSettingsManager().GetSIMStatus())
				{
					var mbm = MobileBroadbandModem.GetDefault();
					iccId = ((mbm.DeviceInformation.SimIccId != string.Empty) ? mbm.DeviceInformation.SimIccId : AppConstants.SIM_UNAVAILABLE);
				}
			}
			catch (Exception ex)
			{
				iccId = AppConstants.SIM_UNAVAILABLE;
				Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception GetICCIDnumber: " + ex.Message);
			}
			return iccId;
		}

		/// <summary>
		/// Copies eventData, eventName and message from the given event and adds the log URL as
		/// logFile. The firmware version and a fresh timestamp are added, and packageName is left
		/// empty.
		/// </summary>
		public IAsyncOperation<EventDataRequestClass> GetLogPostEvent(string url, EventDataRequestClass e)
		{
			return Task.Run<EventDataRequestClass>(() =>
			{
				EventDataRequestClass AppUsageEvent = new EventDataRequestClass
				{
					eventData = e.eventData,
					eventName = e.eventName,
					swBuildVersion = GetDeviceFirmVersion(),
					packageName = "",
					logFile = url,
					timeStamp = Commons.getCurrentEpochTime().ToString(),
					message = e.message
				};
				return AppUsageEvent;
			}).AsAsyncOperation();
        }

		#endregion TO METRICS

		#region GET RESPECTIVE IPs
		/// <summary>
		/// Scans all host names and keeps the last one whose adapter has one of the five listed
		/// IANA interface types. Names without IP information are skipped, and null is returned
		/// when none match.
		/// </summary>
		public HostName IdentifyDeviceIp()
		{
			HostName ipAddress = null;
			List<string> ips = new List<string>();
			IReadOnlyList<HostName> hostNames = NetworkInformation.GetHostNames();
			if (hostNames != null && hostNames.Count > 0)
			{
				foreach (HostName name in hostNames)
				{
					IPInformation iPInformation = name.IPInformation;
					if (iPInformation != null && (name.IPInformation.NetworkAdapter.IanaInterfaceType == 71 || name.IPInformation.NetworkAdapter.IanaInterfaceType == 6 || name.IPInformation.NetworkAdapter.IanaInterfaceType == 243 || name.IPInformation.NetworkAdapter.IanaInterfaceType == 244 || name.IPInformation.NetworkAdapter.IanaInterfaceType == 15))
					{

						ipAddress = new HostName("HostName");
						String k = ipAddress.DisplayName;
						ips.Add(k);
						ipAddress = name;
					}
				}
			}
			return ipAddress;
		}
		#endregion

		#region GET ADDRESS

		/// <summary>
		/// No real address is read. When the app's Wi-Fi MAC setting is on, the result is the
		/// masked text "XX-XX-XX-XX-XX-XX"; otherwise it is an empty string.
		/// </summary>
		public string GetWIFIMACId()
		{
			var wifiId = "";
			try
			{
				var permissionCheck = new AppSettingsManager();
				bool isWifiStatusOn = permissionCheck.GetWiFiMACAddress();
				if (isWifiStatusOn)
					wifiId = "XX-XX-XX-XX-XX-XX";


			}
			catch (Exception wifiException)
			{
				Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception in GetWIFIMACId ex: " + wifiException);
			}
			return wifiId;
		}

		/// <summary>
		/// Works the same way for Bluetooth: the masked text when the app's Bluetooth MAC setting
		/// is on, otherwise an empty string.
		/// </summary>
		public string GetBluetoothMACId()
		{
			var bluetoothMACId = "";
			try
			{
				var permissionCheck = new AppSettingsManager();
				var isPhoneConfigure = permissionCheck.GetBluetoothMACAddress();
				if (isPhoneConfigure)
					bluetoothMACId = "XX-XX-XX-XX-XX-XX";

			}
			catch (Exception bluetoothException)
			{
				Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception in GetBluetoothMACId ex: " + bluetoothException);
			}
			return bluetoothMACId;
		}

		public string GetDeviceId()
		{
			return GetSerialNumber();
		}

		#endregion GET ADDRESS

		#region GENERAL SHARED API

		/// <summary>
		/// Returns SystemHardwareVersion, or AppConstants.ERROR_OCCURED if reading it throws.
		/// </summary>
		public string GetDeviceHardwareVersion()
		{
			string deviceHardwareVersion = AppConstants.ERROR_OCCURED;
			try
			{
				var deviceInformation = new EasClientDeviceInformation();
				deviceHardwareVersion = deviceInformation.SystemHardwareVersion;

			}
			catch (Exception ex)
			{
				Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception in GetDeviceHardwareVersion ex: " + ex);
			}
			return deviceHardwareVersion;
		}

		//Fetches the App Specific Hardware ID
		public static String getDeviceASHWID()
		{
			// The package-specific hardware token is requested with a null nonce. Its bytes are
			// returned in BitConverter's hyphen-separated hex form, such as "0A-1B-2C".
			var token = Windows.System.Profile.HardwareIdentification.GetPackageSpecificToken(null).Id;
			var hardwareId = token.ToArray();
			return BitConverter.ToString(hardwareId);
		}


		// Create 15 digit random no. Digest
		public string Create15DigitDigest()
		{
			// Appends single random digits 0–9 until the text has 15 characters. A leading zero is
			// possible, so the result must be kept as a string.
			Random random = new Random();
			var builder = new StringBuilder();
			while (builder.Length < 15)
			{
				builder.Append(random.Next(10).ToString());
			}
			return builder.ToString();
		}

		// Validate digest String on permitted values
		public bool IsVlaidUniqueID(string id)
		{
			// Sentinel values and "00" are treated as empty; otherwise the ID is valid only if it
			// has at least one character other than '0' or the mask 'X', so "000000" and the
			// masked MAC "XXXXXXXXXXXX" are rejected and "0001" is accepted.
			id = (id == AppConstants.SIM_UNAVAILABLE || id == AppConstants.WIFI_UNAVAILABLE || id == "00") ? string.Empty : id;
			if (string.IsNullOrEmpty(id)) return false;

			bool isValidUniqueID = false;
			for (int i = 0; i < id.Length; i++)
			{
				if (id[i] == '0' || id[i] == 'X')
				{
					isValidUniqueID = false;
				}
				else
				{
					isValidUniqueID = true;
					break;
				}
			}
			return isValidUniqueID;
		}

		//To Show device serial no.
		public string GetSerialNumber()
		{
			// The ID is chosen once and then kept. The cached DEVICE_ID is tried first, then the
			// modem's equipment ID, then the processed Wi-Fi value, and last a random 15-digit
			// string. The first one that passes IsVlaidUniqueID is saved, so later calls return it
			// unchanged.
			try
			{
				var localSettings = ApplicationData.Current.LocalSettings;
				var uniqueIdFromLocalStorage = Convert.ToString(localSettings.Values[AppConstants.DEVICE_ID]);
				if (!string.IsNullOrEmpty(uniqueIdFromLocalStorage))
				{
					return uniqueIdFromLocalStorage;
				}

				DeviceDetails deviceDetails = new DeviceDetails();
				// A SIM_UNAVAILABLE result from the modem lookup is treated as empty by the
				// validity check, so the next source is tried.
				string imeiNumber = deviceDetails.GetDefaultIMEInumber();
				if (IsVlaidUniqueID(imeiNumber))
				{
					localSettings.Values[AppConstants.DEVICE_ID] = imeiNumber;
					return imeiNumber;
				}


				// GetWIFIMACId only ever returns an empty string or the masked
				// "XX-XX-XX-XX-XX-XX", so the processed value here is "XXXXXXXXXXXX", which is
				// not unique and fails the check.
				string computerMacId = deviceDetails.GetWIFIMACId();
				if (!string.IsNullOrEmpty(computerMacId))
				{
					string processedMacId = computerMacId.Replace("-", "");

					if (IsVlaidUniqueID(processedMacId))
					{
						localSettings.Values[AppConstants.DEVICE_ID] = processedMacId;
						return processedMacId;
					}
				}

				string generated15digiID = Create15DigitDigest();
				localSettings.Values[AppConstants.DEVICE_ID] = generated15digiID;
				return generated15digiID;
			}
			catch (Exception e)
			{
				Logger.Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(),
					"Exception in GetUniqueSerialNumber id created using Create15DigitDigest ex: " + e);

				// Even after a failure the generated ID is stored, so the next call returns it
				// from the cache rather than generating another.
				var localSettings = ApplicationData.Current.LocalSettings;
				string generated15digiID = Create15DigitDigest();
				localSettings.Values[AppConstants.DEVICE_ID] = generated15digiID;
				return generated15digiID;
			}
		}

		//To fetch software build version of device
		public static String GetDeviceFirmVersion()
		{
			// Unlike most methods here, this one has no try/catch, so a failure reading the
			// firmware version reaches the caller.
			string deviceSwBuildVersion = string.Empty;
			var deviceInformation = new EasClientDeviceInformation();
			deviceSwBuildVersion = deviceInformation.SystemFirmwareVersion;

			return deviceSwBuildVersion;
		}

		public static string GetOsVersion()
		{
			String systemFirmwareVersion = String.Empty;
			try
			{
				// DeviceFamilyVersion is a decimal string of a 64-bit number with four 16-bit
				// fields. For example 0x000A00003AD70000 becomes "10.0.15063.0". If parsing fails,
				// the raw string read before the exception is returned.
				systemFirmwareVersion = Windows.System.Profile.AnalyticsInfo.VersionInfo.DeviceFamilyVersion;
				var version = ulong.Parse(systemFirmwareVersion);
				var major = (version & 0xFFFF000000000000L) >> 48;
				var minor = (version & 0x0000FFFF00000000L) >> 32;
				var build = (version & 0x00000000FFFF0000L) >> 16;
				var revision = version & 0x000000000000FFFFL;
				systemFirmwareVersion = string.Format("{0}.{1}.{2}.{3}", major, minor, build, revision);
			}
			catch (Exception ex)
			{
				Logger.Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception in GetOsVersion ex : " + ex);
			}
			return systemFirmwareVersion;
		}

		/// <summary>
		/// Returns the same value as GetDeviceFirmVersion.
		/// </summary>
		public static String GetSoftwareVersion()
		{
			String version = "";
			version = GetDeviceFirmVersion();
			return version;
		}

		#endregion GENERAL SHARED API
	}
}
#pragma warning restore CS4014
