/*
 * Tests each enemy kind and the enemy bullet in a newly loaded scene. A test spawns an enemy,
 * advances time with Engine.Tick or Run, then checks its position, GameKeeper's counts, or the
 * clones in the scene found by name. The expected numbers come from the prefab tuning in
 * ExampleScene.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The tuning, the moves and shots of each kind, and the enemy bullet.
/// </summary>
public class EnemyTests : SceneTest
{
    public EnemyTests()
    {
        Load();
    }

    [Fact]
    public void ControllerCopiesItsTuningIntoTheEnemy()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_D);
        // One frame runs Start, which is where the enemy takes its values from the controller.
        Engine.Tick(1 / 60f);

        var controller = enemy.GetComponent<EnemyController>();
        var enemyD = enemy.GetComponent<Enemy_D>();
        Assert.Equal(controller.MoveSpeed, enemyD.moveSpeed);
        Assert.Equal(controller.RotationWaitMin, enemyD.rotationWaitMin);
        Assert.Equal(controller.RotationWaitMax, enemyD.rotationWaitMax);
    }

    [Fact]
    public void EnemyADriftsAndFiresACountedBurst()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_A);
        var enemyA = enemy.GetComponent<Enemy_A>();

        Run(1);
        // With a moveSpeed of 2, an enemy spawned at z 40 is at 38 after one second, checked to 2
        // decimal places.
        Assert.Equal(40 - enemyA.moveSpeed, enemy.transform.position.z, 2);

        Run(5);
        // After six seconds there must have been exactly one burst, of 1 or 3 shots, and every
        // counted shot must still be a bullet clone in the scene.
        Assert.Contains(this.gameKeeper.bulletCount, new[] { enemyA.bulletNumberMin, enemyA.bulletNumberMax });
        Assert.Equal(this.gameKeeper.bulletCount, InScene("Enemy_Bullet(Clone)").Count);
    }

    [Fact]
    public void EnemyAFiresTheLargeBurstOnlyOnASpecialDraw()
    {
        var special = Spawn(EnemyListEnum.Enemy_A).GetComponent<Enemy_A>();
        // Ticking first lets Start run before the fields are overridden; a bulletTimer of 0 makes
        // the burst due right away.
        Engine.Tick(1 / 60f);
        special.specialBulletPercent = 1;
        special.bulletTimer = 0;
        Run(1);
        Assert.Equal(special.bulletNumberMax, this.gameKeeper.bulletCount);

        Object.Destroy(special.gameObject);
        var plain = Spawn(EnemyListEnum.Enemy_A).GetComponent<Enemy_A>();
        Engine.Tick(1 / 60f);
        plain.specialBulletPercent = int.MaxValue;
        plain.bulletTimer = 0;
        Run(1);
        // Expected total: 3 from the special burst plus 1 from the plain one, which is 4.
        Assert.Equal(special.bulletNumberMax + plain.bulletNumberMin, this.gameKeeper.bulletCount);
    }

    [Fact]
    public void EnemyBDescendsFastThenShootsAdvancesAndStrafes()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_B);
        var enemyB = enemy.GetComponent<Enemy_B>();
        enemy.transform.position = new Vector3(-20, 0, 40);
        Run(1);
        Assert.InRange(enemyB.firstMove, 15, 25);
        // During the first descent, B moves at twice moveDownSpeed, so it goes from 40 to 40 − 2·3
        // = 34 in one second.
        Assert.Equal(40 - 2 * enemyB.moveDownSpeed, enemy.transform.position.z, 2);

        var minX = -20f;
        for (int second = 0; second < 30; second++)
        {
            Run(1);
            minX = System.Math.Min(minX, enemy.transform.position.x);
        }
        Assert.True(enemy.transform.position.z < enemyB.firstMove);
        // Starting from x −20, the strafe must reach about −29 and stop there.
        Assert.InRange(minX, -29.1f, -29);
        Assert.NotEmpty(InScene("Enemy_Bullet(Clone)"));
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EnemyCZigzagsBetweenTheEdges()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_C);
        var enemyC = enemy.GetComponent<Enemy_C>();
        var (minX, maxX) = RunTrackingX(enemy, 20);

        Assert.InRange(minX, -31.1f, -31);
        Assert.InRange(maxX, 31, 31.1f);
        // C drops at 2 per second, so after 20 seconds z is 40 − 2·20 = 0.
        Assert.Equal(40 - enemyC.moveDownSpeed * 20, enemy.transform.position.z, 1);
    }

    [Fact]
    public void EnemyDCrossesTurnsDropsOneBlockAfterTheTurnAndLeavesPastZ30()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_D);
        var enemyD = enemy.GetComponent<Enemy_D>();
        Engine.Tick(1 / 60f);
        // After one frame at 6 per second, |x| is 33 − 0.1 = 32.9 and z is −4, so D starts at the
        // edge and moves in.
        Assert.Equal(33 - enemyD.moveSpeed / 60, System.Math.Abs(enemy.transform.position.x), 3);
        Assert.Equal(-4, enemy.transform.position.z);
        // A trigger from an EnemySeed before the turn must drop no block.
        enemy.SendMessage("OnTriggerEnter", Seed());
        Assert.Empty(InScene("Block(Clone)"));

        // Four seconds is longer than the longest rotation wait of 3; a forward.z of 1 means D now
        // faces +z.
        Run(enemyD.rotationWaitMax + 1);
        Assert.True(System.Math.Abs(enemy.transform.position.x) < 33 - enemyD.moveSpeed * enemyD.rotationWaitMin);
        Assert.Equal(1, enemy.transform.forward.z, 3);
        Assert.True(enemy.transform.position.z > -4);
        enemy.SendMessage("OnTriggerEnter", Seed());
        enemy.SendMessage("OnTriggerEnter", Seed());
        // Two triggers after the turn still give only one block.
        Assert.Single(InScene("Block(Clone)"));

        Run(6);
        Assert.DoesNotContain(enemy, InScene(enemy.name));
        Assert.Equal(0, this.gameKeeper.enemyCount[(int)EnemyListEnum.Enemy_D]);
    }

    [Fact]
    public void EnemyEDescendsThenTurnsWaitsAndMovesInsideItsBox()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_E);
        var enemyE = enemy.GetComponent<Enemy_E>();
        Run(10);
        Assert.True(enemy.transform.position.z <= enemyE.firstMove);

        var moved = false;
        for (int frame = 0; frame < 20 * 60; frame++)
        {
            var before = enemy.transform.position;
            Engine.Tick(1 / 60f);
            if (before.x != enemy.transform.position.x || before.z != enemy.transform.position.z)
            {
                moved = true;
                Assert.InRange(before.x, -29, 29);
                // E may move only inside x −29 to 29 and z −6 to 26.
                Assert.InRange(before.z, -6, 26);
            }
        }
        Assert.True(moved);
        Assert.NotEqual(Quaternion.identity, enemy.transform.rotation);
    }

    [Fact]
    public void EnemyEStopsAtTheEdgeOfItsBoxAndMovesBackInAfterATurn()
    {
        var enemy = Spawn(EnemyListEnum.Enemy_E);
        enemy.transform.position = new Vector3(28.9f, 0, 15);
        // A y rotation of 90 makes forward point to +x; turns of exactly 180 make each turn a
        // reversal.
        enemy.transform.rotation = Quaternion.Euler(0, 90, 0);
        var outside = Spawn(EnemyListEnum.Enemy_E);
        outside.transform.position = new Vector3(-29.5f, 0, 15);
        outside.transform.rotation = Quaternion.Euler(0, -90, 0);
        foreach (var controller in new[] { enemy.GetComponent<EnemyController>(), outside.GetComponent<EnemyController>() })
        {
            controller.RotateAngleMin = 180;
            controller.RotateAngleMax = 180;
        }

        var (minX, maxX) = RunTrackingX(enemy, 30);
        Assert.InRange(maxX, 28.9f, 29);
        Assert.True(minX < 28);
        // The enemy placed outside the box, at −29.5 and facing −x, must come back inside.
        Assert.True(outside.transform.position.x > -29);
    }

    [Fact]
    public void BulletTravelsAlongMinusForwardAndBallHitRemovesIt()
    {
        var bullet = Object.Instantiate(this.generator.enemyObject[0].GetComponent<Enemy_A>().bulletPrefab, new Vector3(0, 0, 10), Quaternion.identity);
        Run(1);
        // The bullet moves toward −z: from 10, at 10 per second, it is at 0 after one second.
        Assert.Equal(10 - bullet.GetComponent<Enemy_Bullet>().moveSpeed, bullet.transform.position.z, 2);

        var hit = bullet.transform.position;
        bullet.SendMessage("BallHit");
        Engine.Tick(1 / 60f);
        // BallHit removes the bullet at the end of the frame and leaves an explosion where it was
        // hit.
        Assert.Empty(InScene("Enemy_Bullet(Clone)"));
        Assert.Equal(hit.z, InScene("Explosion(Clone)")[0].transform.position.z);
    }

    private static Collider Seed()
    {
        // The seed object is never added to the scene; only its tag and Collider are used.
        var seed = new GameObject("EnemySeed");
        seed.tag = "EnemySeed";
        return seed.AddComponent<Collider>();
    }
}
