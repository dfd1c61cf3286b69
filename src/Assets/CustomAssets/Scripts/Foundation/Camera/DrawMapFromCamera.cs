/*
 * Captures the attached camera's view as a minimap PNG and records per-scene minimap data in a
 * text file, from an on-screen button. Pressing the button redirects the camera into a new
 * RenderTexture, starts the Take coroutine and then calls WriteInFile. Take first waits for the
 * end of the frame, so the text file is written before the image. WriteInFile merges the records
 * already in the file with the current scene's record and rewrites the file sorted by numeric Id.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Assets.CustomAssets.Scripts.Foundation.Camera
{
public class DrawMapFromCamera : MonoBehaviour
{
    [SerializeField]
    protected int ResW = 1024;
    /// <summary>
    /// Relative to Application.dataPath. The folder must already exist, because File.WriteAllBytes
    /// does not create directories.
    /// </summary>
    private string _picturePath = "/CustomAssets/Arts/Ui/MiniMap/";
    [SerializeField]
    protected string PictureName = "MiniMap";
    [SerializeField]
    protected string SceneId ="1";
    private Texture2D _screenShot;
    private RenderTexture _rt;
    /// <summary>
    /// Kept across button presses, so records read on earlier presses stay in memory and are
    /// written out again even if they were removed from the file in the meantime.
    /// </summary>
    private Dictionary<string, MiniMapInfo> miniMapInfos = new Dictionary<string, MiniMapInfo>();
    [SerializeField]
    protected int ResH = 1024;
    /// <summary>
    /// Also relative to Application.dataPath. Records have the form
    /// Id:&lt;id&gt;CoordinateX:&lt;x&gt;CoordinateY:&lt;y&gt;PicName:&lt;name&gt; and are
    /// separated by semicolons.
    /// </summary>
    private const string FilePath = "/Resources/MiniMap/SceneMiniMap.txt";
    /// <summary>
    /// Looked up with GetComponent on every access; the GameObject must carry a Camera.
    /// </summary>
    public UnityEngine.Camera _captureCamera
    {
        get { return GetComponent<UnityEngine.Camera>(); }
    }

    protected void OnGUI()
    {
        if (GUI.Button(new Rect(0, 300, 100, 100), "capture"))
        {
            // A 24-bit depth buffer lets the camera depth-test while rendering into the texture.
            _rt = new RenderTexture(ResW, ResH, 24);
            _screenShot = new Texture2D(ResW, ResH);
            _captureCamera.targetTexture = _rt;
            Debug.Log("Capture");
            // StartCoroutine runs Take only up to its first yield; the rest continues after this
            // frame has rendered.
            StartCoroutine(Take());
            WriteInFile();
            Debug.Log("MiniMap File Path: " + FilePath);
        }
    }
    IEnumerator Take()
    {
        // Waiting for the end of the frame lets the camera finish rendering into _rt first.
        yield return new WaitForEndOfFrame();
        RenderTexture.active = _rt;
        // ReadPixels copies from RenderTexture.active, which is why _rt is made active just before
        // this call.
        _screenShot.ReadPixels(new Rect(0, 0, ResW, ResH), 0, 0);
        _captureCamera.targetTexture = null;
        RenderTexture.active = null;
        _screenShot.Apply();
        byte[] bytes = _screenShot.EncodeToPNG();
        Destroy(_screenShot);
        // The result is Application.dataPath plus /CustomAssets/Arts/Ui/MiniMap/ plus PictureName
        // plus .png; an existing file with that name is overwritten.
        string path = Application.dataPath + _picturePath +  PictureName + ".png";
        File.WriteAllBytes(path, bytes);
        Debug.Log("Capture done! The Path: " + path);
    }
    private void WriteInFile()
    {
        string fileContext = string.Empty;
        if (File.Exists(Application.dataPath + FilePath))
        {
            fileContext = File.ReadAllText(Application.dataPath + FilePath);
        }
        if (!string.IsNullOrEmpty(fileContext))
        {
            // Splitting on ';' drops empty pieces, and Trim strips the line breaks that WriteLine
            // leaves after each record.
            string[] temp = fileContext.Split(new string[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);
                
            foreach (string rawStr in temp)
            {
                string tempStr = rawStr.Trim();
                if (tempStr.Length == 0)
                {
                    continue;
                }
                // Each field is the text between its marker and the next marker; 3, 12, 12 and 8
                // are the marker lengths. Example: Id:2CoordinateX:50CoordinateY:50PicName:MiniMap
                // gives Id 2, CoordinateX 50, CoordinateY 50 and PicName MiniMap. A record missing
                // a marker makes IndexOf return -1, and Substring then throws.
                string tempId = tempStr.Substring(tempStr.IndexOf("Id:") + 3, tempStr.IndexOf("CoordinateX:") - (tempStr.IndexOf("Id:") + 3));
                string tempCoordinateX = tempStr.Substring(tempStr.IndexOf("CoordinateX:") + 12, tempStr.IndexOf("CoordinateY:") - (tempStr.IndexOf("CoordinateX:") + 12));
                string tempCoordinateY = tempStr.Substring(tempStr.IndexOf("CoordinateY:") + 12, tempStr.IndexOf("PicName:") - (tempStr.IndexOf("CoordinateY:") + 12));
                string tempPicName = tempStr.Substring(tempStr.IndexOf("PicName:") + 8);
                MiniMapInfo miniMapInfo = new MiniMapInfo();
                miniMapInfo.Id = tempId;
                miniMapInfo.CoordinateX = tempCoordinateX;
                miniMapInfo.CoordinateY = tempCoordinateY;
                miniMapInfo.PicName = tempPicName;
                // A later record with a repeated Id replaces the earlier one.
                if (miniMapInfos.ContainsKey(miniMapInfo.Id))
                {
                    miniMapInfos[miniMapInfo.Id] = miniMapInfo;
                }
                else
                {
                    miniMapInfos.Add(miniMapInfo.Id, miniMapInfo);
                }

            }

        }
        MiniMapInfo thisMiniMapInfo = new MiniMapInfo();
        thisMiniMapInfo.Id = SceneId;
        // Both coordinates store the orthographic size, which is half the camera's vertical view
        // height in world units, as text.
        thisMiniMapInfo.CoordinateX = _captureCamera.orthographicSize.ToString();
        thisMiniMapInfo.CoordinateY = _captureCamera.orthographicSize.ToString();
        thisMiniMapInfo.PicName = PictureName;


        if (!miniMapInfos.ContainsKey(SceneId))
        {
            miniMapInfos.Add(SceneId, thisMiniMapInfo);
        }
        else
        {
            miniMapInfos[SceneId] = thisMiniMapInfo;
        }
        // CreateText creates the file or truncates an existing one; the folder must already exist.
        StreamWriter sw = File.CreateText(Application.dataPath + FilePath);
        // Sorting uses the Id parsed as an integer, so Id 10 comes after 9 rather than after 1.
        // Every Id, SceneId included, must be an integer string, or int.Parse throws while the
        // loop enumerates.
        var dicSort = from objDic in miniMapInfos orderby int.Parse(objDic.Key) ascending select objDic;
        foreach (KeyValuePair<string,MiniMapInfo> pair in dicSort)
        {
             sw.WriteLine("Id:"+pair.Value.Id+ "CoordinateX:" + pair.Value.CoordinateX + "CoordinateY:" + pair.Value.CoordinateY+ "PicName:" + pair.Value.PicName + ";");
        }
        sw.Close();

    }
    /// <summary>
    /// One record's fields, kept as strings exactly as they are read from or written to the file.
    /// </summary>
    public class MiniMapInfo
    {
        public string Id;
        public string CoordinateX;
        public string CoordinateY;
        public string PicName;
    }
}
}
