/*
 * Shares inventory state through statics: itemArray has one entry per storage slot, 1 for occupied
 * and 0 for empty, and energyEquip and missileEquip are 1 while that kind is equipped. Awake
 * clears them all; openSlot returns the lowest empty index, or -1 when all 8 are full.
 */
using System;

[Serializable]
public class itemStorage : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int[] itemArray = new int[8];

    [NonSerialized]
    public static int energyEquip;
    [NonSerialized]
    public static int missileEquip;

    public virtual void Awake()
    {
        int i = 0;
        energyEquip = 0;
        missileEquip = 0;
        // Assume no storage items to start
        for (; i < itemArray.Length; i++)
            itemArray[i] = 0;
    }

    public virtual int openSlot()
    {
        int i = 0;
        int slot= -1;
        for (int check = 0; (((i < itemArray.Length) && (check == 0))); i++)
            if ((itemArray[i] == 0))
            {
                slot = i;
                check = 1;
            }
        return slot;
    }
}
