/*
 * Goal trigger: when the Player-tagged object enters, it sets StaticVariables.GameSuccess, which
 * MainScript turns into a win.
 */
using UnityEngine;

public class ParkingScript : MonoBehaviour 
{
	private AudioScript mAudioScript;

	// Use this for initialization
	void Start () 
	{
	   
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			StaticVariables.GameSuccess = true;
            // Disabling the collider makes the trigger fire once. The loop below needs at least
            // two children.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.animation.Stop();
						
			for(int i=0; i<2;i ++)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		
		}
	}

}
