/*
 * Each frame, places this object at x 0 and y 0, ten units behind the target on z.
 */
using UnityEngine;

public class PlayerFollow : MonoBehaviour
{
    public Transform target;
    private float offset;

    private void awake()
    {
    }

    void Update()
    {
        if (target != null)
        {
            // For example, a target at z 25 puts this object at (0, 0, 15).
            Vector3 temp = new Vector3(0, 0, target.position.z);
            temp.z -= 10;
            transform.position = temp;
        }
    }
}
