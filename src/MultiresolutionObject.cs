/*
 * Only fetches this object's GUITexture in Start and stores it in a private field.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
	GUITexture texture;
	
	void Start()
	{
		texture = transform.GetComponent<GUITexture>();
	}
	
	
}
