/*
 * Makes a sprite object act as a pressable button. Each frame it raycasts from the pointer; a
 * press that hits this object shrinks it with an elastic iTween, swaps in the pressed sprite and
 * raises TouchDown_Click_Event. A release restores the scale and sprite and raises
 * TouchUp_Click_Event. Android reads every touch, and other platforms read mouse button 0.
 * isActive gates all input, while disabled lets a press register but suppresses the press feedback
 * and the down event.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour
{
	/// <summary>
	/// Subtracted from the recorded base scale while pressed; with a base x scale of 1 and 0.5
	/// here, the button tweens to half width.
	/// </summary>
	public float offsetX =0.5f;
		public float offsetY =0.5f;
		public Sprite texture1;
		public Sprite texture2;

	   /// <summary>
	   /// Checked first in Update; when it is false, no input is read at all.
	   /// </summary>
	   private bool isActive=true;
	      /// <summary>
	      /// Set when a press lands on this button and cleared on release, so the up event only
	      /// fires after a matching press.
	      /// </summary>
	      private bool isTouchDown;
	
	public bool MultiresPosition=true; // do you want to set the position?
	public bool MultiresScale = true; // do you want to set the scale?
	public int DefaultScreenHeight =640; // the screen height you built your object on
	public int DefaultScreenWidth =960; // the screen width you built your object on
	
	public bool hasTexture;
	
		private bool disabled=false;
	
		private SpriteRenderer render;
	
	   
	   public Camera cam;
	
	   /// <summary>
	   /// Holds the transform hit by the current press, or null; the mouse hold and release
	   /// branches run only while it is set.
	   /// </summary>
	   private Transform selected;
	
		/// <summary>
		/// The base scale is captured after makeMultiresolution has run, so the press and release
		/// tweens target the adjusted size.
		/// </summary>
		float px;
		float py;
	
	public int Tagging;
	
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
	// With no camera assigned in the inspector, presses are cast from the main camera.
	if(cam == null)
	{
		cam = Camera.main;
	}
		// The branches only choose the two flags; when both are off, no adjustment is made.
		if(MultiresScale && MultiresPosition)
		{
			makeMultiresolution(true,true);
		}
		else if(MultiresPosition)
		{
			makeMultiresolution(false,true);
		}
		else if(MultiresScale)
		{
			makeMultiresolution(true,false);
		}
		px = transform.localScale.x;
		py = transform.localScale.y;
		// This renderer is needed when hasTexture is true, because Normal, Selected and the press
		// branches all write its sprite.
		render = gameObject.GetComponent<SpriteRenderer>();
	}
	
	public void SetActive(bool s)
	{
		isActive=s;
	}
	public bool GetActive()
	{
		return isActive;
	}
	
	public void SetDisable(bool s)
	{
		disabled=s;
	}
	public bool isDisabled()
	{
		return disabled;
	}
	
	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchUp_Click_Event;
	
	public void Normal()
	{
		if(hasTexture)
				render.sprite=texture1;
	}
	
	public void Selected()
	{
		if(hasTexture)
				render.sprite=texture2;
	}
	
	void Update()
	{
		if(isActive){
		// Built from the mouse position; on Android it is rebuilt for each touch below.
		Ray ray =cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if(Application.platform == RuntimePlatform.Android)
		{
		  for(int i=  0;i<Input.touchCount;i++)
		  {
			Touch myTouch = Input.GetTouch(i);
			
			ray =cam.ScreenPointToRay(myTouch.position );
		
			if(myTouch.phase == TouchPhase.Began)
			{
		
				if(Physics.Raycast(ray ,out hit,100))
				{
					// A touch hit must also carry the Button tag, while the mouse branch below
					// checks only that the hit is this transform.
					if(hit.collider.tag == "Button" && hit.collider.transform == transform){
						selected = transform;
						isTouchDown=true;
						if(!disabled){
							if(hasTexture)
								render.sprite=texture2;
							
							iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							if(TouchDown_Click_Event != null)
								TouchDown_Click_Event(gameObject);
						}
					}
				}
				
			}
			else if(myTouch.phase == TouchPhase.Ended)
			{
				// Any touch that ends while isTouchDown is set releases the button, wherever it
				// ends, so sliding off and lifting still restores the scale and fires the up event
				// unless the button is disabled.
				if(isTouchDown)
				{
					isTouchDown=false;
					if(!disabled){
						iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							
						if(hasTexture)
							render.sprite=texture1;
						if(TouchUp_Click_Event != null)
						TouchUp_Click_Event(gameObject);
					}
				   }
				selected=null;
			   }
			  }// eof for loop
			}// end mobile build
			else
			{
				if(Input.GetMouseButtonDown(0))
				{
		
				if(Physics.Raycast(ray ,out hit,100))
				{
					if( hit.collider.transform == transform){
						selected = transform;
						isTouchDown=true;
						if(!disabled){
							if(hasTexture)
								render.sprite=texture2;
							iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							
							if(TouchDown_Click_Event != null)
								TouchDown_Click_Event(gameObject);
						}
					}
				}
				
			}
			// While the mouse is held over this object, a new ScaleTo is issued every frame;
			// isTouchDown stays true during the hold, so the pressed size is kept.
			if(Input.GetMouseButton(0) && selected !=null && !disabled)
			{
				if(Physics.Raycast(ray ,out hit,100))
				{// if still in touching range
					if(selected == hit.collider.transform){
						   if(isTouchDown)
							{
							if(hasTexture)
								render.sprite=texture2;
							iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							}
							else{
							iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							}
					}
				}
			}else if(Input.GetMouseButtonUp(0) && selected !=null){
					if(isTouchDown)
					{
						isTouchDown=false;
					if(!disabled){
							iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							
							if(hasTexture)
								render.sprite=texture1;
					}
					if(TouchUp_Click_Event != null)
						TouchUp_Click_Event(gameObject);
						
					   
				   }
			   selected=null;
			  
				
			}
			}// end else
		}// eof isActive
	}
	
	
	
	public void makeMultiresolution(bool MultiresScale,bool MultiresPosition)
	{
		float curScreenX = Screen.width;
		float curScreenY = Screen.height;
		
		// Scales x by the current aspect ratio divided by the 960:640 design ratio. For example, a
		// 1280x720 screen gives 640/960*1280/720 ≈ 1.185, so an x scale of 1 becomes about 1.185;
		// on a 960x640 screen the factor is exactly 1.
		float newScale =  transform.localScale.x * DefaultScreenHeight/DefaultScreenWidth * curScreenX / curScreenY;
		
		if(MultiresScale)
		{
			transform.localScale = new Vector3(newScale,transform.localScale.y,transform.localScale.z);
			
		}
		if(MultiresPosition)
		{
			// Position x uses the same factor, so an object at x = 2 on a 1280x720 screen moves to
			// about 2.37; y and z stay unchanged.
			float xPos = transform.localPosition.x* DefaultScreenHeight/DefaultScreenWidth * curScreenX / curScreenY;
		  transform.localPosition = new Vector3(xPos,transform.localPosition.y,transform.localPosition.z);
			
		}
		
	}
	
}
