// Stand-in for the Google Cardboard SDK: Cardboard, the device settings it keeps and its back button (Escape); no headset here, so nothing is drawn.
using System;
using UnityEngine;

public class Cardboard : MonoBehaviour
{
    public enum BackButtonModes
    {
        Off,
        OnlyInVR,
        On
    }

    private static Cardboard sdk;
    private static BaseVRDevice vrDevice;

    public static Cardboard SDK
    {
        get
        {
            if (sdk == null)
            {
                Create();
            }
            return sdk;
        }
    }

    /// <summary>
    /// Always a plain BaseVRDevice here, on every platform, unlike the Cardboard SDK, which picks a
    /// device class for the running platform.
    /// </summary>
    public static BaseVRDevice device
    {
        get
        {
            if (vrDevice == null)
            {
                vrDevice = new BaseVRDevice();
            }
            return vrDevice;
        }
    }

    public static void Create()
    {
        if (sdk == null)
        {
            sdk = new GameObject("Cardboard").AddComponent<Cardboard>();
        }
    }

    public bool VRModeEnabled;
    public bool TapIsTrigger;
    public bool EnableSettingsButton;
    public bool EnableAlignmentMarker;
    public BackButtonModes BackButtonMode = BackButtonModes.OnlyInVR;

    public event Action OnBackButton;

    private void Update()
    {
        bool backAllowed = BackButtonMode == BackButtonModes.On || (BackButtonMode == BackButtonModes.OnlyInVR && VRModeEnabled);
        if (backAllowed && Input.GetKeyDown(KeyCode.Escape) && OnBackButton != null)
        {
            OnBackButton();
        }
    }
}

public class BaseVRDevice
{
    public bool profileChanged;
    public CardboardProfile Profile = new CardboardProfile();
}

public class CardboardProfile
{
    public struct Distortion
    {
        public float k1;
        public float k2;
    }

    public struct Device
    {
        public Distortion distortion;
    }

    public Device device;
}
