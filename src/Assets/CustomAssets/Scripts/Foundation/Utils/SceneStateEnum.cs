/*
 * Numbers scene loading and completion states starting at one, so the default value zero matches
 * no named member.
 */
namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    public enum SceneStateEnum
    {
        LoadPrePve = 1,
        LoadWorldMap = 2,
        PrePveComplete = 3,
        PveEnter = 4,
        PveComplete = 5,
        PvpPlaybackComplete = 6,
        PvpPlaybackEnter = 7,
        PvpFormationEnter = 8,
        PvpFormationComplete = 9,
    }
}
