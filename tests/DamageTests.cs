/*
 * Checks how traps, power-ups, roll checks, chests and kill zones change racers' lives, and which
 * effects they spawn. Racer builds a one-unit box named and tagged as given, with a Rigidbody and
 * a health component of type T. Players also get a damage controller with two Blast prefabs.
 * Effects are counted by clone name, since each test instantiates prefabs and then looks for the
 * "(Clone)" name.
 */
using Kart;
using UnityEngine;
using Xunit;

public class DamageTests
{
    static T Racer<T>(string tag, Vector3 position) where T : Component, new()
    {
        GameObject racer = Scene.Box(tag, position, Vector3.one, false, tag);
        racer.AddComponent<Rigidbody>();
        T health = racer.AddComponent<T>();
        // Reflection lets one helper fill looseLapText on either health type. A T without a public
        // field of that name makes GetField return null, and this line then throws.
        typeof(T).GetField("looseLapText").SetValue(health, new GameObject("Lap text"));
        if (health is PlayerHealth)
        {
            var damage = racer.AddComponent<PlayerDamageController>();
            damage.explosion = new[] { Scene.Prefab("Blast"), Scene.Prefab("Blast") };
            damage.numfExplosions = 2;
        }
        return health;
    }

    [Fact]
    public void TrapTakesALifeFromAPlayer()
    {
        Engine.Reset();
        var player = Racer<PlayerHealth>("Player", Vector3.zero);
        // With unit sizes, a trap centred at z 0.5 overlaps the player's box at the origin on z 0
        // to 0.5, so contact happens on the first frame.
        var trap = Scene.Box("Trap", new Vector3(0, 0, 0.5f), Vector3.one, true).AddComponent<Trap>();
        trap.damageFX = Scene.Prefab("Hit");
        Engine.Frame();
        // Racers start with 3 lives, so one hit leaves 2.
        Assert.Equal(2, player.health);
        Assert.Equal(1, Scene.Count("Hit(Clone)"));
        Assert.False(trap);
    }

    [Fact]
    public void TrapPowerUpHitsRacersAndObstaclesOrRunsOut()
    {
        Engine.Reset();
        var player = Racer<PlayerHealth>("Player", Vector3.zero);
        var enemy = Racer<EnemyHealth>("EnemyRed", new Vector3(10, 0, 0));
        Scene.Box("Wall", new Vector3(20, 0, 0), Vector3.one, false, "Obstacle");
        var traps = new TrapPowerUp[4];
        for (int i = 0; i < 4; i++)
        {
            // Traps sit at x 0, 10, 20 and 30: on the player, on the enemy, on the wall and on
            // nothing. The last one should only expire after destroyCountDownTime, which adds the
            // fourth Boom.
            traps[i] = Scene.Box("Trap", new Vector3(i * 10, 0, 0.5f), Vector3.one).AddComponent<TrapPowerUp>();
            traps[i].gameObject.AddComponent<Rigidbody>();
            traps[i].enemiesTags = new[] { "EnemyRed" };
            traps[i].damageFX = Scene.Prefab("Hit");
            traps[i].destrucctionEffect = Scene.Prefab("Boom");
            traps[i].destroyCountDownTime = 1;
        }
        Engine.Frame();
        Assert.Equal(2, player.health);
        Assert.Equal(2, enemy.health);
        Assert.Equal(3, Scene.Count("Hit(Clone)"));
        Assert.Equal(3, Scene.Count("Boom(Clone)"));
        Assert.True(traps[3]);
        Engine.Run(1);
        Assert.False(traps[3]);
        Assert.Equal(4, Scene.Count("Boom(Clone)"));
    }

    [Fact]
    public void LosingTheLastLifeExplodesAndRespawns()
    {
        Engine.Reset();
        var player = Racer<PlayerHealth>("Player", Vector3.zero);
        var enemy = Racer<EnemyHealth>("EnemyBlue", new Vector3(10, 0, 0));
        enemy.gameObject.AddComponent<AIKartController>().enabled = false;
        var spawn = new GameObject("Spawn point").transform;
        spawn.position = new Vector3(5, 0, 5);
        player.afterDeathSpawnPoint = enemy.afterDeathSpawnPoint = spawn;
        player.deathFX = enemy.deathFX = Scene.Prefab("Death");
        player.spawnFX = enemy.spawnFX = Scene.Prefab("Spawn");
        Engine.Frame();
        // From 3 lives, +1 and then −3 leaves 1, so nobody dies yet. The later −2 takes the player
        // below zero, and −4 does the same to the enemy; both are then expected to respawn at the
        // spawn point with 3 lives.
        player.AddLives(1);
        player.RestLives(3);
        Engine.Run(0.3f);
        Assert.Equal(1, player.health);
        Assert.Equal(0, Scene.Count("Death(Clone)"));
        player.RestLives(2);
        enemy.RestLives(4);
        Engine.Run(0.2f);
        Assert.Equal(2, Scene.Count("Death(Clone)"));
        Assert.Equal(spawn.position, player.transform.position);
        Assert.Equal(spawn.position, enemy.transform.position);
        Assert.Equal(3, player.health);
        Assert.Equal(3, enemy.health);
        // The respawned AI kart is expected to be set to waypoint 2, even though its controller is
        // disabled.
        Assert.Equal(2, enemy.GetComponent<AIKartController>().currentWaypoint);
        Assert.False(player.looseLapText.activeSelf);
        // Counted from the second round of RestLives calls, the lap notices are expected to be off
        // at 0.2 s, on at 0.8 s and off again at 2.3 s.
        Engine.Run(0.6f);
        Assert.True(player.looseLapText.activeSelf && enemy.looseLapText.activeSelf);
        Engine.Run(1.5f);
        Assert.False(player.looseLapText.activeSelf || enemy.looseLapText.activeSelf);
    }

    [Fact]
    public void RollingPastTheLimitTakesLives()
    {
        Engine.Reset();
        var player = Racer<PlayerHealth>("Player", Vector3.zero);
        player.health = 9;
        var check = Scene.Add<FailRotationCheck>("Roll check");
        check.transform.parent = player.transform;
        // The identity rotation must pass for 0.1 s. One frame at a 45° roll is then expected to
        // take 3 lives, going from 9 to 6.
        check.xRotationFailsAt = 0.3f;
        Engine.Run(0.1f);
        Assert.Equal(9, player.health);
        player.transform.rotation = Quaternion.Euler(45, 0, 0);
        Engine.Frame();
        Assert.Equal(6, player.health);
    }

    [Fact]
    public void LastLifeShowsTheLapNoticeAndExplosions()
    {
        Engine.Reset();
        var notices = Scene.Add<LoseLapScript>("Notices");
        var player = Racer<PlayerHealth>("Player", Vector3.zero);
        player.afterDeathSpawnPoint = new GameObject("Spawn point").transform;
        player.deathFX = Scene.Prefab("Death");
        player.spawnFX = Scene.Prefab("Spawn");
        notices.players = new[] { player.gameObject };
        notices.enemyBlue = Racer<EnemyHealth>("EnemyBlue", new Vector3(10, 0, 0)).gameObject;
        notices.enemyGreen = Racer<EnemyHealth>("EnemyGreen", new Vector3(20, 0, 0)).gameObject;
        notices.powerUpInRacePanel = new GameObject("Panel");
        var texts = new[] { new GameObject("P"), new GameObject("B"), new GameObject("G") };
        notices.playerLooseText = texts[0];
        notices.enemyBlueLooseText = texts[1];
        notices.enemyGreenLooseText = texts[2];
        Engine.Frame();
        Assert.False(texts[0].activeSelf);
        player.RestLives(3);
        Engine.Frame();
        Assert.True(texts[0].activeSelf);
        Assert.False(texts[1].activeSelf || texts[2].activeSelf);
        // Blasts are expected to appear between 0.44 s and 0.5 s after the notice shows, one for
        // each of the two prefabs Racer gives a player.
        Engine.Run(0.44f);
        Assert.Equal(0, Scene.Count("Blast(Clone)"));
        Engine.Run(0.06f);
        Assert.Equal(2, Scene.Count("Blast(Clone)"));
        Engine.Run(1.6f);
        Assert.False(texts[0].activeSelf);
    }

    [Fact]
    public void ChestGivesALifeSinksAndGoes()
    {
        Engine.Reset();
        // Each chest is placed 5 units ahead of its racer, and the racer is then moved onto it.
        // The chest should open, disable its trigger, sink below y −2 within 2 s and be destroyed
        // a second later. Each of the two racers gains one life, going from 3 to 4.
        var player = Racer<PlayerHealth>("Player", new Vector3(0, 0, -5));
        var enemy = Racer<EnemyHealth>("EnemyBlue", new Vector3(10, 0, -5));
        // These racers fill the chests' player and enemy lists but never touch a chest.
        GameObject[] others = { Racer<PlayerHealth>("Player", new Vector3(30, 0, -5)).gameObject, Racer<EnemyHealth>("EnemyGreen", new Vector3(40, 0, -5)).gameObject };
        foreach (Component racer in new Component[] { player, enemy })
        {
            GameObject chest = new GameObject("Chest");
            chest.transform.position = racer.transform.position + new Vector3(0, 0, 5);
            chest.AddComponent<SphereCollider>().isTrigger = true;
            chest.AddComponent<FCMain>();
            chest.AddComponent<Animator>();
            var active = chest.AddComponent<ChestActive>();
            active.players = new[] { player.gameObject, others[0] };
            active.enemies = new[] { enemy.gameObject, others[1] };
            Engine.Frame();
            racer.transform.position = chest.transform.position;
            Engine.Frame();
            Assert.True(chest.GetComponent<Animator>().GetBool("Open"));
            Assert.False(chest.GetComponent<SphereCollider>().enabled);
            Engine.Run(2);
            Assert.True(chest.transform.position.y < -2);
            Engine.Run(1);
            Assert.False(chest);
        }
        Assert.Equal(4, player.health);
        Assert.Equal(4, enemy.health);
    }

    [Fact]
    public void KillZoneRemovesWhatHitsIt()
    {
        Engine.Reset();
        // The kill zone is 1 unit tall at the origin, so a kart at y 3 survives. The same kart
        // moved to the origin is expected to be destroyed on the next frame.
        Scene.Box("Kill zone", Vector3.zero, new Vector3(10, 1, 10)).AddComponent<KRW_TimerControl>();
        GameObject kart = Scene.Kart("Kart", "Player", new Vector3(0, 3, 0));
        Engine.Frame();
        Assert.True(kart);
        kart.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.False(kart);
    }
}
