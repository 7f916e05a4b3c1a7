using UnityEngine;
//Level_01
public class Puerta : MonoBehaviour {

    public AudioClip openDoor;
    public AudioClip closedDoor;
    public AudioClip portazo;
    public GameObject master;
    Door_Master doorMaster;
    

    public bool puertaStandar;
	public bool abrir;
	/// <summary>
	/// Animator value: 1 closed, 0 open, 2 closed by a slam.
	/// </summary>
	public int abrirV = 1;
	Animator anim;

	void Start () {
		anim = GetComponent<Animator>();
        // master must carry a Door_Master component.
        doorMaster = master.GetComponent<Door_Master>();
	}
	
	void Update () {
		anim.SetInteger("abrirV", abrirV);
	}

	public void ComenzarAnimacion()
	{
		// Either closed state opens the door. Only standard doors change doorMaster.openDoors, by
		// +1 on open and -1 on close or slam.
		if (abrirV == 1 || abrirV == 2)
		{
			abrirV = 0;
            GetComponent<AudioSource>().clip = openDoor;
            GetComponent<AudioSource>().Play();
            if (puertaStandar == true)
            {
                doorMaster.openDoors = doorMaster.openDoors + 1;
            }
            

        }

        else
        {
            abrirV = 1;
            GetComponent<AudioSource>().clip = closedDoor;
            GetComponent<AudioSource>().Play();
            if(puertaStandar == true)
            {
                doorMaster.openDoors = doorMaster.openDoors - 1;
            }
        }
	}

    public void Portazo ()
    {
        // Slams only an open door, which then counts as closed; ComenzarAnimacion reopens a slammed door.
        if (abrirV == 0)
        {
            abrirV = 2;
            GetComponent<AudioSource>().clip = portazo;
            GetComponent<AudioSource>().Play();
            if (puertaStandar == true)
            {
                doorMaster.openDoors = doorMaster.openDoors - 1;
            }
        }
    }

}
