/*
 * Fires the equipped weapons while the Fire button is held. The prefabs, split counts, spreads and
 * fire rates live in statics that weaponEquip.setWeapon writes when an item is equipped. Update
 * gates each kind by its itemStorage equip flag and its own cooldown, then fires one straight shot
 * or calls SplitSpawn. Every shot spawns at this object's position, turned to the ship's rotation.
 */
using System;
[Serializable]
public class projectileSpawn : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject PlayerObject;
    public UnityEngine.GameObject bottomGUI;

    [NonSerialized]
    public static UnityEngine.GameObject EnergyWeapon;
    [NonSerialized]
    public static UnityEngine.GameObject MissileWeapon;

    private itemStorage itemStorageScript;

    /// <summary>
    /// Split picks the fan pattern in SplitSpawn: 0 fires one straight shot, 1 two angled shots, 2
    /// three and 4 five; any other value fires nothing.
    /// </summary>
    [NonSerialized]
    public static int energySplit;
    [NonSerialized]
    public static int missileSplit;
    /// <summary>
    /// Spread is in degrees per step of the fan index i, so each side shot is turned by i * spread.
    /// </summary>
    [NonSerialized]
    public static int energySpread;
    [NonSerialized]
    public static int missileSpread;
    [NonSerialized]
    public static int Burst;
    /// <summary>
    /// Seconds between shots, added to Time.time to set the next allowed firing time.
    /// </summary>
    [NonSerialized]
    public static float energyFireRate;
    [NonSerialized]
    public static float missileFireRate;

    private float energyTime;
    private float missileTime;

    public virtual void Start()
    {
        itemStorageScript = bottomGUI.GetComponent<itemStorage>();

    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetButton("Fire"))
        {
            // energyTime holds the earliest time of the next shot; a weapon fires on the first
            // held frame after that, so it fires at most once per frame even when the rate is
            // shorter than a frame.
            if (((itemStorage.energyEquip == 1) && !(energyTime >= UnityEngine.Time.time)))
            {
                energyTime = (UnityEngine.Time.time + energyFireRate);

                if ((energySplit == 0))
                    energySpawn();
                else
                    SplitSpawn(true);
            }

            if (((itemStorage.missileEquip == 1) && !(missileTime >= UnityEngine.Time.time)))
            {
                missileTime = (UnityEngine.Time.time + missileFireRate);

                if ((missileSplit == 0))
                    missileSpawn();
                else
                    SplitSpawn(false);
            }
        }
    }

    public virtual void energySpawn()
    {
        //sets spawn angle in accordance with the ship's direction
        UnityEngine.Quaternion spawnAngle = PlayerObject.transform.rotation;
        //Instantiates energy weapon
        UnityEngine.Object.Instantiate(EnergyWeapon, transform.position, spawnAngle);


    }

    public virtual void missileSpawn()
    {
        UnityEngine.Quaternion spawnAngle = PlayerObject.transform.rotation;
        //Instantiates a missile weapon
        UnityEngine.Object.Instantiate(MissileWeapon, transform.position, spawnAngle);
    }

    /// <summary>
    /// Builds each side shot by turning the ship's rotation by 360 - i * spread about z, with i
    /// stepping by 4. The outer tests check either kind's split, but each Instantiate also pairs
    /// energy with its own split value, so only the requested weapon spawns.
    /// </summary>
    public virtual void SplitSpawn(bool energy)
    {
        int i;
        UnityEngine.Quaternion spawnAngle = PlayerObject.transform.rotation;

        //Split 1
        if ((energySplit == 1) || (missileSplit == 1))
        {
            // i takes 2 and -2: with spread 4 the shots turn by 352 and 368 degrees, 8 degrees
            // each side, and no straight shot is fired.
            i = 2;
            for (; i >= -2; i -= 4)
            {
                //sets spawn angle in accordance with the ship's direction
                spawnAngle = PlayerObject.transform.rotation;
                //multiplies for equidistant spawning with angle
                spawnAngle *= UnityEngine.Quaternion.Euler(0, 0, (360 - (i * (energy ? energySpread : missileSpread))));

                //Instantiates energy or missile
                if ((energy && (energySplit == 1)))
                    UnityEngine.Object.Instantiate(EnergyWeapon, transform.position, spawnAngle);

                if ((!energy && (missileSplit == 1)))
                    UnityEngine.Object.Instantiate(MissileWeapon, transform.position, spawnAngle);
            }
        }

        //Split 2
        if ((energySplit == 2) || (missileSplit == 2))
        {
            // The same two side shots as split 1 plus the straight one, three in all;
            // dualBlastObject sets this pattern with split 2 and spread 4.
            i = 2;
            spawnAngle = PlayerObject.transform.rotation;
            //spawns the original shot, which this effect theoritically swaps with
            if ((energy && (energySplit == 2)))
                UnityEngine.Object.Instantiate(EnergyWeapon, transform.position, spawnAngle);

            if ((!energy && (missileSplit == 2)))
                UnityEngine.Object.Instantiate(MissileWeapon, transform.position, spawnAngle);
            for (; i >= -2; i -= 4)
            {
                //sets spawn angle in accordance with the ship's direction
                spawnAngle = PlayerObject.transform.rotation;
                //multiplies for equidistant spawning with angle
                spawnAngle *= UnityEngine.Quaternion.Euler(0, 0, (360 - (i * (energy ? energySpread : missileSpread))));

                //Instantiates energy or missile
                if ((energy && (energySplit == 2)))
                    UnityEngine.Object.Instantiate(EnergyWeapon, transform.position, spawnAngle);

                if ((!energy && (missileSplit == 2)))
                    UnityEngine.Object.Instantiate(MissileWeapon, transform.position, spawnAngle);
            }
        }

        //Split 4
        if ((energySplit == 4) || (missileSplit == 4))
        {
            // i takes 6, 2, -2 and -6, so next to the straight shot come four more at 2 and 6
            // spread steps each side, five shots in all.
            i = 6;
            spawnAngle = PlayerObject.transform.rotation;
            //spawns the original shot, which this effect theoritically swaps with
            if ((energy && (energySplit == 4)))
                UnityEngine.Object.Instantiate(EnergyWeapon, transform.position, spawnAngle);

            if ((!energy && (missileSplit == 4)))
                UnityEngine.Object.Instantiate(MissileWeapon, transform.position, spawnAngle);

            for (; i >= -6; i -= 4)
            {
                //sets spawn angle in accordance with the ship's direction
                spawnAngle = PlayerObject.transform.rotation;
                //multiplies for equidistant spawning with angle
                spawnAngle *= UnityEngine.Quaternion.Euler(0, 0, (360 - (i * (energy ? energySpread : missileSpread))));

                //Instantiates energy or missile
                if ((energy && (energySplit == 4)))
                    UnityEngine.Object.Instantiate(EnergyWeapon, transform.position, spawnAngle);
                if ((!energy && (missileSplit == 4)))
                    UnityEngine.Object.Instantiate(MissileWeapon, transform.position, spawnAngle);
            }
        }
    }
}
