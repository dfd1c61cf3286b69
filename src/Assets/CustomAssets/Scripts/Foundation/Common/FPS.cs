/*
 * Measures frame rate in real time and can draw it on screen. Update counts frames and, every
 * UpdateInterval seconds, turns the count into an FPS sample; while capturing is on, it folds that
 * sample into a running average. OnGUI shows both values when toggled on, and the average is
 * logged on quit. Start turns capturing on, so the average covers the session unless it is
 * switched off.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
public class FPS : Singleton<FPS>
{
    [SerializeField] protected float UpdateInterval = 0.5F;
    private float _lastInterval;
    private int _frames;
    private float _fps;

    private float _avgFps;
    private bool _captureAvgFps;
    private int _totalCapturedFps;

    private bool _fpsEnabled;

    private const float DeviceY = 80.0f;

    protected void Start()
    {
        // realtimeSinceStartup ignores Time.timeScale, so slowing or pausing time does not stall
        // the measurement.
        _lastInterval = Time.realtimeSinceStartup;
        _frames = 0;
        useGUILayout = false;
        ToggleCaptureAverageFps(true);
    }
    public void ToggleFps()
    {
        _fpsEnabled = !_fpsEnabled;
    }
    protected void Update()
    {
        _frames++;
        var timeNow = Time.realtimeSinceStartup;
        if (timeNow > _lastInterval + UpdateInterval)
        {
            // Example: 31 frames over 0.52 s gives about 59.6 fps.
            _fps = _frames / (timeNow - _lastInterval);
            _frames = 0;
            _lastInterval = timeNow;

            if (_captureAvgFps)
            {
                // Incremental mean that weights each interval sample equally. Example: an average
                // of 50 over 2 samples plus a new 60 gives (100+60)/3, about 53.3.
                _avgFps = (_avgFps * _totalCapturedFps + _fps) / ++_totalCapturedFps;
            }
        }
    }

    protected void OnGUI()
    {
        if (!_fpsEnabled)
        {
            return;
        }

        GUI.color = Color.green;
        var myStyle = GUI.skin.label;
        // Changes the shared skin's label style, so other OnGUI labels also get size 24.
        myStyle.fontSize = 24;
        GUI.skin.label = myStyle;
        GUI.Label(new Rect(100, DeviceY, 200, 60), "fps: " + _fps.ToString("f2"));
        GUI.Label(new Rect(100, 110, 200, 60), "avg fps: " + _avgFps.ToString("f2"));
        GUI.color = Color.white;
    }

    public float AverageFPS
    {
        get { return _avgFps; }
    }

    public void ToggleCaptureAverageFps(bool capture)
    {
        // Resets only when capturing goes from off to on; calling with true while already
        // capturing keeps the current average.
        if (!_captureAvgFps && capture)
        {
            _totalCapturedFps = 0;
            _avgFps = 0.0f;
        }

        _captureAvgFps = capture;
    }

    protected void OnApplicationQuit()
    {
        EDebug.Log(string.Format("TestinLog-FPS>>>> Type {0}, Frames {1}", "AllTime", AverageFPS));

        var fpsLog = string.Format("TestinLog-Event>>>> ID FPS, Key {0}, Value {1}", "AllTime", AverageFPS);

        EDebug.Log(fpsLog);
    }
}
}
