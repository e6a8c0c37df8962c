/*
 * Exposes this device's name, maker, operating system and model for display, all read from one
 * EasClientDeviceInformation per instance. It also gives a fixed OS version string and the app
 * version from the settings.
 */
using System;
using Windows.Security.ExchangeActiveSyncProvisioning;

namespace Veltatec.Business.ViewModel
{
  public class DeviceModel : DefaultContext
  {
    private EasClientDeviceInformation _info= new EasClientDeviceInformation();

    #region Device Info Properties
    public string FriendlyName
    {
      get {
        return _info.FriendlyName;
      }
    }

    public string Manufacturer
    {
      get {
        return _info.SystemManufacturer;
      }
    }

    public string OS
    {
      get {
        return _info.OperatingSystem;
      }
    }

    public string ModelName
    {
      get {
        return _info.SystemProductName;
      }
    }

    public string OSVersion
    {
      get {
        return "8.10.*.*";
      }
    }

    public string AppVersion
    {
      get {
        return SettingsManager.VERSION;
      }
    }
    #endregion
  }
}
