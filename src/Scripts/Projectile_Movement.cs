/*
 * Moves a fired projectile along its local up axis each frame at its own Speed plus a share of the
 * ship's speed, read from the statics on player, and scatters debris prefabs when it touches a
 * destructible object or an asteroid particle.
 */
using System;
[Serializable]
public class projectileMovement : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject PlayerObject;
    public UnityEngine.GameObject DirectionObject;
    public UnityEngine.GameObject weaponDust;
    public UnityEngine.GameObject weaponParticle;

    private player playerScript;
    public float Speed;
    public float Life;
    private float overallSpeed;
    private float rotation;
    private float relativeSpeed;
    private float rotationDifference;
    private UnityEngine.Random rand;

    public virtual void Start()
    {
        playerScript = PlayerObject.GetComponent<player>();
        rotation = transform.rotation.z;

        // A positive Life schedules destruction after that many seconds; zero or negative leaves
        // the projectile alive.
        if (!(Life <= 0))
            UnityEngine.Object.Destroy(this.gameObject, Life);
    }

    public virtual void Update()
    {
        rotationMath();

        // Instantiate names copies with a (Clone) suffix, so this matches instances of the
        // streamLaser prefab, which use the direction-weighted relativeSpeed.
        if ((this.gameObject.name == "streamLaser(Clone)"))
            transform.Translate(UnityEngine.Vector3.up * (relativeSpeed * UnityEngine.Time.deltaTime));
        else
            transform.Translate(UnityEngine.Vector3.up * ((overallSpeed + Speed) * UnityEngine.Time.deltaTime));
    }

    public virtual void rotationMath()
    {
        overallSpeed = ((player.Speed * UnityEngine.Mathf.Abs(player.speedVector.y)) + UnityEngine.Mathf.Abs(player.speedVector.x));
        // Rounds the gap between player.playerDirection and the cached rotation to three decimals
        // and takes the absolute value of 1 minus that gap: equal values give 1, so relativeSpeed
        // = overallSpeed + Speed, while a gap of 0.25 gives 0.75 of overallSpeed.
        rotationDifference = UnityEngine.Mathf.Abs((1 - (UnityEngine.Mathf.Round(UnityEngine.Mathf.Abs(((player.playerDirection - rotation) * 1000))) / 1000)));
        relativeSpeed = ((overallSpeed * rotationDifference) + Speed);
    }

    public virtual void OnTriggerEnter2D(UnityEngine.Collider2D temp)
    {
        var dustCount = 50;
        var particleCount = 10;

        if ((temp.gameObject.tag == "Destructible") || (temp.gameObject.tag == "asteroidParticle"))
        {
            // The >= 0 tests make both loops run one extra time: 51 dust and 11 particle objects
            // per hit.
            while (dustCount >= 0)
            {
                UnityEngine.Object.Instantiate(weaponDust, transform.position, UnityEngine.Quaternion.Euler(0, 0, ((transform.rotation.z * 180) + UnityEngine.Random.Range(-25f, 25f))));
                dustCount--;
            }

            while (particleCount >= 0)
            {
                UnityEngine.Object.Instantiate(this.weaponParticle, transform.position, UnityEngine.Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360f)));
                particleCount--;
            }
        }
    }
}
