/*
 * Flies the camera through the children of the CameraPos-tagged object one leg at a time, starting
 * at the first child. Update starts the next leg only after the tween's Done callback clears
 * moving. On the final leg it turns toward the last point, and Done then enables the follow script
 * and shows the objective.
 */
using UnityEngine;

public class CamMovement : MonoBehaviour {

	public Transform[] WayPoints;
	public GameObject Objective;
	private int i;
	public bool moving;
	public float speed;
	bool Onetime = true;
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<WayPoints.Length;i++)
		{
			// The inspector size of WayPoints sets how many children are read; each slot is
			// overwritten here.
			WayPoints[i] = GameObject.FindWithTag("CameraPos").transform.GetChild(i);
		}
		transform.position = WayPoints[0].position;
		transform.rotation = WayPoints[0].rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (!moving && i < WayPoints.Length-1)
		{
			i ++;
			moving = true;
			iTween.MoveTo(gameObject, iTween.Hash("position",WayPoints[i],"EaseType","linear","speed",speed,"oncompletetarget",gameObject,"time",0.3f,"oncomplete","Done"));
		} 
		if(i == WayPoints.Length-1 && Onetime)
		{
			Onetime = false;
			iTween.LookTo(gameObject, WayPoints[i].position, 2);
		}
	}
	
	void Done()
	{	
		moving = false;
		
		if(i == WayPoints.Length-1)
		{			
			Invoke("CarNow",0);
		}
	}
	void CarNow()
	{
		GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowOld>().enabled = true;
		Objective.SetActive(true);
	}
}
