/*
 * Pulses the object forever: each 1.5-second loop scales it up to 15 on every axis while fading it
 * to zero.
 */
using UnityEngine;

public class BlinkingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(15,15,15),"time",1.5f,"looptype",iTween.LoopType.loop));
		iTween.FadeTo(gameObject,iTween.Hash("amount",0,"time",1.5f,"looptype",iTween.LoopType.loop));
	}
}
