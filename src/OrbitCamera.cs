/*
 * Turns this object around its own position in response to one-finger horizontal drags, easing the
 * angle with SmoothDamp in each LateUpdate. It runs only while target is set and never moves the
 * object.
 */
using UnityEngine;

public class OrbitCamera : MonoBehaviour {
	
		public Transform target;
		public float distance;
	
		public float xSpeed = 60.0f;
		public float ySpeed = 30.0f;
	
		public float yMinLimit = -20f;
		public float yMaxLimit = 80f;
	
		public float smoothTime = 0.3f;

		private float x = 0f;
		private float y = 0f;

		private Touch touch;
	
		private float xSmooth;
		private float ySmooth;

		private float xVelocity = 0.0f;
		private float yVelocity = 0.0f;

	
		private Vector3 posSmooth = Vector3.zero;
		private Vector3 posVelocity = Vector3.zero;

		// Use this for initialization
	
		void Start () 
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	
		void LateUpdate ()
		{
			if (target) 
			{
		
				if(Input.touchCount == 1)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						touch = Input.GetTouch(0);

						// deltaPosition is in pixels; with xSpeed 60, a 10-pixel drag adds 12
						// degrees of yaw.
						x += touch.deltaPosition.x * xSpeed * 0.02f;
					}
				}
			
		
				xSmooth = Mathf.SmoothDamp (xSmooth, x, ref xVelocity, smoothTime);
				// y never changes here, so ySmooth settles at 0 and the pitch stays level.
				ySmooth = Mathf.SmoothDamp (ySmooth, y, ref yVelocity, smoothTime);

                    
				transform.rotation = Quaternion.Euler (ySmooth, -xSmooth, 0);
				

			}
	
		}
		
}
