/*
 * Debug panel that shows the GPU details Unity's SystemInfo reports and runs the GPU level check
 * when the button is pressed. Start loads the matching table through PhoneDevice.Init, so the
 * check has rows to compare against.
 */
using UnityEngine;

public class DeviceGUI : MonoBehaviour
{
    private System.Text.StringBuilder sb = new System.Text.StringBuilder();

    public string error;
    private Vector2 pos = new Vector2();

    void Start()
    {
        PhoneDevice.Init();
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame, so the shared builder is emptied and refilled on
        // each call.
        sb.Remove(0, sb.Length);
        sb.Append('\n');
        sb.Append("DeviceID: ");
        sb.Append(SystemInfo.graphicsDeviceID.ToString());
        sb.Append('\n');
        sb.Append("DeviceName: ");
        sb.Append(SystemInfo.graphicsDeviceName.ToString());
        sb.Append('\n');
        sb.Append("MemorySize: ");
        sb.Append(SystemInfo.graphicsMemorySize.ToString());
        sb.Append('\n');
        sb.Append("DeviceVersion: ");
        sb.Append(SystemInfo.graphicsDeviceVersion.ToString());
        sb.Append('\n');
        sb.Append("DeviceVendor: ");
        sb.Append(SystemInfo.graphicsDeviceVendor.ToString());
        sb.Append('\n');
        sb.Append("ShaderLevel: ");
        sb.Append(SystemInfo.graphicsShaderLevel.ToString());
        sb.Append('\n');
        sb.Append("PixelFillrate: ");
        sb.Append(SystemInfo.graphicsPixelFillrate.ToString());
        sb.Append('\n');
        GUILayout.Label(sb.ToString());
        GUILayout.Space(50);
        pos = GUILayout.BeginScrollView(pos);
        error = GUILayout.TextArea(error);
        GUILayout.EndScrollView();
        if (GUILayout.Button("Check Device GPU"))
        {
            int level = 0;
            // GetGraphicsLevel replaces error with its match log. The level (-1 when nothing
            // matched) is then put in front of that log for the text area.
            level = PhoneDevice.GetGraphicsLevel(ref error);
            error = string.Format("{0} , {1}", level, error);
        }
    }
}
