using UnityEngine;

/// <summary>
/// Does the engine's part: loads the example scene and runs one wave's frames, printing what
/// GameKeeper knows once a second.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.Load(new ExampleScene().Objects());
        Random.InitState(7);
        var gameKeeper = GameObject.Find("GameKeeper").GetComponent<GameKeeper>();
        var seconds = GameObject.Find("EnemyGenerator").GetComponent<EnemyGenerator>().waveTime + 3;

        for (int frame = 1; frame <= seconds * 60; frame++)
        {
            Engine.Tick(1 / 60f);
            if (frame % 60 == 0)
            {
                var count = gameKeeper.enemyCount;
                System.Console.WriteLine("{0,3} s  wave {1} {2,-7}  on field A {3} B {4} C {5} D {6} E {7}  shots {8}",
                    frame / 60, gameKeeper.waveLevel, gameKeeper.waveFlag ? "running" : "done",
                    count[0], count[1], count[2], count[3], count[4], gameKeeper.bulletCount);
            }
        }
    }
}
