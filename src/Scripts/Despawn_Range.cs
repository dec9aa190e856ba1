/*
 * Destroys its own GameObject once its position leaves the window held in player.spawnRangeX and
 * player.spawnRangeY, which the chunk spawner slides as the ship moves; a position exactly on an
 * edge still counts as inside.
 */
using System;

[Serializable]
public class despawnRange : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject PlayerObject;

    private player playerScript;

    public virtual void Start()
    {
        playerScript = PlayerObject.GetComponent<player>();
    }

    public virtual void Update()
    {
        if (!(transform.position.x > player.spawnRangeX.y))
            if (!(transform.position.x < player.spawnRangeX.x))
                if (!(transform.position.y > player.spawnRangeY.y))
                    if (!(transform.position.y < player.spawnRangeY.x))
                    {
                        return;
                    }

        UnityEngine.Object.Destroy(this.gameObject);
    }
}
