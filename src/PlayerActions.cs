/*
 * Spawns a copy of the bullet prefab at the spawn point's position and rotation each time the left
 * mouse button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerActions : MonoBehaviour
{
    public GameObject bullet;
    public Transform bulletSpawnPoint;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Instantiate(bullet, bulletSpawnPoint.position, bulletSpawnPoint.rotation);
        }
    }
}
