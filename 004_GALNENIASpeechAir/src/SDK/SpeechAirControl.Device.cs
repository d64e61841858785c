/*
 * Tracks the SpeechAir devices the native library reports and picks one of them as the active
 * device. It also forwards SDK log messages and call-count tracking. Native connect and disconnect
 * callbacks are posted to _SynchronizationContext, so _DeviceList and _PendingDevice are only
 * changed inside posted work. SelectNewActiveDevice scans from the front of the list, drops
 * devices whose configuration does not parse, and marks the first valid one as pending.
 * RaiseConnectedEvent's posted step then assigns the device and raises DeviceConnected, unless the
 * pending entry changed in the meantime. RemoveDevice raises DeviceDisconnected for the active
 * entry and selects again.
 */
using GALNENIA.SpeechAir.Common.Device;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GALNENIA.SpeechAir.SDK
{
    partial class SpeechAirControl
    {
        /// <summary>
        /// One entry per device instance reported by the native library. Device stays null until
        /// RaiseConnectedEvent's posted step assigns it, and RemoveDevice treats a non-null Device
        /// as the active device.
        /// </summary>
        class  DeviceInfo
        {
            public DeviceInfo(uint instanceId, string rootPath, ushort LFHNumber)
            {
                SDKLog.Enter(logger, "DeviceInfo", null, instanceId, rootPath);
                InstanceId = instanceId;
                RootPath = rootPath;
                this.LFHNumber = LFHNumber;
            }

            public uint InstanceId { get; private set; }
            public string RootPath { get; private set; }
            public SpeechAirDevice Device { get; set; }
            public ushort LFHNumber { get; private set; }
        }

        #region *** SpeechAir接続・切断時の動作（Native) ***
        /// <summary>
        /// Created by InitializeNativeLibrary with DeviceCallback as its event sink, and null again
        /// after CloseNativeLibrary.
        /// </summary>
        private NativeLibrary _NativeLibrary;
        /// <summary>
        /// Kept in arrival order; SelectNewActiveDevice always tries the first entry, so the
        /// earliest connected valid device wins.
        /// </summary>
        private List<DeviceInfo> _DeviceList;
        // Entry chosen by SelectNewActiveDevice whose connected event has not run yet.
        private DeviceInfo _PendingDevice;
        /// <summary>
        /// Native callbacks, the 500 ms timer and RaiseLogCreated all hand their work to this
        /// context with Post, so events and list changes run here rather than on the caller's
        /// thread.
        /// </summary>
        private SynchronizationContext _SynchronizationContext;

        private void InitializeNativeLibrary()
        {
            SDKLog.Enter(logger, "InitializeNativeLibrary");
            // A second call without CloseNativeLibrary would replace the list and create a second
            // native instance, so it is rejected.
            if (_NativeLibrary != null)
            {
                throw new InvalidOperationException("INTERNAL ERROR: InitializeNativeLibrary in invalid state");
            }

            _DeviceList = new List<DeviceInfo>();
            _NativeLibrary = new NativeLibrary(DeviceCallback);
        }

        private void CloseNativeLibrary()
        {
            // Can be called more than once; the null check skips disposal when nothing exists, and
            // the list and pending entry are cleared either way.
            SDKLog.Enter(logger, "CloseNativeLibrary");
            if (_NativeLibrary != null)
            {
                _NativeLibrary.Dispose();
                _NativeLibrary = null;
            }
            _DeviceList = null;
            _PendingDevice = null;
        }

        private void DeviceCallback(NativeLibrary.DeviceEvent eventId, uint instanceId, string rootPath)
        {
            SDKLog.Enter(logger, "DeviceCallback", null, eventId, instanceId, rootPath);
            // The callback does no list work itself; each event is posted so the list is only
            // touched from _SynchronizationContext.
            switch (eventId)
            {
                case NativeLibrary.DeviceEvent.Connected:
                    _SynchronizationContext.Post(delegate
                    {
                        try
                        {
                            // The LFH number is read inside the posted step; if this throws, the
                            // device is only logged and never added, so a later disconnect for it
                            // finds no entry.
                            var LFHNumber = _NativeLibrary.GetLFHNumber(instanceId);
                            AddNewDevice(new DeviceInfo(instanceId, rootPath, LFHNumber));
                        }
                        catch (Exception ex) { SDKLog.Exception(logger, ex); }
                    }, null); 
                    break;
                case NativeLibrary.DeviceEvent.Disconnected:
                    _SynchronizationContext.Post(delegate
                    {
                        RemoveDevice(instanceId);
                    }, null);
                    break;
                default:
                    logger.Error($"INTERNAL ERROR: unknown event '{eventId}' in DeviceCallback");
                    break;
            }
        }

        private void AddNewDevice(DeviceInfo deviceListItem)
        {
            try
            {
                SDKLog.Enter(logger, "AddNewDevice", null, deviceListItem.InstanceId, deviceListItem.RootPath);
                
                _DeviceList.Add(deviceListItem);

                //必ずデバイスの処理後にConnectedDeviceへのアクセスを実施してください
                if (ConnectedDevice == null && _PendingDevice == null)
                {
                    SelectNewActiveDevice();
                }
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
            }
        }

        private void RemoveDevice(uint instanceId)
        {
            try
            {
                SDKLog.Enter(logger, "RemoveDevice", null, instanceId);

                // Single throws when the id is missing or appears twice, for example on a
                // disconnect for a device whose add failed; the catch below logs it and nothing
                // changes.
                var targetDeviceInfo = _DeviceList.Single(dev => dev.InstanceId == instanceId);
                if (targetDeviceInfo.Device != null)
                {
                    logger.Debug($"active device disconnected");

                    //RemoveDeviceの処理開始直後にIsConnectedをfalseに
                    targetDeviceInfo.Device.IsConnected = false;

                    _DeviceList.Remove(targetDeviceInfo);
                    // Queued before any connected event that the following SelectNewActiveDevice
                    // posts for a replacement device.
                    _SynchronizationContext.Post(delegate
                    {
                        try
                        {
                            logger.Debug("raising disconnected event");

                            DeviceDisconnected?.Invoke();
                        }
                        catch (Exception ex)
                        {
                            SDKLog.Exception(logger, ex, "from DeviceDisconnected event");
                        }
                    }, null);
                    SelectNewActiveDevice();
                }
                else
                {
                    _DeviceList.Remove(targetDeviceInfo);
                    // Removing the pending entry before its connected step runs cancels that step,
                    // because the step compares itself against _PendingDevice; a replacement is
                    // then chosen.
                    if (targetDeviceInfo == _PendingDevice)
                    {
                        _PendingDevice = null;
                        SelectNewActiveDevice();
                    }
                }
            }
            catch (Exception ex)
            {
                SDKLog.Exception(logger, ex);
            }
        }

        private void SelectNewActiveDevice()
        {
            SDKLog.Enter(logger, "SelectNewActiveDevice");
            // Each pass either claims the first entry and returns, or removes it. The loop ends
            // with nothing pending once the list is empty.
            while (_DeviceList.Any())
            {
                var deviceListItem = _DeviceList.First();
                logger.Debug($"checking device {deviceListItem.InstanceId}");

                var device = new SpeechAirDevice(this, deviceListItem.RootPath, deviceListItem.LFHNumber);
                bool isValidDevice;

                //デバイスやファイルシステムに依存するため、やむを得ず包括的に捕捉。
                //必要に応じてレポートすることもあるので、念のためtry...catchで括って、1つのバージョンにおけるシステム的な問題は、アプリケーションが死なないようにしておこう。
                try
                {
                    // A false result and an exception are both treated as an invalid device, which
                    // is removed below.
                    isValidDevice = device.ParseConfigurations();
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex, "from configuration parsingisValidDevice = false");
                    isValidDevice = false;
                }

                if (isValidDevice)
                {
                    // Set before the event is raised, so AddNewDevice does not start a second
                    // selection while this connection is outstanding.
                    _PendingDevice = deviceListItem;
                    // In MasterLockDisabled mode the connected step is scheduled 500 ms later
                    // instead of right away.
                    if (Mode == SpeechAirControlMode.MasterLockDisabled)
                    {
                        RaiseDelayedConnectedEvent(deviceListItem, device);
                    }
                    else
                    {
                        RaiseConnectedEvent(deviceListItem, device);
                    }
                    return;
                }

                logger.Error($"ignoring device: InstanceId={deviceListItem.InstanceId} Path={deviceListItem.RootPath} Serial={device.SerialNumber}");
                _DeviceList.Remove(deviceListItem);
            }
        }

        private void RaiseConnectedEvent(DeviceInfo deviceInList, SpeechAirDevice device)
        {
            try
            {
                // The native library gets the firmware version only when the configuration is
                // accessible, otherwise an empty string. Any failure is ignored so the connected
                // event is still posted.
                _NativeLibrary.DeviceConnected(device.LFHNumber, device.SerialNumber, device.IsConfigurationAccessible? device.SpeechAirOSConfiguration.Firmware.Version: String.Empty);
            }
            catch(Exception)
            {
            }

            _SynchronizationContext.Post(delegate
            {

                //デバイスの設定ファイルをパースオブジェクトとして保持。外部からのアクセスを可能にはするが、アクセスするかどうかは外部がアプリケーション仕様に基づいて判断。
                try
                {
                    // If the entry was removed or replaced after it was selected, this step is
                    // stale: the device is dropped and no event is raised.
                    if (_PendingDevice != deviceInList) { return; }
                    _PendingDevice = null;
                    deviceInList.Device = device;

                    logger.Debug("raising connected event");
                    DeviceConnected?.Invoke(device);
                }
                catch (Exception ex)
                {
                    SDKLog.Exception(logger, ex, "from DeviceConnected event");
                }
            }, null);
        }

        private void RaiseDelayedConnectedEvent(DeviceInfo deviceInList, SpeechAirDevice device)
        {
            Timer timer = null;
            // timer is declared first so the callback can dispose it; this constructor does not
            // start the timer.
            timer = new Timer(delegate
            {
                RaiseConnectedEvent(deviceInList, device);
                timer.Dispose();
            });
            const int MASTERLOCKDISABLED_DELAY = 500;
            // Fires once after 500 ms on a thread-pool thread; the Post inside RaiseConnectedEvent
            // brings the event back to _SynchronizationContext.
            timer.Change(MASTERLOCKDISABLED_DELAY, Timeout.Infinite);
        }
        #endregion

        #region *** ログ出力 ***
        private event Action<LogLevel, string> _InternalLogCreated;
        /// <summary>
        /// The custom accessors only add entry logging; subscribers are kept in
        /// _InternalLogCreated.
        /// </summary>
        public event Action<LogLevel, string> LogCreated
        {
            add
            {
                SDKLog.Enter(logger, "add_LogCreated");
                _InternalLogCreated += value;
            }
            remove
            {
                SDKLog.Enter(logger, "remove_LogCreated");
                _InternalLogCreated -= value;
            }
        }

        private void RaiseLogCreated(string logLevelString, string message)
        {
            // The snapshot keeps an unsubscribe between the null check and the Post from removing
            // the handler.
            var handler = _InternalLogCreated;
            if (handler != null)
           {
                LogLevel logLevel;
                // Case-insensitive, so a level name that differs only in letter case still parses.
                // Unknown names are logged and the message is dropped.
                if (!Enum.TryParse(logLevelString, true, out logLevel))
                {
                    logger.Error("Unknown log level: " + logLevelString);
                    return;
                }

                _SynchronizationContext.Post(delegate
                {
                    try
                    {
                        handler(logLevel, message);
                    }
                    catch (Exception ex)
                    {
                        SDKLog.Exception(logger, ex, "from LogCreated");
                    }
                }, null);
            }
        }
        #endregion

        #region *** 利用統計 ***
        /// <summary>
        /// Usage tracking is best effort: any exception is swallowed, including the
        /// NullReferenceException when the library has been closed.
        /// </summary>
        void ISDKContext.TrackCallCount(string eventName)
        {
            {
                try
                {
                    _NativeLibrary.TrackCallCount(eventName);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
    }
}
