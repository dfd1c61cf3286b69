/*
 * Keeps a static table from short file names to full resource paths, used wherever assets are
 * loaded by name. LoadPathFile loads a TextAsset and passes its text to Read, which parses
 * name=path lines into the table. Read never clears the table, so several files can be loaded and
 * a later key overrides an earlier one. GetFileFullPath should be called after this loading; for a
 * name it does not find, it logs an error and returns the name unchanged.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    public class FileUtil
    {
        public static Dictionary<string, string> FilesDirctionary = new Dictionary<string, string>();

        public static void LoadPathFile(string filePath)
        {
            var textAsset = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<TextAsset>(filePath);
            if (textAsset != null)
            {
                FileUtil.Read(textAsset.text);
                EDebug.Log(" Filepaths loaded " + filePath);
            }
            else
            {
                EDebug.LogWarning("Failed to load local: " + filePath);
            }
        }

        public static void Read(string data)
        {
            // CRLF is normalized so keys and values carry no trailing carriage return; lines
            // starting with # are treated as comments.
            data = data.Replace("\r\n", "\n");

            string[] texts = data.Split('\n');

            foreach (var line in texts)
            {
                if (line.Length > 0 && line[0] == '#')
                {
                    continue;
                }

                var index = line.IndexOf('=');
                // Needs a nonempty key before the first '='. The value keeps any later '=', and
                // neither side is trimmed, so "a = b" gives key "a " and value " b".
                if (index > 0)
                {
                    string key = line.Substring(0, index);
                    string value = line.Substring(index + 1);

                    //process some escape chars:
                    value = value.Replace("\\n", "\n").Replace("\\t", "\t");

                    // A repeated key overwrites the earlier value.
                    FilesDirctionary[key] = value;
                }

            }
        }

        public static string GetFileFullPath(string fileName)
        {
            // An unknown name logs an error and is returned unchanged as the path.
            if (!FilesDirctionary.ContainsKey(fileName))
            {
                Debug.LogError("no full path=" + fileName);
                return (fileName);
            }

            return FilesDirctionary[fileName];
        }
    }
}
