// The host's part: the level "mainLevel" and its prefabs, built in code where Unity would load the scene file.
// Names and tags are the ones that the scripts compare against; sizes and speeds stand in for the inspector's.
using UnityEngine;

/// <summary>
/// Lays the level out in code: the ship and its scripts, a GUI object, every prefab the scripts
/// clone, eight storage slots, two holders and four weapon items, with each script's reference
/// fields wired to these objects.
/// </summary>
public static class mainLevel
{
    public static void Build()
    {
        // The ship is the only object here tagged "Player". Its scripts are all placed on it, so
        // chunkSpawner, projectileSpawn and playerMovement share one transform.
        var ship = new GameObject("playerShip") { tag = "Player" };
        ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<Collider2D>().radius = 0.5f;
        ship.AddComponent<player>();
        ship.AddComponent<playerMovement>().PlayerObject = ship;
        var spawner = ship.AddComponent<chunkSpawner>();
        var weapons = ship.AddComponent<projectileSpawn>();

        var bottomGUI = new GameObject("bottomGUI");
        bottomGUI.AddComponent<itemStorage>();
        weapons.PlayerObject = ship;
        weapons.bottomGUI = bottomGUI;

        // The two dust prefabs share their tags with other prefabs, so tag counts in the tests mix
        // dust kinds. The names keep them apart.
        var dust = Particle("particleDust", "particleDust");
        var shipDust = Particle("shipDust", "particleDustLarge");
        var pieces = new GameObject[9];
        var parts = new GameObject[9];
        for (var i = 0; i < pieces.Length; i++)
        {
            // The index picks size and number. For i = 4, 4 / 3 = 1 gives "asteroidPiece", 4 % 3 +
            // 1 = 2 gives the suffix, and the result is "asteroidPiece2" with radius 0.1 × 2 =
            // 0.2. Small pieces get 0.1 and large ones 0.3. Ship parts keep the default radius 0
            // and so get no collider.
            pieces[i] = Particle(new[] { "asteroidPieceSmall", "asteroidPiece", "asteroidPieceLarge" }[i / 3] + (i % 3 + 1), "asteroidParticle", 0.1f * (i / 3 + 1));
            parts[i] = Particle(new[] { "smallShipParticle", "shipParticle", "largeShipParticle" }[i / 3] + (i % 3 + 1), "shipParticle");
        }
        // Every piece refers to all nine pieces and parts. This has to run after the loop above
        // has filled both arrays, or the later entries would still be null.
        foreach (var piece in pieces)
            Breaks(piece, pieces, parts, dust, shipDust);

        var ores = new GameObject[9];
        var oreNames = new[] { "copper", "silver", "gold", "diamond", "uranium", "silicon", "crystal", "magnesium", "fluorite" };
        // Each ore is a moving particle tagged "Ore" with radius 0.2. Index i here must match the
        // order Asteroid reads them back in.
        for (var i = 0; i < ores.Length; i++)
            ores[i] = Particle(oreNames[i] + "Ore", "Ore", 0.2f);

        spawner.PlayerObject = ship;
        // Stars get only a despawnRange, with no tag or collider, so nothing can hit them.
        spawner.SmallStar = Despawns(Engine.Prefab("smallStar"), ship);
        spawner.MediumStar = Despawns(Engine.Prefab("mediumStar"), ship);
        spawner.SmallAsteroid = Asteroid("smallAsteroid", 0.4f, ship, pieces, parts, dust, shipDust, ores);
        spawner.MediumAsteroid = Asteroid("mediumAsteroid", 0.8f, ship, pieces, parts, dust, shipDust, ores);

        var weaponDust = Particle("weaponDust", "particleDust");
        var weaponParticle = Particle("weaponParticle", "weaponParticle");
        var energyDust = Particle("energyDust", "weaponParticle");
        var energyTrail = Particle("energyTrail", "weaponParticle");
        // The arguments are speed and life. singleBlast travels 8 units a second for 2 seconds,
        // and smallMissile 5 a second for 3 seconds. weaponEquip receives this array in this
        // order.
        var shots = new[]
        {
            Shot("singleBlast", 8, 2, ship, weaponDust, weaponParticle, energyDust, energyTrail),
            Shot("dualBlast", 8, 1.5f, ship, weaponDust, weaponParticle, energyDust, energyTrail),
            Shot("streamLaser", 12, 0.5f, ship, weaponDust, weaponParticle, energyDust, energyTrail),
            Shot("smallMissile", 5, 3, ship, weaponDust, weaponParticle, energyDust, energyTrail),
        };

        var storage = new GameObject[8];
        // The slots sit along y = -20 at x = 0 to 7, and the two holders follow at x = 9 and 10.
        for (var i = 0; i < storage.Length; i++)
            storage[i] = new GameObject("storageSlot" + (i + 1)) { transform = { position = new Vector3(i, -20, 0) } };
        var energyItemHolder = new GameObject("energyItemHolder") { transform = { position = new Vector3(9, -20, 0) } };
        var missileItemHolder = new GameObject("missileItemHolder") { transform = { position = new Vector3(10, -20, 0) } };

        var items = new[] { "singleBlastObject", "dualBlastObject", "streamLaserObject", "smallMissileObject" };
        for (var i = 0; i < items.Length; i++)
        {
            // Items 0–2 are tagged "Energy" and item 3 "Missile". Item i starts on slot i, so the
            // first four slots begin occupied.
            var item = new GameObject(items[i]) { tag = i < 3 ? "Energy" : "Missile", transform = { position = storage[i].transform.position } };
            var equip = item.AddComponent<weaponEquip>();
            equip.storage = storage;
            equip.weaponArray = shots;
            equip.PlayerObject = ship;
            equip.bottomGUI = bottomGUI;
            equip.weaponSpawner = ship;
            equip.energyItemHolder = energyItemHolder;
            equip.missileItemHolder = missileItemHolder;
        }
    }

    /// <summary>
    /// A radius of zero or less adds no Collider2D. Tags are always set, even when the prefab has
    /// no collider.
    /// </summary>
    private static GameObject Prefab(string name, string tag, float radius)
    {
        var prefab = Engine.Prefab(name);
        prefab.tag = tag;
        if (radius > 0)
            prefab.AddComponent<Collider2D>().radius = radius;
        return prefab;
    }

    private static GameObject Particle(string name, string tag, float radius = 0)
    {
        var particle = Prefab(name, tag, radius);
        // The Rigidbody2D is on the same object, so Instantiate points each clone's RB at the
        // clone's own body rather than the prefab's.
        particle.AddComponent<particleMovement>().RB = particle.AddComponent<Rigidbody2D>();
        return particle;
    }

    private static GameObject Despawns(GameObject prefab, GameObject ship)
    {
        // Returns the same prefab, so calls can wrap a prefab in place, as at the spawner lines
        // above.
        prefab.AddComponent<despawnRange>().PlayerObject = ship;
        return prefab;
    }

    private static void Breaks(GameObject prefab, GameObject[] pieces, GameObject[] parts, GameObject dust, GameObject shipDust)
    {
        var destroy = prefab.AddComponent<particleDestroy>();
        // Table entries 0–2 fill the small slots, 3–5 the plain ones and 6–8 the large ones. The
        // ship parts are split the same way below.
        destroy.smallParticle1 = pieces[0];
        destroy.smallParticle2 = pieces[1];
        destroy.smallParticle3 = pieces[2];
        destroy.particle1 = pieces[3];
        destroy.particle2 = pieces[4];
        destroy.particle3 = pieces[5];
        destroy.largeParticle1 = pieces[6];
        destroy.largeParticle2 = pieces[7];
        destroy.largeParticle3 = pieces[8];
        destroy.particleDust = dust;
        destroy.shipDust = shipDust;
        destroy.smallShipParticle1 = parts[0];
        destroy.smallShipParticle2 = parts[1];
        destroy.smallShipParticle3 = parts[2];
        destroy.shipParticle1 = parts[3];
        destroy.shipParticle2 = parts[4];
        destroy.shipParticle3 = parts[5];
        destroy.largeShipParticle1 = parts[6];
        destroy.largeShipParticle2 = parts[7];
        destroy.largeShipParticle3 = parts[8];
    }

    private static GameObject Asteroid(string name, float radius, GameObject ship, GameObject[] pieces, GameObject[] parts, GameObject dust, GameObject shipDust, GameObject[] ores)
    {
        // Asteroids are the only prefabs tagged "Destructible". They get a break table, ore drops
        // and a despawn range, all on one prefab.
        var asteroid = Prefab(name, "Destructible", radius);
        Breaks(asteroid, pieces, parts, dust, shipDust);
        var drops = asteroid.AddComponent<oreSpawn>();
        drops.copperOre = ores[0];
        drops.silverOre = ores[1];
        drops.goldOre = ores[2];
        drops.diamondOre = ores[3];
        drops.uraniumOre = ores[4];
        drops.siliconOre = ores[5];
        drops.crystalOre = ores[6];
        drops.magnesiumOre = ores[7];
        drops.fluoriteOre = ores[8];
        return Despawns(asteroid, ship);
    }

    private static GameObject Shot(string name, float speed, float life, GameObject ship, GameObject weaponDust, GameObject weaponParticle, GameObject energyDust, GameObject energyTrail)
    {
        // Every shot is tagged "Projectile" with a 0.1 collider. The ship set here is the same one
        // every shot's movement refers to.
        var shot = Prefab(name, "Projectile", 0.1f);
        var movement = shot.AddComponent<projectileMovement>();
        movement.PlayerObject = ship;
        movement.weaponDust = weaponDust;
        movement.weaponParticle = weaponParticle;
        movement.Speed = speed;
        movement.Life = life;
        var trail = shot.AddComponent<weaponParticle>();
        trail.energyDust = energyDust;
        trail.energyTrail = energyTrail;
        return shot;
    }
}
