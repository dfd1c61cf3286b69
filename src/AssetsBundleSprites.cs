/*
 * Declares global-namespace types: an asset source choice, nine touch positions and a hit record
 * struct.
 */
using UnityEngine;
public enum AssetSource
{ Resources, Bundle }
public enum TouchPosition { Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight };
struct casthit { public int index; public float distance; public string name; };
