// Stand-in for the Cardboard VR SDK (headset input and head tracking; a device, not rebuilt) and for Autowalk, the
// outside script that walks the player. The host sets Cardboard.SDK.Triggered for the one frame the trigger is pressed.
using UnityEngine;

public class Cardboard
{
    public static Cardboard SDK = new Cardboard();
    public bool Triggered;
    public bool VRModeEnabled = true;
}

public class CardboardHead : MonoBehaviour
{
    public bool trackRotation = true;
    public bool trackPosition = true;
}

public class Autowalk : MonoBehaviour
{
    public float speed = 1;

    void Update()
    {
        transform.position = transform.position + transform.rotation * Vector3.forward * (speed * Time.deltaTime);
    }
}
