/*
 * Walks this character-controller object through the children of the DinoPos-tagged object in
 * order. It turns smoothly toward each child and waits pauseDuration seconds on arrival. Each
 * frame, patrol either steps toward the current point or, once within 0.3 units, times the pause
 * and then advances the index. When the index passes the last point, Update stops patrolling and
 * plays Idle on the Player.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {
	
	public float patrolSpeed = 3.0f;			
	public bool  loop = true;	
	public Transform[] waypoint;	
	public float dampingLook = 6.0f;
	public float pauseDuration;
	private float curTime;	
	private int currentWaypoint = 0;
	private CharacterController character;
	public Transform Player;
	void Start(){
		for(int i=0;i<waypoint.Length;i++)
		{
			waypoint[i] = GameObject.FindWithTag("DinoPos").transform.GetChild(i);
		}
		character = GetComponent<CharacterController>();		
		Player = GameObject.FindWithTag("Player").transform;
	}
	
	void Update () {
		if(currentWaypoint<waypoint.Length)
		{
			patrol();
			// True only on the frame when patrol has just advanced past the last point.
			if(currentWaypoint == waypoint.Length)
			{
				Player.GetComponent<Animation>().Play("Idle");
			}
		}
	}

	void patrol() { 
		Vector3 targetPosition = waypoint[currentWaypoint].position;
   		// Matching heights makes the 0.3 arrival test and the move purely horizontal.
   		targetPosition.y = transform.position.y;
		Vector3 direction = targetPosition - transform.position;		
		if(direction.magnitude < 0.3f){
   			// A curTime of zero means no pause has started yet, so the first close frame records
   			// the arrival time.
   			if (curTime == 0)
   				curTime = Time.time;
   			
			if (Time.time - curTime >= pauseDuration) {
				currentWaypoint++;     
				curTime = 0;
			}    		    		
		}
		else{
			Player.GetComponent<Animation>().Play("Trot");
			Quaternion targetRotation =  Quaternion.LookRotation(targetPosition - transform.position);
			transform.rotation = Quaternion.Slerp( transform.rotation, targetRotation, Time.deltaTime * dampingLook );  
			
			
			character.Move(direction.normalized * patrolSpeed * Time.deltaTime);
		}	
	}	
		
}
