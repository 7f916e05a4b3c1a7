/*
 * Scatters random pickups through the level when it loads. Each of five draws picks a category
 * (small, big or flying), then a random prefab from that category's array and a random spawn point
 * from the matching spawner array, and instantiates the prefab there. Each prefab array is paired
 * only with its own spawner array, so the two arrays of a category may differ in length. No
 * references to the spawned objects are kept.
 */
using UnityEngine;
//Level_01
public class ItemsGenerator : MonoBehaviour {

    /// <summary>
    /// Prefab pools, one per category; an index is drawn separately for each spawn, so the same
    /// prefab can appear more than once.
    /// </summary>
    public GameObject[] smallItems;
    public GameObject[] bigItems;
    public GameObject[] flyItems;

    /// <summary>
    /// Spawn points per category; index i in one array has no link to index i in another.
    /// </summary>
    public Transform[] smallItems_Spawners;
    public Transform[] bigItems_Spawners;
    public Transform[] flyItems_Spawners;

    /// <summary>
    /// Always spawns exactly five items, because each of typeItem0..typeItem4 selects exactly one of
    /// the three category blocks. Running in Awake places them before Start runs on objects loaded
    /// with the scene.
    /// </summary>
    void Awake()
    {
        // The five category draws are independent, so all five can fall in one category.
        int typeItem0;
        int typeItem1;
        int typeItem2;
        int typeItem3;
        int typeItem4;

        // The int overload of Random.Range excludes its upper bound, so each type is 0, 1 or 2
        // with equal chance; for example draws of 2, 0, 0, 1, 2 spawn two flying, two small and
        // one big item.
        typeItem0 = Random.Range(0, 3);
        typeItem1 = Random.Range(0, 3);
        typeItem2 = Random.Range(0, 3);
        typeItem3 = Random.Range(0, 3);
        typeItem4 = Random.Range(0, 3);

        // Logs the five category draws to the console in order.
        Debug.Log(typeItem0);
        Debug.Log(typeItem1);
        Debug.Log(typeItem2);
        Debug.Log(typeItem3);
        Debug.Log(typeItem4);

        // Small items take only the spawner's position and keep the prefab's own rotation.
        if (typeItem0 == 0)
        {
            int item;
            int spawn;

            // Prefab and spawner are drawn independently, so any prefab can land on any spawner of
            // its category, and two draws can pick the same spawner and overlap. With an empty
            // array, Random.Range(0, 0) returns 0 and the index throws.
            item = Random.Range(0, smallItems.Length);
            spawn = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[item], smallItems_Spawners[spawn].position, smallItems[item].transform.rotation);
        }

        if (typeItem0 == 1)
        {
            int item;
            int spawn;

            item = Random.Range(0, bigItems.Length);
            spawn = Random.Range(0, bigItems_Spawners.Length);

            // Big and flying items, unlike small ones, take the spawner's rotation as well as its
            // position.
            Instantiate(bigItems[item], bigItems_Spawners[spawn].position, bigItems_Spawners[spawn].rotation);
        }

        if (typeItem0 == 2)
        {
            int item;
            int spawn;

            item = Random.Range(0, flyItems.Length);
            spawn = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[item], flyItems_Spawners[spawn].position, flyItems_Spawners[spawn].rotation);
        }


        // Second draw; the blocks for typeItem1 to typeItem4 repeat the typeItem0 blocks
        // unchanged.
        if (typeItem1 == 0)
        {
            int item;
            int spawn;

            item = Random.Range(0, smallItems.Length);
            spawn = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[item], smallItems_Spawners[spawn].position, smallItems[item].transform.rotation);
        }

        if (typeItem1 == 1)
        {
            int item;
            int spawn;

            item = Random.Range(0, bigItems.Length);
            spawn = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[item], bigItems_Spawners[spawn].position, bigItems_Spawners[spawn].rotation);
        }

        if (typeItem1 == 2)
        {
            int item;
            int spawn;

            item = Random.Range(0, flyItems.Length);
            spawn = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[item], flyItems_Spawners[spawn].position, flyItems_Spawners[spawn].rotation);
        }


        if (typeItem2 == 0)
        {
            int item;
            int spawn;

            item = Random.Range(0, smallItems.Length);
            spawn = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[item], smallItems_Spawners[spawn].position, smallItems[item].transform.rotation);
        }

        if (typeItem2 == 1)
        {
            int item;
            int spawn;

            item = Random.Range(0, bigItems.Length);
            spawn = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[item], bigItems_Spawners[spawn].position, bigItems_Spawners[spawn].rotation);
        }

        if (typeItem2 == 2)
        {
            int item;
            int spawn;

            item = Random.Range(0, flyItems.Length);
            spawn = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[item], flyItems_Spawners[spawn].position, flyItems_Spawners[spawn].rotation);
        }


        if (typeItem3 == 0)
        {
            int item;
            int spawn;

            item = Random.Range(0, smallItems.Length);
            spawn = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[item], smallItems_Spawners[spawn].position, smallItems[item].transform.rotation);
        }

        if (typeItem3 == 1)
        {
            int item;
            int spawn;

            item = Random.Range(0, bigItems.Length);
            spawn = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[item], bigItems_Spawners[spawn].position, bigItems_Spawners[spawn].rotation);
        }

        if (typeItem3 == 2)
        {
            int item;
            int spawn;

            item = Random.Range(0, flyItems.Length);
            spawn = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[item], flyItems_Spawners[spawn].position, flyItems_Spawners[spawn].rotation);
        }


        // Last draw; after it Awake returns.
        if (typeItem4 == 0)
        {
            int item;
            int spawn;

            item = Random.Range(0, smallItems.Length);
            spawn = Random.Range(0, smallItems_Spawners.Length);

            Instantiate(smallItems[item], smallItems_Spawners[spawn].position, smallItems[item].transform.rotation);
        }

        if (typeItem4 == 1)
        {
            int item;
            int spawn;

            item = Random.Range(0, bigItems.Length);
            spawn = Random.Range(0, bigItems_Spawners.Length);

            Instantiate(bigItems[item], bigItems_Spawners[spawn].position, bigItems_Spawners[spawn].rotation);
        }

        if (typeItem4 == 2)
        {
            int item;
            int spawn;

            item = Random.Range(0, flyItems.Length);
            spawn = Random.Range(0, flyItems_Spawners.Length);

            Instantiate(flyItems[item], flyItems_Spawners[spawn].position, flyItems_Spawners[spawn].rotation);
        }

    }

}
