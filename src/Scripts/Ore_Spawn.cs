/*
 * When a collider tagged Projectile enters, rolls a number and creates exactly one ore prefab at
 * this object's position with a random spin about z. The roll is a float from 1 to 100 and the ore
 * is picked by contiguous bands with upper bounds 40, 60, 72, 81, 89, 94, 97, 99 and 100, so the
 * nine cases never overlap and one always matches.
 */
using System;
[Serializable]
public class oreSpawn : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject copperOre;
    public UnityEngine.GameObject silverOre;
    public UnityEngine.GameObject goldOre;
    public UnityEngine.GameObject diamondOre;
    public UnityEngine.GameObject uraniumOre;
    public UnityEngine.GameObject siliconOre;
    public UnityEngine.GameObject crystalOre;
    public UnityEngine.GameObject magnesiumOre;
    public UnityEngine.GameObject fluoriteOre;

    private UnityEngine.Random rand;

    public virtual void OnTriggerEnter2D(UnityEngine.Collider2D temp)
    {
        if ((temp.gameObject.tag == "Projectile"))
        {
            // Because the roll starts at 1, copper's band is 39 of 99 units wide, about 39
            // percent, while each later band is as wide as the gap between its bounds: silver 20,
            // gold 12, down to fluorite 1.
            float orePercentage = UnityEngine.Random.Range(1f, 100f);

            if (!(orePercentage > 40))
                UnityEngine.Object.Instantiate(copperOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));

            if ((!(orePercentage <= 40) && !(orePercentage > 60)))
                UnityEngine.Object.Instantiate(silverOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));

            if ((!(orePercentage <= 60) && !(orePercentage > 72)))
                UnityEngine.Object.Instantiate(goldOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));

            // Example: a roll of 73.2 fails the gold test (above 72) and passes this one (not
            // above 81), so a diamond ore is created.
            if ((!(orePercentage <= 72) && !(orePercentage > 81)))
                UnityEngine.Object.Instantiate(diamondOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));

            if ((!(orePercentage <= 81) && !(orePercentage > 89)))
                UnityEngine.Object.Instantiate(uraniumOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));

            if ((!(orePercentage <= 89) && !(orePercentage > 94)))
                UnityEngine.Object.Instantiate(siliconOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));

            if ((!(orePercentage <= 94) && !(orePercentage > 97)))
                UnityEngine.Object.Instantiate(crystalOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));

            if ((!(orePercentage <= 97) && !(orePercentage > 99)))
                UnityEngine.Object.Instantiate(magnesiumOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));


            if ((!(orePercentage <= 99) && !(orePercentage > 100)))
                UnityEngine.Object.Instantiate(fluoriteOre, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));
        }
    }
}
