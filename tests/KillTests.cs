/*
 * Checks, in the scene loaded without the generator, what follows when an enemy gets the
 * EnemyDamage, EnemyWithdrawal or EnemyDelete message. It covers GameKeeper's per-kind counts, the
 * explosions, the floating score and combo texts, and ScoreController's total. Each test spawns
 * enemies from the generator's prefabs and ticks one frame so they start. It then sends the
 * message and ticks or runs frames before asserting.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The kill with its score and combo, the withdrawal and the delete.
/// </summary>
public class KillTests : SceneTest
{
    /// <summary>
    /// Without the generator, the only enemies in the scene are the ones a test spawns.
    /// </summary>
    public KillTests()
    {
        Load();
    }

    [Fact]
    public void KillsOfEveryKindAreCountedScoredAndChainedIntoACombo()
    {
        var enemies = new List<GameObject>();
        for (int kind = 0; kind < 5; kind++)
        {
            enemies.Add(Spawn((EnemyListEnum)kind));
        }
        // One frame lets the new enemies start before they get any message.
        Engine.Tick(1 / 60f);

        foreach (var enemy in enemies)
        {
            enemy.SendMessage("EnemyDamage");
        }
        Engine.Tick(1 / 60f);

        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, this.gameKeeper.enemyCount);
        Assert.Equal(new[] { 1, 1, 1, 1, 1 }, this.gameKeeper.destroyCount);
        Assert.All(enemies, enemy => Assert.Empty(InScene(enemy.name)));
        Assert.Equal(5, InScene("Explosion(Clone)").Count);
        Assert.Equal(5, InScene("Explosion2(Clone)").Count);
        // One score text per kill, in spawn order from kind 0 to kind 4.
        Assert.Equal(new[] { "50", "300", "900", "4000", "15000" }, Texts("ScoreText(Clone)"));
        // The first kill shows no combo text, so five chained kills give four texts counting from
        // 2.
        Assert.Equal(new[] { "2", "3", "4", "5" }, Texts("ComboText(Clone)"));
        // 50 + 300 + 900 + 4000 + 15000 = 20250, so the combo adds nothing to the total here.
        Assert.Equal(20250, Object.FindObjectOfType<ScoreController>().score);
    }

    [Fact]
    public void TwoHitsInOneFrameCountOnce()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_A);
        Engine.Tick(1 / 60f);

        enemy.SendMessage("EnemyDamage");
        // The second hit comes with no tick in between, yet the count, score and texts still show
        // a single kill.
        enemy.SendMessage("EnemyDamage");

        Assert.Equal(1, this.gameKeeper.destroyCount[(int)EnemyListEnum.Enemy_A]);
        Assert.Equal(new[] { "50" }, Texts("ScoreText(Clone)"));
        Assert.Empty(InScene("ComboText(Clone)"));
        Assert.Equal(50, Object.FindObjectOfType<ScoreController>().score);
    }

    [Fact]
    public void KillAfterComboTimeStartsTheComboAgain()
    {
        Spawn(EnemyListEnum.Enemy_A);
        var second = Spawn(EnemyListEnum.Enemy_A);
        Engine.Tick(1 / 60f);
        InScene("Enemy_A(Clone)")[0].SendMessage("EnemyDamage");

        // Running past comboTime lets the combo window lapse before the second kill.
        Run(Object.FindObjectOfType<ScoreKeeper>().comboTime + 0.1f);
        second.SendMessage("EnemyDamage");

        Assert.Equal(1, Object.FindObjectOfType<ScoreKeeper>().combo);
        Assert.Equal(new[] { "50", "50" }, Texts("ScoreText(Clone)"));
        Assert.Empty(InScene("ComboText(Clone)"));
    }

    [Fact]
    public void WithdrawnEnemyRetreatsWithoutShootingAndIsRemovedAfterWaitTime()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_A);
        Engine.Tick(1 / 60f);
        var enemyA = enemy.GetComponent<Enemy_A>();
        // With bulletTimer zeroed, a bulletCount still at zero below is owed to the withdrawal and
        // not to a timer still counting down.
        enemyA.bulletTimer = 0;
        var z = enemy.transform.position.z;

        enemy.SendMessage("EnemyWithdrawal");
        Run(1);
        Assert.Equal(0, this.gameKeeper.bulletCount);
        // After 60 frames, z must have changed by moveSpeed * 10 to within two decimals; for
        // example, a moveSpeed of 2 takes z from 40 to 60.
        Assert.Equal(z + enemyA.moveSpeed * 10, enemy.transform.position.z, 2);
        Assert.Equal(-1, enemy.transform.forward.z, 3);

        // A further waitTime seconds of frames must remove the withdrawn enemy.
        Run(enemy.GetComponent<Enemy_Withdrawal>().waitTime);
        Assert.Empty(InScene(enemy.name));
    }

    [Fact]
    public void DeletedEnemyLeavesTheFieldAndTheCount()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_C);
        Engine.Tick(1 / 60f);
        Assert.Equal(1, this.gameKeeper.enemyCount[(int)EnemyListEnum.Enemy_C]);

        enemy.SendMessage("EnemyDelete");
        Engine.Tick(1 / 60f);

        Assert.Equal(0, this.gameKeeper.enemyCount[(int)EnemyListEnum.Enemy_C]);
        // A deleted enemy leaves enemyCount but adds nothing to destroyCount.
        Assert.Equal(0, this.gameKeeper.destroyCount[(int)EnemyListEnum.Enemy_C]);
        Assert.Empty(InScene(enemy.name));
    }

    private static List<string> Texts(string name)
    {
        // Reads the TextMesh text of each object with that name, in scene order.
        return InScene(name).ConvertAll(text => text.GetComponent<TextMesh>().text);
    }
}
