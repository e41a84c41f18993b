/*
 * Checks EnemyGenerator's wave in the scene loaded with the generator. It covers which kinds spawn
 * and where, that spawning stops after waveTime, and what a draw in no kind's range or in the
 * multiball range does. It also checks WaveLevelView's digit display. Tests that change the
 * generator's draw range set it before Load.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The wave of EnemyGenerator, the multiball and the wave level view.
/// </summary>
public class WaveTests : SceneTest
{
    [Fact]
    public void WaveSpawnsDrawnKindsAtRandomSpotsAndEndsAfterWaveTime()
    {
        Load(withGenerator: true);
        // Draw bounds indexed by kind, from enemy A at 0 to enemy E at 4.
        var ranges = new[]
        {
            (this.generator.enemyATypeMin, this.generator.enemyATypeMax),
            (this.generator.enemyBTypeMin, this.generator.enemyBTypeMax),
            (this.generator.enemyCTypeMin, this.generator.enemyCTypeMax),
            (this.generator.enemyDTypeMin, this.generator.enemyDTypeMax),
            (this.generator.enemyETypeMin, this.generator.enemyETypeMax),
        };
        // seen makes each enemy's first-sight checks run only once.
        var seen = new HashSet<GameObject>();
        var kinds = new HashSet<int>();
        // Runs five seconds past waveTime; for example, a waveTime of 30 gives 2100 frames.
        for (int frame = 0; frame < (this.generator.waveTime + 5) * 60; frame++)
        {
            Engine.Tick(1 / 60f);
            for (int kind = 0; kind < 5; kind++)
            {
                foreach (var enemy in InScene(this.generator.enemyObject[kind].name + "(Clone)"))
                {
                    if (seen.Add(enemy))
                    {
                        // Every new enemy must appear within 0.1 s after waveTime at the latest.
                        Assert.True(Time.time < this.generator.waveTime + 0.1f);
                        // The draw held when the enemy is first seen must lie in its kind's range.
                        Assert.InRange(this.generator.targetObjectType, ranges[kind].Item1, ranges[kind].Item2);
                        // Spawn spots must fall within x of −30 to 30 and z of 30 to 45.
                        Assert.InRange(enemy.transform.position.x, -30, 30);
                        Assert.InRange(enemy.transform.position.z, 30, 45);
                        kinds.Add(kind);
                    }
                }
            }
            // waveFlag may be false only once waveTime has passed.
            Assert.True(this.gameKeeper.waveFlag || Time.time > this.generator.waveTime);
        }

        // With the seed fixed at 3, at least four of the five kinds must appear.
        Assert.True(kinds.Count >= 4);
        Assert.False(this.gameKeeper.waveFlag);
        Assert.Equal(1, this.gameKeeper.waveLevel);
        // The ended wave leaves level 1, shown as a single "1" digit.
        Assert.Single(InScene("1(Clone)"));
    }

    [Fact]
    public void DrawInNoRangeSpawnsNothingButResetsTheTimer()
    {
        // A draw range that the test expects no kind or multiball range to cover.
        this.generator.targetObjectTypeMin = 100;
        this.generator.targetObjectTypeMax = 101;
        Load(withGenerator: true);

        Run(10);

        Assert.Equal(new int[5], this.gameKeeper.enemyCount);
        Assert.Empty(InScene("Ball(Clone)"));
        // Even with nothing spawned, the timer must lie between 0 and spawnTimerMax after ten
        // seconds.
        Assert.InRange(this.generator.spawnTimerCache, 0, this.generator.spawnTimerMax);
    }

    [Fact]
    public void MultiballDrawPutsABallAtTheMultiballGenerator()
    {
        this.generator.targetObjectTypeMin = this.generator.multiballTypeMin;
        this.generator.targetObjectTypeMax = this.generator.multiballTypeMax + 1;
        Load(withGenerator: true);
        // Moving the generator after Load gives the ball a known spot to match.
        GameObject.Find("MultiballGenerator").transform.position = new Vector3(4, 0, 2);

        Run(4);

        var ball = InScene("Ball(Clone)")[0];
        Assert.Equal(4, ball.transform.position.x);
        Assert.Equal(2, ball.transform.position.z);
        Assert.Equal(new int[5], this.gameKeeper.enemyCount);
    }

    [Fact]
    public void ShowPlacesOneDigitPerDigitAndReplacesTheLast()
    {
        Load();
        var view = Object.FindObjectOfType<WaveLevelView>();

        view.Show(12);
        Engine.Tick(1 / 60f);
        // The digits of 12 must give way to those of 305.
        view.Show(305);
        Engine.Tick(1 / 60f);

        Assert.Empty(InScene("1(Clone)"));
        Assert.Empty(InScene("2(Clone)"));
        // One digit per place, set at x = 1, 3 and 5 from left to right.
        Assert.Equal(1, InScene("3(Clone)")[0].transform.position.x);
        Assert.Equal(3, InScene("0(Clone)")[0].transform.position.x);
        Assert.Equal(5, InScene("5(Clone)")[0].transform.position.x);
        // Reads the private _numerics list to check that it holds only the three new digits, in
        // order.
        var numerics = (List<GameObject>)typeof(WaveLevelView).GetField("_numerics", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        Assert.Equal(new[] { "3(Clone)", "0(Clone)", "5(Clone)" }, numerics.ConvertAll(numeric => numeric.name));
    }
}
