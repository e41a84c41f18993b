using UnityEngine;

/// <summary>
/// The scene of the wave, built in code the way the scene file would hold it: the keepers, the
/// views, the generators and the enemy prefabs with their tuning.
/// </summary>
public class ExampleScene
{
    /// <summary>
    /// The field initializers run before Objects(), so every enemy prefab built there refers to
    /// these same five objects.
    /// </summary>
    private GameObject explosion = new GameObject("Explosion");
    private GameObject explosion2 = new GameObject("Explosion2");
    /// <summary>
    /// Text is static so it can run in a field initializer.
    /// </summary>
    private GameObject scoreText = Text("ScoreText");
    private GameObject comboText = Text("ComboText");
    private GameObject bullet = new GameObject("Enemy_Bullet");

    public GameObject[] Objects()
    {
        // These settings go on the prefab itself; Instantiate copies public fields into each
        // clone, so every clone moves at 10 and uses the same explosion.
        var enemyBullet = this.bullet.AddComponent<Enemy_Bullet>();
        enemyBullet.moveSpeed = 10;
        enemyBullet.explosionPrefab = this.explosion;

        var gameKeeper = new GameObject("GameKeeper");
        gameKeeper.AddComponent<GameKeeper>();
        var scoreKeeper = new GameObject("ScoreKeeper");
        scoreKeeper.AddComponent<ScoreKeeper>().comboTime = 2;
        var scoreController = new GameObject("ScoreController");
        scoreController.AddComponent<ScoreController>();
        var waveLevel = new GameObject("WaveLevelView");
        var waveLevelView = waveLevel.AddComponent<WaveLevelView>();
        waveLevelView.Margin = 1;
        waveLevelView.Kerning = 2;
        var multiball = new GameObject("MultiballGenerator");
        // The Ball prefab is never returned, so only its copies enter the scene.
        multiball.AddComponent<MultiballGenerator>().ballPrefab = new GameObject("Ball");

        var generator = new GameObject("EnemyGenerator");
        var enemyGenerator = generator.AddComponent<EnemyGenerator>();
        enemyGenerator.spawnTimerMin = 1;
        enemyGenerator.spawnTimerMax = 3;
        enemyGenerator.waveTime = 30;
        enemyGenerator.targetObjectTypeMin = 0;
        enemyGenerator.targetObjectTypeMax = 100;
        enemyGenerator.enemyATypeMin = 0;
        enemyGenerator.enemyATypeMax = 39;
        enemyGenerator.enemyBTypeMin = 40;
        enemyGenerator.enemyBTypeMax = 59;
        enemyGenerator.enemyCTypeMin = 60;
        enemyGenerator.enemyCTypeMax = 74;
        enemyGenerator.enemyDTypeMin = 75;
        enemyGenerator.enemyDTypeMax = 84;
        enemyGenerator.enemyETypeMin = 85;
        enemyGenerator.enemyETypeMax = 94;
        enemyGenerator.multiballTypeMin = 95;
        enemyGenerator.multiballTypeMax = 99;
        // EnemyTests takes enemyObject[0] to be Enemy_A's prefab, so reordering this array changes
        // which kind each test gets.
        enemyGenerator.enemyObject = new[] { EnemyA(), EnemyB(), EnemyC(), EnemyD(), EnemyE() };

        // Program finds GameKeeper and EnemyGenerator by name with GameObject.Find, so these names
        // must stay as they are.
        return new[] { gameKeeper, scoreKeeper, scoreController, waveLevel, multiball, generator };
    }

    /// <summary>
    /// TextMesh is added before EnemyScoreView because Show writes through
    /// GetComponent&lt;TextMesh&gt;.
    /// </summary>
    private static GameObject Text(string name)
    {
        var text = new GameObject(name);
        text.AddComponent<TextMesh>();
        text.AddComponent<EnemyScoreView>();
        return text;
    }

    /// <summary>
    /// An enemy prefab with EnemyController first, so that its Start runs before the enemy's.
    /// </summary>
    private static GameObject Enemy(string name, out EnemyController controller)
    {
        var enemy = new GameObject(name);
        controller = enemy.AddComponent<EnemyController>();
        return enemy;
    }

    /// <summary>
    /// Enemy_Withdrawal and the Collider, the last parts of every enemy prefab.
    /// </summary>
    private static GameObject Withdrawable(GameObject enemy)
    {
        // The three-second waitTime goes on every kind, since all five prefabs end here.
        enemy.AddComponent<Enemy_Withdrawal>().waitTime = 3;
        enemy.AddComponent<Collider>();
        return enemy;
    }

    private GameObject EnemyA()
    {
        var enemy = Enemy("Enemy_A", out var controller);
        // EnemyTests checks that the enemy script copies the controller's tuning during Start; at
        // 2 per second, an A spawned at z 40 is at z 38 one second later.
        controller.MoveSpeed = 2;
        controller.BulletWaitTime = 0.2f;
        controller.BulletTimerMin = 2;
        controller.BulletTimerMax = 5;
        var enemyA = enemy.AddComponent<Enemy_A>();
        enemyA.explosionPrefab = this.explosion;
        enemyA.explosionPrefab2 = this.explosion2;
        enemyA.bulletPrefab = this.bullet;
        enemyA.scoreTextPrefab = this.scoreText;
        enemyA.comboTextPrefab = this.comboText;
        // The tests show that a burst is 1 shot, or 3 shots when the special draw hits; a percent
        // of 1 forces 3, and int.MaxValue gives 1.
        enemyA.bulletNumberMin = 1;
        enemyA.bulletNumberMax = 3;
        enemyA.specialBulletPercent = 5;
        return Withdrawable(enemy);
    }

    private GameObject EnemyB()
    {
        var enemy = Enemy("Enemy_B", out var controller);
        controller.MoveDownSpeed = 3;
        controller.MoveSideSpeed = 4;
        controller.WaitTime = 1;
        var enemyB = enemy.AddComponent<Enemy_B>();
        enemyB.explosionPrefab = this.explosion;
        enemyB.explosionPrefab2 = this.explosion2;
        enemyB.bulletPrefab = this.bullet;
        enemyB.scoreTextPrefab = this.scoreText;
        enemyB.comboTextPrefab = this.comboText;
        // EnemySound plays through GetComponent<AudioSource>, so B's prefab carries both, and the
        // tests expect B's source to be playing after it shoots.
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<EnemySound>();
        return Withdrawable(enemy);
    }

    private GameObject EnemyC()
    {
        var enemy = Enemy("Enemy_C", out var controller);
        controller.MoveDownSpeed = 2;
        controller.MoveSideSpeed = 5;
        var enemyC = enemy.AddComponent<Enemy_C>();
        enemyC.explosionPrefab = this.explosion;
        enemyC.explosionPrefab2 = this.explosion2;
        enemyC.scoreTextPrefab = this.scoreText;
        enemyC.comboTextPrefab = this.comboText;
        return Withdrawable(enemy);
    }

    private GameObject EnemyD()
    {
        var enemy = Enemy("Enemy_D", out var controller);
        controller.MoveSpeed = 6;
        controller.RotationWaitMin = 1;
        controller.RotationWaitMax = 3;
        var enemyD = enemy.AddComponent<Enemy_D>();
        enemyD.explosionPrefab = this.explosion;
        enemyD.explosionPrefab2 = this.explosion2;
        // Each call makes a new Block prefab; the tests expect one Block clone for each turn.
        enemyD.blockPrefab = new GameObject("Block");
        enemyD.scoreTextPrefab = this.scoreText;
        enemyD.comboTextPrefab = this.comboText;
        return Withdrawable(enemy);
    }

    private GameObject EnemyE()
    {
        var enemy = Enemy("Enemy_E", out var controller);
        controller.MoveSpeed = 3;
        // These are ranges: the turn angle runs from 10 to 90 degrees, and each move and each wait
        // lasts from 0.5 to 1.5 seconds.
        controller.RotateAngleMin = 10;
        controller.RotateAngleMax = 90;
        controller.MoveTimeMin = 0.5f;
        controller.MoveTimeMax = 1.5f;
        controller.WaitTimeMin = 0.5f;
        controller.WaitTimeMax = 1.5f;
        var enemyE = enemy.AddComponent<Enemy_E>();
        enemyE.explosionPrefab = this.explosion;
        enemyE.explosionPrefab2 = this.explosion2;
        enemyE.scoreTextPrefab = this.scoreText;
        enemyE.comboTextPrefab = this.comboText;
        return Withdrawable(enemy);
    }
}
