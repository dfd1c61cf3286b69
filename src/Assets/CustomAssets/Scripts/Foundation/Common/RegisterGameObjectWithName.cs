using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    /// <summary>
    /// Makes its GameObject findable by name (RegisterName, or the object's name when empty) from
    /// its first activation until it is destroyed; a later object with that name takes it over.
    /// </summary>
    public class RegisterGameObjectWithName : MonoBehaviour
    {
        private static readonly Dictionary<string, GameObject> GameObjects = new Dictionary<string, GameObject>();

        [SerializeField]
        protected string RegisterName;

        private string _registeredName;

        /// <summary>The GameObject registered under the name, or null.</summary>
        public static GameObject Get(string name)
        {
            GameObject go;
            return name != null && GameObjects.TryGetValue(name, out go) && go != null ? go : null;
        }

        protected void Awake()
        {
            _registeredName = string.IsNullOrEmpty(RegisterName) ? gameObject.name : RegisterName;
            GameObjects[_registeredName] = gameObject;
        }

        protected void OnDestroy()
        {
            GameObject go;
            if (_registeredName != null && GameObjects.TryGetValue(_registeredName, out go) && go == gameObject)
                GameObjects.Remove(_registeredName);
        }
    }
}
