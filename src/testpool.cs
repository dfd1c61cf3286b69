/*
 * On start, takes the SpawnPool on the same GameObject and runs a coroutine that spawns one
 * MarchLinePrefab instance at the origin, rotated 90 degrees about the X axis. It then calls
 * MarchLine.Show with an attack march from the origin to (50, 0, 100). The coroutine yields once
 * after doing this and ends.
 */
using UnityEngine;
using MarchType = Com.Albetro.Cod.Protocol.MarchType;
using System.Collections;
using PathologicalGames;
using Assets.CustomAssets.Scripts.View.World;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.Model;

public class testpool : MonoBehaviour
{

    public GameObject MarchLinePrefab;


    private SpawnPool _pool;

    // Use this for initialization
    void Start()
    {
        // The SpawnPool must be on this GameObject; if it is missing, _pool is null and the Spawn
        // call throws.
        _pool = GetComponent<SpawnPool>();
        StartCoroutine(spawn());
    }

    System.Collections.IEnumerator spawn()
    {
        var obj = _pool.Spawn(MarchLinePrefab.transform, Vector3.zero, Quaternion.AngleAxis(90.0f, Vector3.right));
        // The spawned transform must carry a MarchLine component for Show to be called.
        obj.GetComponent<MarchLine>().Show(new MarchInfo{       
            From = Vector3.zero,
            To = new Vector3(50,0,100),
            MType = MarchType.Attack,      
           });

        yield return null;
    }
    


    // Update is called once per frame
    void Update()
    {
    }
}
