/*
 * Component deriving from ModelViewBase with no members of its own.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.ModelView;

namespace Assets.CustomAssets.Scripts.ModelView.World
{
    public class HexGridModelView : ModelViewBase
    {
        
    }
}
