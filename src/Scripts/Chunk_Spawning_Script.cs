/*
 * Keeps a square spawn window around the object this script sits on and fills space with star and
 * asteroid prefabs as that object travels. The window lives in the static player.spawnRangeX and
 * player.spawnRangeY as (low, high) pairs. Start centres the window on PlayerObject and scatters
 * two batches. Each frame, Update sets state to pick a side and calls Spawn whenever the object
 * nears an edge, then slides the window one spawnRange that way.
 */
using System;

[Serializable]
public class chunkSpawner : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject PlayerObject;
    public UnityEngine.GameObject SmallStar;
    public UnityEngine.GameObject MediumStar;
    public UnityEngine.GameObject SmallAsteroid;
    public UnityEngine.GameObject MediumAsteroid;

    private player playerScript;

    /// <summary>
    /// Half-width of the window, the distance it slides per step and the scale of each batch: at 10
    /// the window spans 20 units and Spawn makes 50 stars and 20 asteroids.
    /// </summary>
    [NonSerialized]
    public static float spawnRange = 10;
    //so the warnings go away for now
    public UnityEngine.Vector3 temp;
    //state = 0 -> left/bottom, state = 1 -> right/top;
    private int state;
    private UnityEngine.Random rand;

    public virtual void Start()
    {

        playerScript = PlayerObject.GetComponent<player>();

        // With PlayerObject at x = 3 this gives spawnRangeX = (-7, 13); the x component holds the
        // low edge and y the high edge.
        player.spawnRangeX = new UnityEngine.Vector2(PlayerObject.transform.position.x - spawnRange, PlayerObject.transform.position.x + spawnRange);
        player.spawnRangeY = new UnityEngine.Vector2(PlayerObject.transform.position.y - spawnRange, PlayerObject.transform.position.y + spawnRange);

        //sends to chunk spawner for initial spawn
        Spawn(3);
        // Each Spawn(3) call scatters a full batch within spawnRange of the current position, so
        // two calls double the starting density.
        Spawn(3);
    }

    /// <summary>
    /// Each edge test fires when the object is closer than spawnRange/2 to that edge: with window
    /// (-10, 10) and spawnRange 10, passing x = 5 spawns to the right and moves the window to (0,
    /// 20), leaving the object exactly 5 from the new low edge so the left test stays quiet.
    /// </summary>
    public virtual void Update()
    {
        /*
        X: 0 -> Left, 1 -> Right
        Y: 0 -> Bottom, 1 -> Top
        */
        if (!(transform.position.x <= player.spawnRangeX.y - (spawnRange / 2)))
        {
            // state must be set before Spawn, which reads it to choose the band past the high
            // edge.
            state = 1;
            Spawn(0);
            player.spawnRangeX.x = player.spawnRangeX.x + spawnRange;
            player.spawnRangeX.y = player.spawnRangeX.y + spawnRange;
        }

        if (!(transform.position.x >= player.spawnRangeX.x + (spawnRange / 2)))
        {
            state = 0;
            Spawn(0);
            player.spawnRangeX.x = player.spawnRangeX.x - spawnRange;
            player.spawnRangeX.y = player.spawnRangeX.y - spawnRange;
        }

        if (!(transform.position.y <= player.spawnRangeY.y - (spawnRange / 2)))
        {
            state = 1;
            Spawn(1);
            player.spawnRangeY.x = player.spawnRangeY.x + spawnRange;
            player.spawnRangeY.y = player.spawnRangeY.y + spawnRange;
        }

        if (!(transform.position.y >= player.spawnRangeY.x + (spawnRange / 2)))
        {
            state = 0;
            Spawn(1);
            player.spawnRangeY.x = player.spawnRangeY.x - spawnRange;
            player.spawnRangeY.y = player.spawnRangeY.y - spawnRange;
        }
    }

    /// <summary>
    /// Runs max(starCount, asteroidCount) iterations, 50 at spawnRange 10; each one sets temp from
    /// direction and state, then rolls a size. Any other direction leaves temp at its previous
    /// value.
    /// </summary>
    public virtual void Spawn(int direction)
    {
        int type = 0;

        //sets the number of spawns for initialization
        int starCount = ((int)(spawnRange * 5));
        int asteroidCount = ((int)(spawnRange * 2));

        while (starCount > 0 || asteroidCount > 0)
        {

            //direction: 1 -> vertical, 0 -> horizontal, 3 -> initial spawn
            if (direction == 1)
            {
                if (state == 0)
                    temp = new UnityEngine.Vector3(transform.position.x + UnityEngine.Random.Range(spawnRange, -spawnRange), player.spawnRangeY.x - UnityEngine.Random.Range(0, spawnRange), 0);

                if (state == 1)
                    temp = new UnityEngine.Vector3(transform.position.x + UnityEngine.Random.Range(spawnRange, -spawnRange), player.spawnRangeY.y + UnityEngine.Random.Range(0, spawnRange), 0);
            }

            if (direction == 0)
            {
                if (state == 0)
                    temp = new UnityEngine.Vector3(player.spawnRangeX.x - UnityEngine.Random.Range(0, spawnRange), transform.position.y + UnityEngine.Random.Range(spawnRange, -spawnRange), 0);

                if (state == 1)
                    temp = new UnityEngine.Vector3(player.spawnRangeX.y + UnityEngine.Random.Range(0, spawnRange), transform.position.y + UnityEngine.Random.Range(spawnRange, -spawnRange), 0);

            }

            if (direction == 3)
                temp = new UnityEngine.Vector3(transform.position.x + UnityEngine.Random.Range(-spawnRange, spawnRange), transform.position.y + UnityEngine.Random.Range(spawnRange, -spawnRange), 0);

            // The int overload excludes the upper bound, so type is 1 to 7: values 1 to 6 give
            // small objects and only 7 gives medium ones.
            type = UnityEngine.Random.Range(1, 8);

            if (type <= 6)
            {
                // While both counters are positive a star and an asteroid are created at the same
                // point, so with 50 and 20 the first 20 iterations place pairs and the last 30
                // place stars only.
                if (starCount > 0)
                    UnityEngine.Object.Instantiate(SmallStar, temp, UnityEngine.Quaternion.identity);

                if (asteroidCount > 0)
                    UnityEngine.Object.Instantiate(SmallAsteroid, temp, UnityEngine.Quaternion.identity);
            }

            if (((type > 6) && (type <= 8)))
            {
                if (starCount > 0)
                    UnityEngine.Object.Instantiate(MediumStar, temp, UnityEngine.Quaternion.identity);

                if (asteroidCount > 0)
                    UnityEngine.Object.Instantiate(MediumAsteroid, temp, UnityEngine.Quaternion.identity);
            }

            starCount--;
            asteroidCount--;
        }
    }

}
