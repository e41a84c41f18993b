using UnityEngine;
using Xunit;

/// <summary>
/// Job 3: the tuning.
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
        Engine.Tick(1 / 60f);

        var controller = enemy.GetComponent<EnemyController>();
        var enemyD = enemy.GetComponent<Enemy_D>();
        Assert.Equal(controller.MoveSpeed, enemyD.moveSpeed);
        Assert.Equal(controller.RotationWaitMin, enemyD.rotationWaitMin);
        Assert.Equal(controller.RotationWaitMax, enemyD.rotationWaitMax);
    }
}
