/*
 * On its first Update after being enabled, makes the loaded scene named SceneName the active
 * scene. Disabling resets the flag, so the next enable does it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//使用子场景后，不知道什么功能打乱了层级的记录，加载子场景后会切换到那里
/// <summary>
/// 挂到根节点上，用于修正
/// </summary>
public class SetSceneActive : MonoBehaviour
{
    [SerializeField]
    protected string SceneName = "Scenes_Main City";
    private bool acti;
    void Update()
    {
        if (!acti)
        {
            acti = true;
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(SceneName));
        }
    }

    protected void OnDisable()
    {
        acti = false;
    }
}
