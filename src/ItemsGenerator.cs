using UnityEngine;
//Level_01
public class ItemsGenerator : MonoBehaviour {

    /// <summary>
    /// Prefab pools for the three item categories; each pool is paired with the spawner array of
    /// the same category below.
    /// </summary>
    public GameObject[] smallItems;
    public GameObject[] bigItems;
    public GameObject[] flyItems;

    /// <summary>
    /// Spawn points per category. A category that gets picked needs a non-empty prefab array and a
    /// non-empty spawner array, or indexing element 0 of an empty array throws.
    /// </summary>
    public Transform[] smallItems_Spawners;
    public Transform[] bigItems_Spawners;
    public Transform[] flyItems_Spawners;

    /// <summary>
    /// Always spawns exactly five items, because each of i..i4 selects exactly one of the three
    /// category blocks. Running in Awake places them before Start runs on objects loaded with the
    /// scene.
    /// </summary>
    void Awake()
    {
        int i;
        int i1;
        int i2;
        int i3;
        int i4;

        // Random.Range with int arguments excludes the maximum, so each draw is 0 (small), 1 (big)
        // or 2 (flying).
        i = Random.Range(0, 3);
        i1 = Random.Range(0, 3);
        i2 = Random.Range(0, 3);
        i3 = Random.Range(0, 3);
        i4 = Random.Range(0, 3);

        Debug.Log(i);
        Debug.Log(i1);
        Debug.Log(i2);
        Debug.Log(i3);
        Debug.Log(i4);

        if (i == 0)
        {
            int r;
            int r1;

            // Prefab and spawner are drawn independently and nothing is removed after a draw, so
            // the same prefab or spawner can come up for more than one of the five items.
            r = Random.Range(0, smallItems.Length);
            r1 = Random.Range(0, smallItems_Spawners.Length);

            // Small items keep the prefab's own rotation; big and flying items take the spawner's
            // rotation.
            Instantiate(smallItems[r], smallItems_Spawners[r1].position, smallItems[r].transform.rotation);
        }

        if (i == 1)
        {
            int r2;
            int r3;

            r2 = Random.Range(0, bigItems.Length);
            r3 = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[r2], bigItems_Spawners[r3].position, bigItems_Spawners[r3].rotation);
        }

        if (i == 2)
        {
            int r4;
            int r5;

            r4 = Random.Range(0, flyItems.Length);
            r5 = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[r4], flyItems_Spawners[r5].position, flyItems_Spawners[r5].rotation);
        }


        if (i1 == 0)
        {
            int r;
            int r1;

            r = Random.Range(0, smallItems.Length);
            r1 = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[r], smallItems_Spawners[r1].position, smallItems[r].transform.rotation);
        }

        if (i1 == 1)
        {
            int r2;
            int r3;

            r2 = Random.Range(0, bigItems.Length);
            r3 = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[r2], bigItems_Spawners[r3].position, bigItems_Spawners[r3].rotation);
        }

        if (i1 == 2)
        {
            int r4;
            int r5;

            r4 = Random.Range(0, flyItems.Length);
            r5 = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[r4], flyItems_Spawners[r5].position, flyItems_Spawners[r5].rotation);
        }


        if (i2 == 0)
        {
            int r;
            int r1;

            r = Random.Range(0, smallItems.Length);
            r1 = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[r], smallItems_Spawners[r1].position, smallItems[r].transform.rotation);
        }

        if (i2 == 1)
        {
            int r2;
            int r3;

            r2 = Random.Range(0, bigItems.Length);
            r3 = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[r2], bigItems_Spawners[r3].position, bigItems_Spawners[r3].rotation);
        }

        if (i2 == 2)
        {
            int r4;
            int r5;

            r4 = Random.Range(0, flyItems.Length);
            r5 = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[r4], flyItems_Spawners[r5].position, flyItems_Spawners[r5].rotation);
        }


        if (i3 == 0)
        {
            int r;
            int r1;

            r = Random.Range(0, smallItems.Length);
            r1 = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[r], smallItems_Spawners[r1].position, smallItems[r].transform.rotation);
        }

        if (i3 == 1)
        {
            int r2;
            int r3;

            r2 = Random.Range(0, bigItems.Length);
            r3 = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[r2], bigItems_Spawners[r3].position, bigItems_Spawners[r3].rotation);
        }

        if (i3 == 2)
        {
            int r4;
            int r5;

            r4 = Random.Range(0, flyItems.Length);
            r5 = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[r4], flyItems_Spawners[r5].position, flyItems_Spawners[r5].rotation);
        }


        if (i4 == 0)
        {
            int r;
            int r1;

            r = Random.Range(0, smallItems.Length);
            r1 = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[r], smallItems_Spawners[r1].position, smallItems[r].transform.rotation);
        }

        if (i4 == 1)
        {
            int r2;
            int r3;

            r2 = Random.Range(0, bigItems.Length);
            r3 = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[r2], bigItems_Spawners[r3].position, bigItems_Spawners[r3].rotation);
        }

        if (i4 == 2)
        {
            int r4;
            int r5;

            r4 = Random.Range(0, flyItems.Length);
            r5 = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[r4], flyItems_Spawners[r5].position, flyItems_Spawners[r5].rotation);
        }

    }

}
