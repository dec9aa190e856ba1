// One short test a job of the game, then the rules that the jobs rest on; each loads "mainLevel" as the start does.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so every test starts from a freshly loaded level with
/// the same seed and no input held.
/// </summary>
public class jobs
{
    private readonly GameObject ship;
    private readonly GameObject smallAsteroid;

    public jobs()
    {
        Random.InitState(255);
        Input.held.Clear();
        Engine.Register("mainLevel", mainLevel.Build);
        Engine.Load("mainLevel");
        // Every test starts after one frame, so the counts asserted below include whatever the
        // level makes on its first step.
        Step(1);
        ship = Find("playerShip");
        // This is the prefab the spawner holds, not an object in the scene. Place clones it.
        smallAsteroid = ship.GetComponent<chunkSpawner>().SmallAsteroid;
    }

    private static void Step(int frames, GameObject click = null)
    {
        // The click counts only for the first frame, as in the example program's loop.
        for (; frames > 0; frames--, click = null)
            Engine.Step(0.02f, click);
    }

    private static GameObject Find(string name)
    {
        return Engine.scene.Find(go => go.name == name);
    }

    private static int Count(string name)
    {
        return Engine.scene.Count(go => go.name == name);
    }

    private static int Tagged(string tag)
    {
        return Engine.scene.Count(go => go.tag == tag);
    }

    private static void Click(string name)
    {
        Step(1, Find(name));
    }

    /// <summary>
    /// Clones keep identity rotation and are named with "(Clone)", which the Count calls depend on.
    /// </summary>
    private static GameObject Place(GameObject prefab, float x, float y)
    {
        return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    /// <summary>
    /// Input is held for exactly one frame and then cleared, so at most one firing check sees it.
    /// </summary>
    private static void Fire()
    {
        Input.held["Fire"] = 1;
        Step(1);
        Input.held.Clear();
    }

    // Shoots once at the target, placed ahead of the ship; a shot needs under a second to get there.
    private static GameObject Shoot(GameObject target)
    {
        var placed = Place(target, 0, 6);
        Fire();
        // 50 frames of 0.02 seconds make one second.
        Step(50);
        return placed;
    }

    [Fact]
    public void VerticalPushesTheShipAlongItsFacingAndHorizontalTurnsIt()
    {
        Input.held["Horizontal"] = 1;
        Step(30);
        Input.held.Clear();
        Input.held["Vertical"] = 1;
        Step(50);
        // x between 0.3 and 1 with y near zero means 30 frames of Horizontal = 1 turned the ship
        // to face +x before Vertical pushed it.
        Assert.InRange(ship.transform.position.x, 0.3f, 1);
        Assert.InRange(ship.transform.position.y, -0.01f, 0.01f);
        Assert.True(player.speedVector.x > 0);
        Assert.Equal(ship.transform.rotation.z, player.playerDirection);
    }

    [Fact]
    public void RestartLoadsAFreshLevelAndKeepsTheOreCounts()
    {
        // Copper is static and is expected to survive the reload. The equipped count, by contrast,
        // must go back to 0.
        player.Copper = 3;
        Click("singleBlastObject");
        Input.held["Restart"] = 1;
        Step(1);
        Assert.NotSame(ship, Find("playerShip"));
        Assert.Equal(0, itemStorage.energyEquip);
        Assert.Equal(3, player.Copper);
    }

    [Fact]
    public void SpaceSpawnsTwoChunksAtStartAndAnotherBeyondTheEdgeThatTheShipNears()
    {
        // After one frame the level holds 100 stars and 40 asteroids in all.
        Assert.Equal(100, Count("smallStar(Clone)") + Count("mediumStar(Clone)"));
        Assert.Equal(40, Tagged("Destructible"));
        ship.transform.position = new Vector3(6, 0, 0);
        Step(1);
        // Moving to x = 6 shifts the spawn range to 0..20. The 70 objects beyond x = 10 count as
        // one new chunk.
        Assert.Equal((0f, 20f), (player.spawnRangeX.x, player.spawnRangeX.y));
        Assert.Equal(70, Engine.scene.Count(go => go.transform.position.x > 10));
    }

    [Fact]
    public void StarsAndAsteroidsOutsideTheSpawnRangeAreDestroyed()
    {
        // The list is taken before the move, so the later Intersect checks these exact objects.
        var left = Engine.scene.Where(go => go.transform.position.x < 0 && go.GetComponent<despawnRange>() != null).ToList();
        ship.transform.position = new Vector3(6, 0, 0);
        Step(1);
        Assert.NotEmpty(left);
        Assert.Empty(left.Intersect(Engine.scene));
        Assert.Contains(Engine.scene, go => go.GetComponent<despawnRange>() != null && go.transform.position.x < 10);
    }

    [Fact]
    public void ClickingAStoredWeaponEquipsItAndClickingItAgainPutsItBack()
    {
        var item = Find("singleBlastObject");
        var slot = item.transform.position;
        Step(1, item);
        Assert.Equal(Find("energyItemHolder").transform.position, item.transform.position);
        // Equipping sets energyEquip and frees slot 0, and unequipping reverses both.
        Assert.Equal((1, 0), (itemStorage.energyEquip, itemStorage.itemArray[0]));
        Assert.Equal(("singleBlast", 1f, 0, 0), (projectileSpawn.EnergyWeapon.name, projectileSpawn.energyFireRate, projectileSpawn.energySplit, projectileSpawn.energySpread));
        Step(1, item);
        Assert.Equal(slot, item.transform.position);
        Assert.Equal((0, 1), (itemStorage.energyEquip, itemStorage.itemArray[0]));
    }

    [Fact]
    public void HoldingFireShootsTheEquippedWeaponsAtTheirFireRates()
    {
        Click("singleBlastObject");
        Click("smallMissileObject");
        Input.held["Fire"] = 1;
        Step(55);
        // 55 frames are 1.1 seconds, and a singleBlast lives 2 seconds. Every shot fired is
        // therefore still present, and the counts are shots fired: two energy and one missile.
        Assert.Equal(2, Count("singleBlast(Clone)"));
        Assert.Equal(1, Count("smallMissile(Clone)"));
    }

    [Fact]
    public void AShotFliesOnUntilItsLifeEndsOrBurstsOnAnAsteroid()
    {
        Click("singleBlastObject");
        Fire();
        var shot = Find("singleBlast(Clone)");
        Input.held["Horizontal"] = 1;
        Step(20);
        Input.held["Horizontal"] = -1;
        Step(20);
        Input.held.Clear();
        Step(55);
        // By frame 96, about 1.92 seconds at speed 8, the shot is past y = 14 and still on x = 0,
        // even though the ship turned both ways.
        Assert.True(shot.transform.position.y > 14);
        Assert.InRange(shot.transform.position.x, -0.01f, 0.01f);
        // Ten more frames reach 2.12 seconds, past the 2-second life.
        Step(10);
        Assert.DoesNotContain(shot, Engine.scene);
        Shoot(smallAsteroid);
        Assert.Equal(51, Count("weaponDust(Clone)"));
        Assert.Equal(11, Count("weaponParticle(Clone)"));
    }

    [Fact]
    public void AMissileStartsWithASpreadOfEnergyDustAndLeavesATrail()
    {
        Click("smallMissileObject");
        Fire();
        Step(1);
        // One frame after firing, exactly 15 energy dust particles exist. Afterwards the trail
        // keeps adding more.
        Assert.Equal(15, Count("energyDust(Clone)"));
        Step(10);
        Assert.True(Count("energyDust(Clone)") > 15);
        Assert.True(Count("energyTrail(Clone)") > 0);
    }

    [Fact]
    public void AShotBreaksAnAsteroidIntoPiecesAndDustAndIsDestroyed()
    {
        Click("singleBlastObject");
        var asteroid = Shoot(smallAsteroid);
        Assert.DoesNotContain(asteroid, Engine.scene);
        Assert.Equal(0, Tagged("Projectile"));
        Assert.InRange(Tagged("asteroidParticle"), 3, 8);
        Assert.Equal(51, Count("particleDust(Clone)"));
    }

    [Fact]
    public void TheShipRammingAnAsteroidBurstsIntoShipParticlesAndDust()
    {
        // A centre distance of 0.8 is less than the ship's 0.5 plus the small asteroid's 0.4.
        Place(smallAsteroid, 0, 0.8f);
        Step(1);
        Assert.Null(Find("playerShip"));
        Assert.InRange(Tagged("shipParticle"), 101, 300);
        Assert.Equal(201, Count("shipDust(Clone)"));
        // A ship hit leaves no ore, unlike a shot hit.
        Assert.Equal(0, Tagged("Ore"));
    }

    [Fact]
    public void ParticlesArePushedAndThoseWithALifetimeFadeWhilePiecesStay()
    {
        Click("singleBlastObject");
        Shoot(smallAsteroid);
        var pieces = Engine.scene.Where(go => go.tag == "asteroidParticle").ToList();
        // The ship is left out; every other body must already be moving.
        var bodies = Engine.scene.Where(go => go != ship).Select(go => go.GetComponent<Rigidbody2D>()).Where(body => body != null).ToList();
        Assert.All(bodies, body => Assert.NotEqual(0, body.velocity.x * body.velocity.x + body.velocity.y * body.velocity.y));
        Assert.All(pieces, piece => Assert.NotEqual(0, piece.GetComponent<Rigidbody2D>().angularVelocity));
        // 250 frames are 5 seconds, enough for the dust to be gone while the same pieces remain.
        Step(250);
        Assert.Equal(0, Tagged("particleDust") + Tagged("weaponParticle"));
        Assert.Equal(pieces, Engine.scene.Where(go => go.tag == "asteroidParticle"));
    }

    [Fact]
    public void AShotHittingAnAsteroidDropsOneOre()
    {
        Click("singleBlastObject");
        Shoot(smallAsteroid);
        Assert.Equal(1, Tagged("Ore"));
    }

    [Fact]
    public void TouchingAnOreCountsItAndTheHudShowsEachCountInTwoDigits()
    {
        player.Copper = 9;
        player.Silver = 4;
        // A distance of 0.3 is well inside the ship's 0.5 plus the ore's 0.2.
        var ore = Place(smallAsteroid.GetComponent<oreSpawn>().copperOre, 0, 0.3f);
        Step(1);
        Assert.DoesNotContain(ore, Engine.scene);
        Assert.Equal(10, player.Copper);
        // There are nine labels, one for each ore. Silver's row sits 13 pixels below copper's, and
        // 4 shows as "04".
        Assert.Equal(9, GUI.labels.Count);
        Assert.Contains((new Rect(468, 534, 468, 534), "10"), GUI.labels);
        Assert.Contains((new Rect(468, 547, 468, 547), "04"), GUI.labels);
    }

    [Fact]
    public void AnUnequippedWeaponGoesToTheFirstOpenSlot()
    {
        // The items start in slots 0–3. Removing the missile frees slot 3 and removing dual frees
        // slot 1, so the missile returns to slot 1 (storageSlot2) and slot 3 stays empty.
        Click("smallMissileObject");
        Click("dualBlastObject");
        Click("smallMissileObject");
        Assert.Equal(Find("storageSlot2").transform.position, Find("smallMissileObject").transform.position);
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 0, 0 }, itemStorage.itemArray);
        // With every slot marked full, unequipping dual is expected to write nothing to the error
        // stream and to leave dual in the holder.
        System.Array.Fill(itemStorage.itemArray, 1);
        var errors = new System.IO.StringWriter();
        var stderr = System.Console.Error;
        System.Console.SetError(errors);
        Click("dualBlastObject");
        System.Console.SetError(stderr);
        Assert.Empty(errors.ToString());
        Assert.Equal(Find("energyItemHolder").transform.position, Find("dualBlastObject").transform.position);
    }

    [Fact]
    public void NothingFiresUnequippedAndASecondWeaponOfAKindIsRefused()
    {
        // 60 frames of Fire with nothing equipped must create no projectile.
        Input.held["Fire"] = 1;
        Step(60);
        Assert.Equal(0, Tagged("Projectile"));
        Input.held.Clear();
        Click("singleBlastObject");
        var dual = Find("dualBlastObject");
        var slot = dual.transform.position;
        Step(1, dual);
        Assert.Equal(slot, dual.transform.position);
        Assert.Equal("singleBlast", projectileSpawn.EnergyWeapon.name);
    }

    [Fact]
    public void SplitWeaponsFireShotsSpreadAroundTheFacingEachOnItsOwnTimer()
    {
        Click("dualBlastObject");
        Fire();
        var shots = Engine.scene.Where(go => go.name == "dualBlast(Clone)").Select(shot => shot.transform.rotation.z).ToList();
        // A single dual shot fires three shots, each at a different angle.
        Assert.Equal(3, shots.Distinct().Count());
        Click("smallMissileObject");
        projectileSpawn.missileSplit = 2;
        projectileSpawn.missileSpread = 4;
        Fire();
        // Dual's count stays at 3 because its own timer has not yet come round. The missile shots
        // copy the three angles of the dual shots.
        Assert.Equal(3, Count("dualBlast(Clone)"));
        Assert.Equal(shots, Engine.scene.Where(go => go.name == "smallMissile(Clone)").Select(shot => shot.transform.rotation.z));
    }

    [Fact]
    public void APieceBreaksIntoSmallerPiecesAndDust()
    {
        Click("singleBlastObject");
        var piece = Shoot(smallAsteroid.GetComponent<particleDestroy>().particle1);
        Assert.DoesNotContain(piece, Engine.scene);
        // A medium piece breaks into one to three small pieces, plus the same 51 dust as an
        // asteroid.
        Assert.InRange(Engine.scene.Count(go => go.name.StartsWith("asteroidPieceSmall")), 1, 3);
        Assert.Equal(51, Count("particleDust(Clone)"));
    }
}
