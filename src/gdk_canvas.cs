/*
 * Fits a CanvasScaler to the device screen against a 720x1280 portrait reference, then sets
 * fullscreen at the last listed resolution.
 */
using UnityEngine;

/// <summary>
/// 画布屏幕适配
/// </summary>
public class gdk_canvas : gdk_v_component
{
    public override void OnStart()
    {
        float actual_width = 720;
        float actual_height = 1280;
        float current_device_width = 0;
        float current_device_height = 0;

        float scale_standard;
        float scale_now;
        float scale_adalte;

        current_device_width = Screen.width;
        current_device_height = Screen.height;
        scale_standard = actual_width / actual_height;
        scale_now = current_device_width / current_device_height;
        // Example: 1080x2340 gives 0.4615, which is below 0.5625, so scale_adalte is about 1.22
        // and the scaler matches width (0). 1080x1920 gives exactly 0.5625, not below, so it
        // matches height (1).
        if (scale_now < scale_standard)
        {
            scale_adalte = scale_standard / scale_now;
        }
        else
        {
            scale_adalte = 0;
        }
        UnityEngine.UI.CanvasScaler canvasScaler = transform.GetComponent<UnityEngine.UI.CanvasScaler>();
        if (scale_adalte == 0)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
        Resolution[] resolutions = Screen.resolutions;
        // With an empty resolution list the resolution is left unchanged, but fullscreen is still
        // set below.
        if(resolutions.Length > 0) {
            Resolution defaultResolution = resolutions[resolutions.Length - 1];
            int width = defaultResolution.width;
            int height = defaultResolution.height;
            Screen.SetResolution(width, height, true);
        }
        Screen.fullScreen = true;
    }
}
