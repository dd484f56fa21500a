/*
 * Checks how karts gain, hold and spend power-ups. Touching a pickup box hands a power-up to a
 * listed player or enemy kart and hides the box for a while. Shooter components then turn the held
 * power-up into a rocket, a trap or a boost and clear it. An AI kart fires only when its eyes see
 * a listed tag, and the camera swap re-aims pickups at whichever camera is active. Shared helpers
 * build the cameras, pickup boxes and shooter prefabs, and Visit gives a kart exactly one touch of
 * a spot.
 */
using Kart;
using UnityEngine;
using Xunit;

public class PowerUpTests
{
    /// <summary>
    /// Adds a ChangeCameras to the game state with a main camera tagged MainCamera and an air
    /// camera tilted by 60° and 30°, so a pickup facing one camera can be told from one facing the
    /// other.
    /// </summary>
    static ChangeCameras Cameras()
    {
        var cameras = Scene.State().gameObject.AddComponent<ChangeCameras>();
        cameras.mainCamera = Scene.Add<Camera>("Main camera").gameObject;
        cameras.mainCamera.tag = "MainCamera";
        cameras.airCamera = Scene.Add<Camera>("Air camera").gameObject;
        cameras.airCamera.transform.rotation = Quaternion.Euler(60, 30, 0);
        return cameras;
    }

    /// <summary>
    /// Pickups are unit boxes named after their type, built with Box's fourth argument set to true,
    /// as checkpoints are; solid targets leave it false.
    /// </summary>
    static T Pick<T>(Vector3 position) where T : Component, new()
    {
        return Scene.Box(typeof(T).Name, position, Vector3.one, true).AddComponent<T>();
    }

    /// <summary>
    /// One frame on the spot, then one at z -50 far from every pickup, so each call is a single
    /// touch with a clean exit and two calls on one spot count as two touches.
    /// </summary>
    static void Visit(GameObject kart, Vector3 position)
    {
        kart.transform.position = position;
        Engine.Frame();
        kart.transform.position = new Vector3(0, 0, -50);
        Engine.Frame();
    }

    /// <summary>ProjectileShooting or EnemyPowerUpsShooting with its prefabs, firing from the kart.</summary>
    static T Shooter<T>(GameObject kart) where T : Component, new()
    {
        // dynamic lets one helper set the same-named fields on ProjectileShooting and
        // EnemyPowerUpsShooting; a field missing on T fails at run time, not at compile time.
        dynamic shooting = kart.AddComponent<T>();
        shooting.projectile = Scene.Prefab("Rocket");
        shooting.projectile.AddComponent<Rigidbody>();
        // One Fx prefab serves all three effects, so the tests count every effect as "Fx(Clone)";
        // all sockets are the kart itself, so spawns appear at its position.
        shooting.projectileFX = shooting.trapFX = shooting.boostFX = Scene.Prefab("Fx");
        shooting.trap = Scene.Prefab("Trap");
        shooting.projectileSocket = shooting.trapSocket = shooting.boostSocket = kart.transform;
        return (T)shooting;
    }

    static EnemyPowerUpsShooting EnemyShooter(GameObject kart, params string[] tags)
    {
        var shooting = Shooter<EnemyPowerUpsShooting>(kart);
        // The eyes sit at the kart's position and are parented to it so they move with it;
        // tagsToDoSomething is empty when no tags are passed.
        var eyes = Scene.Add<EnemyRaycastDetection>("Eyes");
        eyes.tagsToDoSomething = tags;
        eyes.transform.position = kart.transform.position;
        eyes.transform.parent = kart.transform;
        return shooting;
    }

    [Fact]
    public void PickUpObjectGivesItsPowerUpHidesAndComesBack()
    {
        Engine.Reset();
        Cameras();
        GameObject player = Scene.Kart("Player", "Player", new Vector3(0, 0, -50));
        GameObject enemy = Scene.Kart("Enemy", "EnemyBlue", new Vector3(20, 0, -50));
        var shooting = Shooter<ProjectileShooting>(player);
        EnemyPowerUpsShooting enemyShooting = EnemyShooter(enemy);
        // kinds and given match by index: a Rocket box gives HasProjectile, Trap gives HasTrap,
        // Nitro gives HasBoost.
        var kinds = new[] { PickUpObject.PowerUps.Rocket, PickUpObject.PowerUps.Trap, PickUpObject.PowerUps.Nitro };
        var given = new[] { ProjectileShooting.PowerObtained.HasProjectile, ProjectileShooting.PowerObtained.HasTrap, ProjectileShooting.PowerObtained.HasBoost };
        var pickUps = new PickUpObject[3];
        for (int i = 0; i < 3; i++)
        {
            pickUps[i] = Pick<PickUpObject>(new Vector3(i * 5, 0, 0));
            pickUps[i].powerUps = kinds[i];
            pickUps[i].players = new[] { player };
            pickUps[i].enemies = new[] { enemy };
            pickUps[i].pickUpAudioClip = new AudioClip("Pick sound");
        }
        // Each visit replaces the player's held power-up with the next kind and hides that box.
        for (int i = 0; i < 3; i++)
        {
            Visit(player, pickUps[i].transform.position);
            Assert.Equal(given[i], shooting.powerUpObtained);
            Assert.False(pickUps[i].gameObject.activeSelf);
        }
        // One pickup sound is played per box, through PlayClipAtPoint.
        Assert.Equal(3, Engine.Log.FindAll(line => line.StartsWith("PlayClipAtPoint Pick sound")).Count);
        // 4.9 s later the first box is active again, and because the enemy is in its enemies list
        // it gives that kart a projectile.
        Engine.Run(4.9f);
        Assert.True(pickUps[0].gameObject.activeSelf);
        Visit(enemy, pickUps[0].transform.position);
        Assert.Equal(EnemyPowerUpsShooting.PowerObtained.HasProjectile, enemyShooting.powerUpObtained);
    }

    [Fact]
    public void OtherPickUpsHandOverTheirPowerUps()
    {
        Engine.Reset();
        Cameras();
        GameObject player = Scene.Kart("Player", "Player", new Vector3(0, 0, -50));
        GameObject enemy = Scene.Kart("Enemy", "EnemyBlue", new Vector3(20, 0, -50));
        var shooting = Shooter<ProjectileShooting>(player);
        EnemyPowerUpsShooting enemyShooting = EnemyShooter(enemy);
        // PickUpPowerUp is expected to report to the enemy through EnemyBlueProperties.powerUps,
        // not through its shooter, so the enemy carries both.
        var blue = enemy.AddComponent<EnemyBlueProperties>();

        var objPlayer = Pick<PickUpObjPlayer>(new Vector3(0, 0, 0));
        objPlayer.player = player;
        objPlayer.powerUps = PickUpObjPlayer.PowerUps.Trap;
        Visit(player, objPlayer.transform.position);
        Assert.Equal(ProjectileShooting.PowerObtained.HasTrap, shooting.powerUpObtained);

        var powerUp = Pick<PickUpPowerUp>(new Vector3(5, 0, 0));
        powerUp.playerGO = player;
        powerUp.enemyBlueGO = enemy;
        powerUp.powerUps = PickUpPowerUp.PowerUps.Rocket;
        Visit(player, powerUp.transform.position);
        Assert.Equal(ProjectileShooting.PowerObtained.HasProjectile, shooting.powerUpObtained);
        Visit(enemy, powerUp.transform.position);
        Assert.Equal(EnemyBlueProperties.PowerUps.Rocket, blue.powerUps);

        // Both karts sit in each list; the player collects Nitro as HasBoost and the enemy
        // collects Trap as HasTrap.
        var forPlayers = Pick<PickUpPowerUpPlayer>(new Vector3(10, 0, 0));
        forPlayers.players = new[] { player, enemy };
        forPlayers.powerUps = PickUpPowerUpPlayer.PowerUps.Nitro;
        Visit(player, forPlayers.transform.position);
        Assert.Equal(ProjectileShooting.PowerObtained.HasBoost, shooting.powerUpObtained);

        var forEnemies = Pick<PickUpPowerUpEnemy>(new Vector3(15, 0, 0));
        forEnemies.enemies = new[] { enemy, player };
        forEnemies.powerUps = PickUpPowerUpEnemy.PowerUps.Trap;
        Visit(enemy, forEnemies.transform.position);
        Assert.Equal(EnemyPowerUpsShooting.PowerObtained.HasTrap, enemyShooting.powerUpObtained);
    }

    [Fact]
    public void ShootActionFiresWhatIsHeld()
    {
        Engine.Reset();
        // The kart starts at z 30, so the log entry must carry exactly that position; "null" is
        // the logged clip name.
        GameObject player = Scene.Kart("Player", "Player", new Vector3(0, 0, 30));
        var shooting = Shooter<ProjectileShooting>(player);
        Engine.Frame();
        shooting.powerUpObtained = ProjectileShooting.PowerObtained.HasProjectile;
        shooting.ShootAction();
        Assert.Contains("PlayClipAtPoint null at " + player.transform.position, Engine.Log);
        Engine.Frame();
        // The rocket is found by its clone name and must move along z faster than 1 after one
        // frame; firing clears the held power-up.
        Rigidbody rocket = System.Array.Find(Object.FindObjectsOfType<Rigidbody>(), body => body.name == "Rocket(Clone)");
        Assert.True(rocket.velocity.z > 1);
        Assert.Equal(ProjectileShooting.PowerObtained.NoPowerUps, shooting.powerUpObtained);

        shooting.powerUpObtained = ProjectileShooting.PowerObtained.HasTrap;
        shooting.ShootAction();
        Assert.Equal(1, Scene.Count("Trap(Clone)"));
        Assert.Equal(ProjectileShooting.PowerObtained.NoPowerUps, shooting.powerUpObtained);

        // A boost used while the kart stands still stays held; once the kart moves at 5 along z
        // the next call spends it and adds one Fx clone, 2 becoming 3.
        shooting.powerUpObtained = ProjectileShooting.PowerObtained.HasBoost;
        shooting.ShootAction();
        Assert.Equal(ProjectileShooting.PowerObtained.HasBoost, shooting.powerUpObtained);
        Assert.Equal(2, Scene.Count("Fx(Clone)"));
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        shooting.ShootAction();
        Assert.Equal(ProjectileShooting.PowerObtained.NoPowerUps, shooting.powerUpObtained);
        Assert.Equal(3, Scene.Count("Fx(Clone)"));
    }

    [Fact]
    public void PropertiesANTFireOnFire1AndGoBackToNormal()
    {
        Engine.Reset();
        var ant = Scene.Add<PlayerPropertiesANT>("Kart");
        ant.projectile = Scene.Prefab("Rocket");
        ant.projectile.AddComponent<Rigidbody>();
        ant.projectileFX = ant.boost = ant.boostFX = Scene.Prefab("Fx");
        ant.projectileSocket = ant.boostSocket = ant.transform;
        // The state only applies through changeState on the next frame: CarProjectile arms the
        // projectile and blocks pickups without firing.
        ant.playerState = PlayerPropertiesANT.PlayerState.CarProjectile;
        ant.changeState = true;
        Engine.Frame();
        Assert.True(ant.hasProjectile);
        Assert.False(ant.canPickUp);
        Assert.Equal(0, Scene.Count("Rocket(Clone)"));
        // Fire1 launches exactly one rocket within 0.04 s and then allows pickups again.
        Input.PressButton("Fire1");
        Engine.Run(0.04f);
        Assert.Equal(1, Scene.Count("Rocket(Clone)"));
        Assert.False(ant.hasProjectile);
        Assert.True(ant.canPickUp);

        // The boost lasts about 3 s: still on at 2.9 s and off by 3.1 s, when the state falls back
        // to CarNormal; Fx clones total 3 across both uses.
        ant.playerState = PlayerPropertiesANT.PlayerState.CarBoost;
        ant.changeState = true;
        Engine.Frame();
        Input.PressButton("Fire1");
        Engine.Run(2.9f);
        Assert.True(ant.hasBoost);
        Engine.Run(0.2f);
        Assert.False(ant.hasBoost);
        Assert.Equal(PlayerPropertiesANT.PlayerState.CarNormal, ant.playerState);
        Assert.Equal(3, Scene.Count("Fx(Clone)"));
    }

    [Fact]
    public void AIKartFiresWhenItsRaysMeetAListedTag()
    {
        Engine.Reset();
        // Both AI karts drive toward z 1000; the twin runs alongside at x 20 with no shooter,
        // giving a baseline speed for the boost check.
        GameObject enemy = AITests.AIKart("Enemy", Vector3.zero, new Vector3(0, 0, 1000)).gameObject;
        AIKartController twin = AITests.AIKart("Twin", new Vector3(20, 0, 0), new Vector3(20, 0, 1000));
        EnemyPowerUpsShooting shooting = EnemyShooter(enemy, "Player");
        // With nothing tagged Player in view, a held rocket is not fired in 0.1 s.
        shooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasProjectile;
        Engine.Run(0.1f);
        Assert.Equal(0, Scene.Count("Rocket(Clone)"));
        // A Player-tagged box 8 ahead is seen within 0.04 s and one rocket is fired.
        GameObject target = Scene.Box("Target", new Vector3(0, 0, 8), Vector3.one, false, "Player");
        Engine.Run(0.04f);
        Assert.Equal(1, Scene.Count("Rocket(Clone)"));

        shooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasTrap;
        Engine.Run(0.1f);
        Assert.Equal(0, Scene.Count("Trap(Clone)"));
        // A trap is dropped only once a Player-tagged box appears behind, at z -5.
        Scene.Box("Behind", new Vector3(0, 0, -5), Vector3.one, false, "Player");
        Engine.Run(0.04f);
        Assert.Equal(1, Scene.Count("Trap(Clone)"));
        // With the target moved aside to x -5, nothing tagged is ahead, so the new rocket stays
        // held and the count stays 1.
        target.transform.position = new Vector3(-5, 0, 0);
        Engine.Frame();
        shooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasProjectile;
        Engine.Run(0.1f);
        Assert.Equal(1, Scene.Count("Rocket(Clone)"));

        // A boost is held while standing and spent on the first frame the kart moves; a second
        // later the kart is more than 2 faster than the twin, which was given the same 5 along z.
        shooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasBoost;
        Engine.Run(0.1f);
        Assert.Equal(EnemyPowerUpsShooting.PowerObtained.HasBoost, shooting.powerUpObtained);
        enemy.GetComponent<Rigidbody>().velocity = twin.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Engine.Frame();
        Assert.Equal(EnemyPowerUpsShooting.PowerObtained.NoPowerUps, shooting.powerUpObtained);
        Engine.Run(1);
        Assert.True(enemy.GetComponent<AIKartController>().currentSpeed > twin.currentSpeed + 2);
    }

    [Fact]
    public void CamerasSwapOnlyOnceTheRaceHasStarted()
    {
        Engine.Reset();
        ChangeCameras cameras = Cameras();
        // With pickUpItemInScene set, the swap is expected to re-aim the scene's pickups too.
        cameras.pickUpItemInScene = true;
        var pickUp = Pick<PickUpObject>(new Vector3(0, 0, 10));
        var forPlayer = Pick<PickUpObjPlayer>(new Vector3(5, 0, 10));
        Engine.Frame();
        // Before raceStarted is set the swap has no effect and the main camera stays active.
        cameras.ChangeCamerasAction();
        Engine.Frame();
        Assert.Equal(ChangeCameras.CameraActive.MainCamera, cameras.cameraActive);

        GameState state = Object.FindObjectOfType<GameState>();
        state.raceStarted = true;
        // Two calls in one frame still leave the air camera active. Each pickup's forward then
        // points opposite the air camera's, within 0.1°, and PickUpObject.cam becomes the air
        // camera.
        cameras.ChangeCamerasAction();
        cameras.ChangeCamerasAction();
        Engine.Frame();
        Camera air = cameras.airCamera.GetComponent<Camera>();
        Assert.True(cameras.airCamera.activeSelf);
        Assert.False(cameras.mainCamera.activeSelf);
        Assert.Same(air, pickUp.cam);
        Assert.True(Vector3.Angle(pickUp.transform.forward, -air.transform.forward) < 0.1f);
        Assert.True(Vector3.Angle(forPlayer.transform.forward, -air.transform.forward) < 0.1f);

        // Swapping back makes the main camera PickUpObject.cam again, and the player-only pickup
        // faces Vector3.back.
        cameras.ChangeCamerasAction();
        Engine.Frame();
        Assert.True(cameras.mainCamera.activeSelf);
        Assert.Same(cameras.mainCamera.GetComponent<Camera>(), pickUp.cam);
        Assert.True(Vector3.Angle(forPlayer.transform.forward, Vector3.back) < 0.1f);
    }
}
