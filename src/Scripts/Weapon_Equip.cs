/*
 * Lets the player click a weapon item to move it between the eight storage slots and the energy or
 * missile holder. Slots are matched by exact position equality, and occupancy lives in
 * itemStorage.itemArray. Clicking a stored item whose kind has nothing equipped frees its slot,
 * moves it to the holder and has setWeapon write its prefab and fire settings into
 * projectileSpawn's statics. Clicking the equipped item again sends it to the first open slot and
 * clears its kind's flag.
 */
using System;
[Serializable]
public class weaponEquip : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] storage = new UnityEngine.GameObject[8];
    public UnityEngine.GameObject[] weaponArray = new UnityEngine.GameObject[4];


    public UnityEngine.GameObject PlayerObject;
    public UnityEngine.GameObject bottomGUI;
    public UnityEngine.GameObject weaponSpawner;

    //Item Holders
    public UnityEngine.GameObject energyItemHolder;
    public UnityEngine.GameObject missileItemHolder;
    private UnityEngine.GameObject weaponItemLocation;

    private player playerScript;
    private itemStorage itemStorageScript;
    private projectileSpawn projectileSpawnScript;


    //Split and Spread are for quick hand changes later if needed

    private int FireRate;
    private int Split;
    private int Spread;

    private int state;
    public int equipped;


    public virtual void Start()
    {
        var i = 0;
        var check = 0;

        playerScript = bottomGUI.GetComponent<player>();
        itemStorageScript = bottomGUI.GetComponent<itemStorage>();
        projectileSpawnScript = weaponSpawner.GetComponent<projectileSpawn>();

        // check stops the loop from marking more than the first slot whose position matches.
        for (; (i < storage.Length); i++)
            if ((transform.position == storage[i].transform.position) && (check == 0))
            {
                itemStorage.itemArray[i] = 1;
                check = 1;
            }
    }

    public virtual void OnMouseDown()
    {
        int type = 0, i = 0, check = 0;
        if ((this.gameObject.tag == "Energy"))
            type = itemStorage.energyEquip;

        if ((this.gameObject.tag == "Missile"))
            type = itemStorage.missileEquip;

        // type is the equip flag for this item's kind. A click while another item of the same kind
        // is equipped does nothing, since this item's equipped is 0.
        if ((type == 0))
        {
            for (; ((i < itemStorage.itemArray.Length) && (check == 0)); i++)
                if ((transform.position == storage[i].transform.position))
                {
                    setWeapon();
                    itemStorage.itemArray[i] = 0;
                    check = 1;
                }

            transform.position = weaponItemLocation.transform.position;
            equipped = 1;
        }
        else
            if ((type == 1) && (equipped == 1))
            {
                // If all slots are full the item stays in the holder and stays equipped.
                i = itemStorageScript.openSlot();
                if ((i == -1))
                    return;
                transform.position = storage[i].transform.position;
                itemStorage.itemArray[i] = 1;
                if ((this.gameObject.tag == "Energy"))
                    itemStorage.energyEquip = 0;
                else
                    if ((this.gameObject.tag == "Missile"))
                        itemStorage.missileEquip = 0;

                equipped = 0;
            }
    }

    /// <summary>
    /// Chooses the holder, sets this kind's equip flag, then by object name sets the prefab and
    /// timing relative to player.FireRate: singleBlast fires at that interval, dualBlast every half
    /// interval as a three-shot fan 8 degrees apart, streamLaser 20 times as often, and
    /// smallMissile at twice the interval. A name not listed still sets the flag but leaves the
    /// previous prefab.
    /// </summary>
    public virtual void setWeapon()
    {
        if ((this.gameObject.tag == "Energy"))
        {
            weaponItemLocation = energyItemHolder;
            itemStorage.energyEquip = 1;

            if ((this.gameObject.name == "singleBlastObject"))
            {
                projectileSpawn.EnergyWeapon = weaponArray[0].gameObject;
                projectileSpawn.energyFireRate = player.FireRate;
                projectileSpawn.energySplit = 0;
                projectileSpawn.energySpread = 0;
                state = 1;
            }

            if ((this.gameObject.name == "dualBlastObject"))
            {
                projectileSpawn.EnergyWeapon = weaponArray[1].gameObject;
                projectileSpawn.energyFireRate = (player.FireRate / 2f);
                projectileSpawn.energySplit = 2;
                projectileSpawn.energySpread = 4;
                state = 1;
            }

            if ((this.gameObject.name == "streamLaserObject"))
            {
                projectileSpawn.EnergyWeapon = weaponArray[2].gameObject;
                projectileSpawn.energyFireRate = (player.FireRate / 20f);
                projectileSpawn.energySplit = 0;
                projectileSpawn.energySpread = 0;
                state = 1;
            }



        }

        if ((this.gameObject.tag == "Missile"))
        {
            weaponItemLocation = missileItemHolder;
            itemStorage.missileEquip = 1;

            if ((this.gameObject.name == "smallMissileObject"))
            {
                projectileSpawn.MissileWeapon = weaponArray[3].gameObject;
                projectileSpawn.missileFireRate = (player.FireRate * 2f);
                projectileSpawn.missileSplit = 0;
                projectileSpawn.missileSpread = 0;
                state = 2;
            }
        }
    }
}
