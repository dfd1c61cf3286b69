using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Google.Protobuf;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    /// <summary>
    /// Shared helpers. The scene singleton runs coroutines for plain classes and, in LateUpdate,
    /// the actions queued from any thread with ActionOnLateUpdate.
    /// </summary>
    public class Utility : Singleton<Utility>
    {
        private struct LateAction
        {
            public object Param;
            public Action<object> Action;
            public string Id;
        }

        private static readonly List<LateAction> LateActions = new List<LateAction>();
        private static Thread _mainThread;
        private static long _serverTimeOffsetMs;
        private Coroutine _timeScaleCoroutine;

        public string GameVersion
        {
            get { return Application.version; }
        }

        protected override void Awake()
        {
            base.Awake();
            _mainThread = Thread.CurrentThread;
        }

        protected void LateUpdate()
        {
            LateAction[] actions;
            lock (LateActions)
            {
                if (LateActions.Count == 0)
                    return;
                actions = LateActions.ToArray();
                LateActions.Clear();
            }
            // Actions queued while these run wait for the next LateUpdate.
            foreach (var lateAction in actions)
            {
                try
                {
                    lateAction.Action(lateAction.Param);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        #region events
        public static void SafePostEvent(Action action)
        {
            if (action == null) return;
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public static void SafePostEvent<T>(Action<T> action, T arg)
        {
            if (action == null) return;
            try { action(arg); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public static void SafePostEvent<T1, T2>(Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            if (action == null) return;
            try { action(arg1, arg2); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public static void SafePostEvent<T1, T2, T3>(Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3)
        {
            if (action == null) return;
            try { action(arg1, arg2, arg3); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>
        /// Runs the action on the main thread in the next LateUpdate; callable from any thread.
        /// With an id, a second action of the same target queued under that id before it runs replaces the first.
        /// </summary>
        public static void ActionOnLateUpdate(object param, Action<object> action, string id = null)
        {
            if (action == null) return;
            lock (LateActions)
            {
                var lateAction = new LateAction { Param = param, Action = action, Id = id };
                int index = id == null ? -1 : LateActions.FindIndex(a => a.Id == id && a.Action.Target == action.Target);
                if (index >= 0) LateActions[index] = lateAction;
                else LateActions.Add(lateAction);
            }
            // The singleton is built here only on the main thread (or before any thread is known).
            if (InstanceField == null && (_mainThread == null || _mainThread == Thread.CurrentThread))
            {
                var instance = Instance;
            }
        }

        public static void SetValueAndSendChangeEvent<T>(T value, ref T field, Action changeAction)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            SafePostEvent(changeAction);
        }

        public static void SendMessage(Func<string, GameObject> getGameObjectFunc, string gameObjectName, string message)
        {
            var go = getGameObjectFunc == null ? null : getGameObjectFunc(gameObjectName);
            if (go == null)
            {
                Debug.LogWarning("SendMessage: no GameObject named " + gameObjectName);
                return;
            }
            go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }
        #endregion

        #region coroutines
        public static Coroutine UtilityStartCoroutine(IEnumerator routine)
        {
            return Instance.StartCoroutine(routine);
        }

        public static void UtilityStopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null && InstanceField != null)
                InstanceField.StopCoroutine(coroutine);
        }

        public static Coroutine DoSomethingAfterSeconds(float seconds, Action action)
        {
            return UtilityStartCoroutine(DoAfterSeconds(seconds, action));
        }

        private static IEnumerator DoAfterSeconds(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            SafePostEvent(action);
        }

        /// <summary>
        /// Moves Time.timeScale toward the target by the given fraction each frame; a new call
        /// replaces a change still running.
        /// </summary>
        public static void ChangeTimeScaleLerp(float targetTimeScale, float lerpFactor)
        {
            var instance = Instance;
            if (instance._timeScaleCoroutine != null) instance.StopCoroutine(instance._timeScaleCoroutine);
            instance._timeScaleCoroutine = instance.StartCoroutine(TimeScaleLerp(targetTimeScale, lerpFactor));
        }

        private static IEnumerator TimeScaleLerp(float target, float factor)
        {
            while (Mathf.Abs(Time.timeScale - target) > 0.01f)
            {
                Time.timeScale = Mathf.Lerp(Time.timeScale, target, factor);
                yield return null;
            }
            Time.timeScale = target;
        }
        #endregion

        #region time
        /// <summary>Server time in milliseconds since 1970, from the last SetSeverTime.</summary>
        public static long GetServerTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + Interlocked.Read(ref _serverTimeOffsetMs);
        }

        public static void SetSeverTime(long serverTimeMs)
        {
            Interlocked.Exchange(ref _serverTimeOffsetMs, serverTimeMs - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        }

        /// <summary>Local date and time of a timestamp in seconds since 1970.</summary>
        public static DateTime GetDateTime(long timeSeconds)
        {
            return DateTimeOffset.FromUnixTimeSeconds(timeSeconds).LocalDateTime;
        }

        /// <summary>"hh:mm:ss"; negative durations show as zero.</summary>
        public static string FormatTimeFromSeconds(double seconds)
        {
            var total = (long)Math.Max(0, seconds);
            return string.Format("{0:D2}:{1:D2}:{2:D2}", total / 3600, total % 3600 / 60, total % 60);
        }

        /// <summary>"mm:ss", minutes not capped at 60.</summary>
        public static string FormatTimeToMinFromSeconds(double seconds)
        {
            var total = (long)Math.Max(0, seconds);
            return string.Format("{0:D2}:{1:D2}", total / 60, total % 60);
        }
        #endregion

        #region hierarchy
        /// <summary>
        /// Makes a copy of the prefab (with spawnFunc when given) the last child of parent, with
        /// local position zero, scale one and no rotation.
        /// </summary>
        public static T AddChildAsLastSibling<T>(T prefab, Transform parent, Func<T, T> spawnFunc = null) where T : Component
        {
            if (prefab == null) return null;
            T child = spawnFunc != null ? spawnFunc(prefab) : Object.Instantiate(prefab);
            SetParentAndNormalized(parent, child.transform);
            child.transform.SetAsLastSibling();
            return child;
        }

        public static GameObject AddChildGameObjectAsLastSibling(GameObject prefab, Transform parent, Func<GameObject, GameObject> spawnFunc = null)
        {
            if (prefab == null) return null;
            GameObject child = spawnFunc != null ? spawnFunc(prefab) : Object.Instantiate(prefab);
            SetParentAndNormalized(parent, child.transform);
            child.transform.SetAsLastSibling();
            return child;
        }

        public static void SetParentAndNormalized(Transform parent, Transform child)
        {
            child.SetParent(parent, false);
            child.localPosition = Vector3.zero;
            child.localScale = Vector3.one;
            child.localRotation = Quaternion.identity;
        }

        /// <summary>
        /// Grows the list with new children until it has one per data item, and returns it.
        /// </summary>
        public static List<T> AddChild<T, TData>(List<T> list, IList<TData> datas, T prefab, Transform parent,
            Func<T, Transform, Func<T, T>, T> addChildFunc, Func<T, T> spawnFunc) where T : Component
        {
            int count = datas == null ? 0 : datas.Count;
            while (list.Count < count)
                list.Add(addChildFunc(prefab, parent, spawnFunc));
            return list;
        }

        /// <summary>
        /// Shows one component a data item, fills it with refreshAction, and hides the rest.
        /// </summary>
        public static void RefreshComponentList<T, TData>(List<T> list, IList<TData> datas, Action<T, TData> refreshAction) where T : Component
        {
            int count = datas == null ? 0 : datas.Count;
            for (int i = 0; i < list.Count; i++)
            {
                bool used = i < count;
                list[i].gameObject.SetActive(used);
                if (used && refreshAction != null) refreshAction(list[i], datas[i]);
            }
        }

        /// <summary>Destroys every root object, those kept across scene loads included.</summary>
        public static void DestroyAllInScene()
        {
            foreach (var transform in Object.FindObjectsOfType<Transform>())
            {
                if (transform.parent == null)
                    Object.Destroy(transform.gameObject);
            }
        }
        #endregion

        #region positions
        /// <summary>
        /// Screen position of a world point with the screen centre as origin, which is the local
        /// position on a full-screen canvas.
        /// </summary>
        public static Vector2 GetCanvasPositionFromWorldPosition(Vector3 worldPosition, UnityEngine.Camera camera)
        {
            Vector3 screen = camera.WorldToScreenPoint(worldPosition);
            return new Vector2(screen.x - Screen.width / 2f, screen.y - Screen.height / 2f);
        }

        /// <summary>Centre of the rect, with the screen centre as origin.</summary>
        public static Vector2 GetCanvasPosition(RectTransform rectTransform)
        {
            Vector3 bottomLeft, topRight;
            GetScreenPositionFromCorner(rectTransform, out bottomLeft, out topRight);
            return new Vector2((bottomLeft.x + topRight.x - Screen.width) / 2f, (bottomLeft.y + topRight.y - Screen.height) / 2f);
        }

        /// <summary>Screen positions of the bottom-left and top-right corners of an overlay rect.</summary>
        public static void GetScreenPositionFromCorner(RectTransform rectTransform, out Vector3 bottomLeft, out Vector3 topRight)
        {
            Rect rect = rectTransform.rect;
            Vector3 scale = rectTransform.lossyScale;
            Vector3 position = rectTransform.position;
            bottomLeft = new Vector3(position.x + rect.xMin * scale.x, position.y + rect.yMin * scale.y, position.z);
            topRight = new Vector3(position.x + rect.xMax * scale.x, position.y + rect.yMax * scale.y, position.z);
        }

        /// <summary>Points from start to end, at most step apart, both ends included.</summary>
        public static List<Vector3> ComputerPointListStraightLine(Vector3 start, Vector3 end, float step)
        {
            int segments = Mathf.Max(1, Mathf.CeilToInt(Vector3.Distance(start, end) / Mathf.Max(step, 0.0001f)));
            var points = new List<Vector3>(segments + 1);
            for (int i = 0; i <= segments; i++)
                points.Add(Vector3.Lerp(start, end, (float)i / segments));
            return points;
        }
        #endregion

        #region files
        /// <summary>Lower-case hex MD5 of the file, or an empty string when there is no file.</summary>
        public static string GetFileMd5(string path)
        {
            if (!File.Exists(path)) return string.Empty;
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
                return ToHex(md5.ComputeHash(stream));
        }

        public static string GetStringMd5(string text)
        {
            using (var md5 = MD5.Create())
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }

        private static string ToHex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
        }

        /// <summary>The file's text, or an empty string when there is no file.</summary>
        public static string ReadFromFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        public static void WriteToFile(string path, string text)
        {
            CreateDirectoryOf(path);
            File.WriteAllText(path, text);
        }

        public static void WriteAllBytes(string path, byte[] bytes)
        {
            CreateDirectoryOf(path);
            File.WriteAllBytes(path, bytes);
        }

        private static void CreateDirectoryOf(string path)
        {
            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path)) File.Delete(path);
        }

        /// <summary>Calls the action with the path of every file under the folder, subfolders included.</summary>
        public static void ProcessAllFilesInDirectory(string directory, Action<string> fileAction)
        {
            if (!Directory.Exists(directory)) return;
            foreach (var file in Directory.GetFiles(directory, "*", SearchOption.AllDirectories))
                fileAction(file);
        }

        /// <summary>A size in bytes as "512 B", "1.5 KB", "2.25 MB"...</summary>
        public static string GetReadableFilesize(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = bytes;
            int unit = 0;
            while (Math.Abs(size) >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return size.ToString("0.##") + " " + units[unit];
        }
        #endregion

        #region protobuf
        public static string SerializePbMsg2Base64Str(object msg)
        {
            var message = msg as IMessage;
            if (message != null) return Convert.ToBase64String(message.ToByteArray());
            using (var stream = new MemoryStream())
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(stream, msg);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static T DeserializePbMsgFromBytes<T>(byte[] bytes)
        {
            if (typeof(IMessage).IsAssignableFrom(typeof(T)))
            {
                var message = (IMessage)Activator.CreateInstance(typeof(T));
                message.MergeFrom(bytes);
                return (T)message;
            }
            using (var stream = new MemoryStream(bytes))
                return ProtoBuf.Serializer.Deserialize<T>(stream);
        }
        #endregion
    }

    /// <summary>
    /// The extension forms of the Utility helpers.
    /// </summary>
    public static class UtilityExtensions
    {
        public static void SafePostEvent(this Action action) { Utility.SafePostEvent(action); }
        public static void SafePostEvent<T>(this Action<T> action, T arg) { Utility.SafePostEvent(action, arg); }
        public static void SafePostEvent<T1, T2>(this Action<T1, T2> action, T1 arg1, T2 arg2) { Utility.SafePostEvent(action, arg1, arg2); }

        public static T AddChildAsLastSibling<T>(this T prefab, Transform parent, Func<T, T> spawnFunc = null) where T : Component
        {
            return Utility.AddChildAsLastSibling(prefab, parent, spawnFunc);
        }

        public static GameObject AddChildGameObjectAsLastSibling(this GameObject prefab, Transform parent, Func<GameObject, GameObject> spawnFunc = null)
        {
            return Utility.AddChildGameObjectAsLastSibling(prefab, parent, spawnFunc);
        }

        public static Vector2 GetCanvasPositionFromWorldPosition(this Vector3 worldPosition, UnityEngine.Camera camera)
        {
            return Utility.GetCanvasPositionFromWorldPosition(worldPosition, camera);
        }

        public static string GetReadableFilesize(this long bytes) { return Utility.GetReadableFilesize(bytes); }

        /// <summary>Index of the first item matching the predicate, or -1.</summary>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            int index = 0;
            foreach (var item in source)
            {
                if (predicate(item)) return index;
                index++;
            }
            return -1;
        }

        public static void SetRectTransformSize(this RectTransform rectTransform, Vector2 size)
        {
            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
            rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
        }

        /// <summary>Hands the object back through despawnAction (a pool), or destroys it without one.</summary>
        public static void Destroy(this Transform transform, Action<Transform> despawnAction)
        {
            if (despawnAction != null) despawnAction(transform);
            else Object.Destroy(transform.gameObject);
        }
    }
}
