/*
 * Names the normal and error button click sounds; the first member of each enum, value 0, is the
 * default.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.CustomAssets.Scripts.Foundation.Sound {
    public enum ButtonNormalSoundTypeEnum {
        /// <summary>默认点击声音</summary>
        NormalDefault,
        NormalButtonSound1,
        NormalButtonSound2,
        NormalButtonSound3,
    }

    public enum ButtonErrorSoundTypeEnum {
        /// <summary>默认点击错误声音</summary>
        ErrorDefault,
        SoundButtonError1,
        SoundButtonError2,
        SoundButtonError3
    }
}
