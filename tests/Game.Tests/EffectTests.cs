/*
 * Drives two mission effects through real engine objects. An EffectRun parses a link-line entry,
 * and ThermalInductionEffect swaps a renderer's materials while ScreenEffectController's static
 * blue mask is open, then restores them when it closes.
 */
using Assets.CustomAssets.Scripts.Foundation.Effect;
using Assets.CustomAssets.Scripts.View.Effect;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests;

// The effects a mission shows: a link line between two units, and the thermal look the scope's blue mask gives.
[Collection("Engine")]
public class EffectTests
{
    [Fact]
    public void ALinkLineIsDrawnWithTheLineRendererOnTheEffectItselfBesideChildrenWithoutOne()
    {
        var effect = new GameObject("LinkEffect", typeof(LineRenderer), typeof(EffectRun));
        // This child has no LineRenderer, so the test expects the effect's own LineRenderer to be
        // the one that draws the line.
        new GameObject("Glow").transform.SetParent(effect.transform, false);
        var sender = new GameObject("Sender").transform;
        var target = new GameObject("Target").transform;
        target.position = new Vector3(3, 0, 4);
        bool destroyed = false;
        var info = new EffectInfo { EffectEnum = EffectEnum.LinkLine, posTarget = EffectTarget.me };
        // Of the three callbacks, only the last records anything. destroyed must stay false, so
        // parsing a link line never asks for the effect to be removed.
        effect.GetComponent<EffectRun>().EffectParse(new EffectPar { effect = new List<EffectInfo> { info }, _sender = sender, _target = new List<Transform> { target } },
            _ => { }, _ => null, _ => destroyed = true);

        Assert.False(destroyed);
        // A straight link needs two points; only the count is checked.
        Assert.Equal(2, effect.GetComponent<LineRenderer>().positionCount);
        foreach (var go in new[] { effect, sender.gameObject, target.gameObject }) Object.Destroy(go);
    }

    [Fact]
    public void ClosingTheBlueMaskGivesEachMaterialSlotItsOwnMaterialBack()
    {
        Material a = new Material((Shader)null) { name = "a" }, b = new Material((Shader)null) { name = "b" };
        var unit = new GameObject("Unit", typeof(MeshRenderer));
        // Three slots, two of which share one material, so the restore has to go slot by slot and
        // keep both order and repeats.
        unit.GetComponent<Renderer>().materials = new[] { a, a, b };
        unit.AddComponent<ThermalInductionEffect>();

        ScreenEffectController.OpenBlueMaskAction();
        Assert.DoesNotContain(a, unit.GetComponent<Renderer>().materials);
        ScreenEffectController.CloseBlueMaskAction();
        // A restore that put back only the distinct materials, or reordered them, fails here even
        // though the check above passed.
        Assert.Equal(new[] { a, a, b }, unit.GetComponent<Renderer>().materials);
        Object.Destroy(unit);
    }
}
