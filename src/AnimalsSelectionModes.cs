/*
 * Shows the animal chosen earlier by turning the 1-based DinoID into a 0-based index into Dinos,
 * and keeps the jump button hidden while Rabbit is active.
 */
using UnityEngine;

public class AnimalsSelectionModes : MonoBehaviour {
	
	public GameObject[] Dinos;
	public GameObject Rabbit;
	public GameObject jumpbtn;
	
	void Awake()
	{
		Dinos[StaticVariables.DinoID-1].SetActive(true);
	}
	
	void Update ()
	{
		if(Rabbit.activeInHierarchy)
		{
			jumpbtn.SetActive(false);
		}
	}
}
