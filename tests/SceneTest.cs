using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in's scene is one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene and plays the engine's part: frames of 1/60 s, and the prefabs that
/// the generator holds.
/// </summary>
public abstract class SceneTest
{
    protected readonly GameObject[] objects = new ExampleScene().Objects();
    protected readonly EnemyGenerator generator;
    protected readonly GameKeeper gameKeeper;

    protected SceneTest()
    {
        this.generator = this.objects[5].GetComponent<EnemyGenerator>();
        this.gameKeeper = this.objects[0].GetComponent<GameKeeper>();
        Random.InitState(3);
    }

    /// <summary>
    /// The scene, without the generator unless a test plays the wave.
    /// </summary>
    protected void Load(bool withGenerator = false)
    {
        Engine.Load(withGenerator ? this.objects : this.objects[..5]);
    }

    protected void Run(float seconds)
    {
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            Engine.Tick(1 / 60f);
        }
    }

    /// <summary>
    /// Runs that many seconds of frames and returns the lowest and highest x the object reached.
    /// </summary>
    protected static (float min, float max) RunTrackingX(GameObject gameObject, float seconds)
    {
        var min = gameObject.transform.position.x;
        var max = min;
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            Engine.Tick(1 / 60f);
            min = System.Math.Min(min, gameObject.transform.position.x);
            max = System.Math.Max(max, gameObject.transform.position.x);
        }
        return (min, max);
    }

    /// <summary>
    /// An enemy of that kind from the generator's prefab; it starts on the next frame.
    /// </summary>
    protected GameObject Spawn(EnemyListEnum type)
    {
        return Object.Instantiate(this.generator.enemyObject[(int)type], new Vector3(0, 0, 40), Quaternion.identity);
    }

    protected static List<GameObject> InScene(string name)
    {
        return Engine.Scene.FindAll(gameObject => gameObject.name == name);
    }
}
