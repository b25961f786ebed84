/*
 * Walks the object once along WayPoints with iTween, starting at the first point and stopping at
 * the last. Update starts one leg at a time, and the Done callback named in the hash clears moving
 * so the next leg can begin.
 */
using UnityEngine;

public class SoldierMovement : MonoBehaviour {

    public Transform[] WayPoints;
    int i;
    public bool moving;
    public float speed;
    // Use this for initialization
    void Start()
    {

        transform.position = WayPoints[0].position;


    }

    // Update is called once per frame
    void Update()
    {

        // i starts at 0, so the first leg goes to WayPoints[1]. With a single waypoint, nothing
        // moves.
        if (!moving && i < WayPoints.Length - 1)
        {
            i++;
            moving = true;
            iTween.LookTo(gameObject, WayPoints[i].position, 1);

            iTween.MoveTo(gameObject, iTween.Hash("position", WayPoints[i],
                "EaseType", "linear",
                "speed", this.speed,

                "oncompletetarget", gameObject,
                "time", 0.3f,
                "oncomplete", "Done"));


        }

    }


    void Done()
    {
        moving = false;
    }
}
