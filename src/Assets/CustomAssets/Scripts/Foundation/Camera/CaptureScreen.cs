/*
 * Saves the attached camera's view as a ResW×ResH PNG when the on-screen button is pressed. OnGUI
 * creates the textures and redirects the camera into the render texture. Take then reads the
 * pixels back, restores the camera and writes the file one folder above the data path.
 */
using UnityEngine;
using System.Collections;


namespace Assets.CustomAssets.Scripts.Foundation.Camera
{
    public class CaptureScreen : MonoBehaviour
    {
        #region Field

        private Texture2D _screenShot;
        private RenderTexture _rt;

        #endregion

        #region Property

        [SerializeField]
        protected int ResW = 2048;
        [SerializeField]
        protected int ResH = 4096;

        #endregion
        
        #region LifeCycle

        protected void OnGUI()
        {
            if (GUI.Button(new Rect(0, 300, 100, 100), "capture"))
            {
                _rt = new RenderTexture(ResW, ResH, 24);

                _screenShot = new Texture2D(ResW, ResH);

                GetComponent<UnityEngine.Camera>().targetTexture = _rt;
                Debug.Log("Capture");
                
                StartCoroutine(Take());
            }
        }

        #endregion

        private IEnumerator Take()
        {
            // Waiting lets the camera finish rendering into _rt this frame before its pixels are
            // read.
            yield return new WaitForEndOfFrame();

            RenderTexture.active = _rt;

            // ReadPixels copies from RenderTexture.active, which is why _rt was made active first.
            _screenShot.ReadPixels(new Rect(0, 0, ResW, ResH), 0, 0);

            GetComponent<UnityEngine.Camera>().targetTexture = null;
            RenderTexture.active = null;

            _screenShot.Apply();

            var _bytes = _screenShot.EncodeToPNG();
            
            Destroy(_screenShot);

            string path = Application.dataPath + "/../SavedScreen.png";
            System.IO.File.WriteAllBytes(path, _bytes);
            Debug.Log("Capture done! The Path: " + path);
        }
    }
}
