using System;
using UnityEngine;
/// <summary>
/// How to scene. Shows an animated ReadMe with images. 
/// Will have three versions, smartphones and and tablets
/// version only attached.
/// </summary>
public class HowTo : MonoBehaviour
{
	/// <summary>
	/// The tag of the collider pressed last.
	/// </summary>
	private string pressedTag = string.Empty;
	private int picture = 0;
	private float cShader = 1;
	private float pressTime = 0;
	//If true, starts the time calulator
	private bool timeFrame = false;
	//Dictates whether or not the rotation is making objects can be clicked. In "flip" mode when image changes.
	private bool completeRotate = true;	
	private GameObject pictureTexture, pictureObj, shaderObj;	
	
	void Start()
	{
		StartUpBackground ();
		// These calls need the Android activity to define PutLayout and StartMusic.
		AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call("PutLayout", "h");
		
		if(SoundRecord.UpdateSound.SoundRead().Contains("true"))
		{			
			jo.Call ("StartMusic", "h");
		}
		
		pictureObj = GameObject.FindGameObjectWithTag ("Image");
		shaderObj = GameObject.FindGameObjectWithTag ("Shader");
		pictureTexture = GameObject.FindGameObjectWithTag ("Picture");
		// Alpha drops 0.03 every 0.02 s, so the overlay clears in about 34 steps, roughly 0.7 s.
		InvokeRepeating ("FadeIn", 0.02f, 0.02f);
	}
	
	private void StartUpBackground()
	{		
		GameObject bg = GameObject.FindGameObjectWithTag ("bgImage");
		bg.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	void Update()
	{
		DetermineClick ();
		RotateObjects ();			
		if(timeFrame)
		{
			pressTime += Time.deltaTime;
		}
		// GetKey is true on every frame the key is held, and each such frame starts another
		// FadeAway repeat.
		if(Input.GetKey(KeyCode.Escape))
			{
				InvokeRepeating ("FadeAway", 0.02f, 0.02f);
			}			
	}
	
	private void DetermineClick()
	{
		RaycastHit hit;
		if (Input.GetMouseButtonDown (0))
        {
            if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                pressedTag = hit.collider.tag;
				timeFrame = true;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
			// A press counts as a tap only if it hit a collider and is released within
			// MIN_CLICK_MILL seconds of the press.
			if(timeFrame && pressTime <= ConstantsClass.MIN_CLICK_MILL)
			{
				if(pressedTag.Equals("Right") || pressedTag.Equals("Left"))
				{
					if(pressedTag.Equals("Right"))
					{
						picture+=1;
					}
					else
					{
						// The index never goes below 0. Right has no upper limit because the
						// picture number wraps by modulo when loaded.
						if(picture != 0)
						{
							picture-=1;
						}
					}
					// The picture stays blank until the flip ends and the next texture loads.
					pictureTexture.guiTexture.texture = null;
					completeRotate = false;
				}	
				if(pressedTag.Equals("Home"))
				{
					InvokeRepeating("FadeAway", 0.02f, 0.02f);
				}
			}
			pressTime = 0;
			timeFrame = false;
        }		
	}
	
	private void RotateObjects()
	{ 
		if(completeRotate == false)
		{
			if(pressedTag.Equals("Right"))
			{
				pictureObj.transform.Rotate(0, 180*Time.deltaTime, 0);
			}	
			else if(pressedTag.Equals("Left"))
			{
				pictureObj.transform.Rotate( 0,180*Time.deltaTime,0);
			}
		}
		// Both directions turn the same way. At rest y is 0, so this branch runs on every idle
		// frame and reloads the current picture.
		if(pictureObj.transform.rotation.eulerAngles.y >= 180 || pictureObj.transform.rotation.eulerAngles.y <= 0)
		{
			completeRotate = true;
			pictureObj.gameObject.transform.localRotation = Quaternion.Euler(0,0,0);
			// Pictures are numbered 1..MAX_PICTURES. For example, picture=7 loads "Textures/Game2_3".
			pictureTexture.guiTexture.texture = (Texture2D)Resources.Load("Textures/Game2_" + ((picture%ConstantsClass.MAX_PICTURES) + 1));
		}
	}
	
	private void FadeIn()
	{
		shaderObj.renderer.material.color = new Color(232/255.0f, 232/255.0f, 232/255.0f, cShader);
		if(cShader <= 0)
		{
			CancelInvoke ("FadeIn");
			cShader = 0;
		}
		else
		{
			cShader -= 0.03f;
		}
	}
	private void FadeAway()
	{
		if(pictureTexture.guiTexture.texture != null)
		{
			// Moves the picture far away so it does not show through the fading overlay.
			pictureTexture.guiTexture.transform.position = new Vector3(100, 100, 100);
		}
		shaderObj.renderer.material.color = new Color(232/255.0f, 232/255.0f, 232/255.0f, cShader);
		if(shaderObj.renderer.material.color.a >= 1)
		{
			// Stops every pending invoke on this behaviour, FadeIn included, before the scene
			// changes.
			CancelInvoke();
			Application.LoadLevel ("MainScreen");
		}
		cShader += 0.03f;
	}	
}
