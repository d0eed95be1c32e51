/*
 * Drives the UFO sequence. CallIn puts the UFO at a random screen edge, turns it toward the origin
 * and flies it in. ArrivedAtLocation then switches on the beam and wakes cars under it. The beam
 * colour re-fades in a loop until beamAnimationTimer, counted down in Update, reaches zero; then
 * every vehicle is told the beam ended and the UFO flies off and hides. The static i exposes the
 * single instance to GetBeamCenter and GetBodyCenter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UFO : MonoBehaviour
{	
	public static float MAGNET_POWER=0.012f;
	
	/// <summary>
	/// Set in Awake; the static getters throw a NullReferenceException if no UFO has woken.
	/// </summary>
	public static UFO i;
	
	// components
	private GameObject shadow;
	private GameObject vehicle;
	private GameObject beamTarget;
	private GameObject engine;
	private PackedSprite beam;
	
	// ufo
	public float beamAnimationTimer=0;
	/// <summary>
	/// Unit heading, set by CallIn and reused to fly the UFO out along the same line.
	/// </summary>
	private Vector3 ufoForward = new Vector3(1,0,0);
	
	// colors
	private Color	colorDevilBeam = new Color(0.953125f,0.4453125f,0.14453125f,1f);
	
	private static Dictionary<string,int> ms;
	private static Dictionary<string,int> mt;
	
	void Awake()
	{
		i = this;
		
		// Only direct children named "flying part" and "shadow" are picked up. vehicle must be
		// found here, or the next loop throws.
		foreach (Transform a in transform)
		{
			switch(a.gameObject.name)
			{
				case "flying part":
					vehicle = a.gameObject;
					break;
				case "shadow":
					shadow = a.gameObject; 
					break;
				default:
					break;
			}
		}

		// The beam parts are looked up under the flying part, not under the root.
		foreach (Transform a in vehicle.transform)
		{
			switch(a.gameObject.name)
			{
			case "beam target":
				beamTarget = a.gameObject;
					break;
				case "beam":
					beam = a.GetComponent<PackedSprite>();
					break;
			case "engine":
				engine = a.gameObject;
					break;
				default:
					break;
			}
		}
		// The UFO stays inactive until Reveal is called.
		Hide();
		
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// Stops at zero. OnBeamColorAnimationCompleted checks this value after each fade to decide
		// whether to keep beaming.
		if(beamAnimationTimer > 0)
		{                
			beamAnimationTimer -= Time.deltaTime;
        	if (beamAnimationTimer < 0)
				beamAnimationTimer = 0;
		}		
	}
	
	public bool StillOnScreen()
	{
		return gameObject.activeInHierarchy;
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public void Reveal()
	{
        gameObject.SetActive(true);   
    }
	
	public void CaptureCar(Car c)
	{
		// All three animations last 0.5 s with no delay, so the car spins 600 degrees, slides to
		// the UFO position and fades to clear, all ending together.
		AnimateRotation.Do( 	c.gameObject,		// object
							EZAnimation.ANIM_MODE.By,		// animation mode (To / By)
							new Vector3(0,0,600),	// rotation to apply to the object
							EZAnimation.linear,	// interpolator
							0.5f,					// duration of the animation
							0 						// delay before starting the animation
						);
		
		AnimatePosition.Do( c.gameObject,
							EZAnimation.ANIM_MODE.To,
							transform.position,
							EZAnimation.linear,
							0.5f,
							0
						);
		
		FadeSprite.Do( 		(SpriteRoot)c.GetSprite(), 
							EZAnimation.ANIM_MODE.To, 
							Color.clear, 
							EZAnimation.linear, 
							0.5f, 
							0
						);

		
	}
	
	public void Burp()
	{
		Crash.Do(	vehicle,
					new Vector3(0.1f,0.1f,0),
					0.3f
				);
	}
	
	
	public void MoveToLocation(Vector3 loc)
	{
		// Only x and y follow loc; the current z is kept.
		transform.position = new Vector3(loc.x, loc.y, transform.position.z);
	}
	
	public void CallIn()
	{
		Vector3 p2 = new Vector3(0,0,0);
		Vector3 p1 = Vector3.zero;
		// The integer Random.Range excludes 4, so one of four edges is chosen: left x=-8, right
		// x=8, bottom y=-5 or top y=5, with the other coordinate random along that edge.
		switch (Random.Range(0,4))
		{
			case 0:
				p1=new Vector3(-8,Random.Range(-5f,5f),transform.position.z);break;
			case 1:
				p1=new Vector3(8,Random.Range(-5f,5f),transform.position.z);break;
			case 2:
				p1=new Vector3(Random.Range(-8f,8f),-5,transform.position.z);break;
			case 3:
				p1=new Vector3(Random.Range(-8f,8f),5,transform.position.z);break;
		}
		
		transform.position = p1;
		
		p2.z = transform.position.z;
		
		
		// Heading from p1 to p2, which is the origin. For example, p1 at (-8, 0) gives atan2(0, 8)
		// = 0 degrees, so the flying part faces +x.
		float angle = Mathf.Atan2(p2.y - p1.y, p2.x - p1.x);
		angle = MathUtil.radToDeg(angle);
		
		ufoForward = new Vector3(p2.x - p1.x, p2.y - p1.y, 0).normalized;
		
		vehicle.transform.rotation = Quaternion.identity;
		vehicle.transform.Rotate(0, 0, angle);

        // Measured after the rotation above, because the offset changes with heading. It is
        // subtracted from the target so the beam target, not the UFO root, lands on p2.
        Vector3 offset =  beamTarget.transform.position	- transform.position;	// offset between body and beam
        offset.z = 0;

        // Flies in over 0.3 s with ease-out, then calls ArrivedAtLocation.
        AnimatePosition.Do( gameObject,
                            EZAnimation.ANIM_MODE.To,
                            p2 - offset,
                            EZAnimation.circOut,
                            0.3f,
                            0,
                            null,
                            ArrivedAtLocation
                        );

        Reveal();

        SolvaRaAudioManager.PlayUFOFlying();
	}

	public void ArrivedAtLocation(EZAnimation anim)
	{
		beam.gameObject.SetActive(true);
		beamTarget.SetActive(true);

        AnimateBeamColor();
		
		// About twelve seconds of beaming. Each colour fade lasts 0.3 s, so roughly forty fades
		// run before the UFO leaves.
		beamAnimationTimer = 12f;

		// wakes up the cars under the beam (if any)
		Ray ray = new Ray(beamTarget.transform.position + new Vector3(0,0,-15), new Vector3(0,0,1));

		// The ray starts 15 units in front of the beam target and runs along +z for up to 1000
		// units, on the Default layer only. RaycastAll returns every collider stacked under the
		// beam.
		foreach(RaycastHit rayHit in Physics.RaycastAll(ray, 1000, 1<< LayerMask.NameToLayer("Default")))
		{
			// Hit colliders sit two levels below the car root, whose tag is checked. The car's
			// rigidbody is woken in case it was asleep.
			if(rayHit.collider.transform.parent != null && rayHit.collider.transform.parent.parent != null && rayHit.collider.transform.parent.parent.gameObject.tag == "Car")
				rayHit.collider.transform.parent.parent.rigidbody.WakeUp();

		}
    }
	
	
	// Beam animation
	private void AnimateBeamColor()
	{
        // Keeps colorDevilBeam's RGB but picks a new alpha between 0.1 and 0.5 on every fade, so
        // the beam flickers.
        Color c = new Color(colorDevilBeam.r, colorDevilBeam.g, colorDevilBeam.b, Random.Range(0.1f, 0.5f));

        
		FadeSprite.Do( 		beam, 
							EZAnimation.ANIM_MODE.To, 
							c, 
                            EZAnimation.linear, 
							0.3f, 
							0,
							null,
							OnBeamColorAnimationCompleted
						);
	}


	/// <summary>
	/// Each fade ends here. While time remains, another fade is chained. Otherwise the beam shuts
	/// off, the beam-exit notice is scheduled and the UFO departs.
	/// </summary>
	public void OnBeamColorAnimationCompleted(EZAnimation anim)
	{
		if(beamAnimationTimer>0)
			AnimateBeamColor();
		else
		{
			StartCoroutine(RemoveUFOEffect(GameSetup.IsCrash() ? 0.5f : 0.5f));

			beam.gameObject.SetActive(false);
			beamTarget.SetActive(false);
			engine.SetActive(true);
			
			SolvaRaAudioManager.PlayUFOFlying();
			
			
			// Moves 15 units further along the arrival heading over 0.5 s, after a 0.5 s delay;
			// OnUFOGone then hides the UFO.
			AnimatePosition.Do( 	gameObject,
									EZAnimation.ANIM_MODE.By,
									ufoForward * 15,					// offset
		                            EZAnimation.circIn,
									0.5f,
									0.5f,
									null,						// OnStart delegate
									OnUFOGone
								);
		}
		
	}
	
    /// <summary>
    /// After the delay, every active BaseVehicle in the scene gets OnUFOBeamExit, whether or not it
    /// was under the beam.
    /// </summary>
    private IEnumerator RemoveUFOEffect(float delay)
	{
		yield return new WaitForSeconds(delay);
		BaseVehicle[] vehicles = (BaseVehicle[])FindObjectsOfType(typeof(BaseVehicle));
		foreach (BaseVehicle c in vehicles)
		{
			c.OnUFOBeamExit();
		}
	}
	
	
	// UTIL
	public static Vector3 GetBeamCenter()
	{
		return i.beamTarget.transform.position;
	}
	
	public static Vector3 GetBodyCenter()
	{
		return i.vehicle.transform.position;
	}
	

    public void OnUFOGone(EZAnimation anim)
	{
		Hide();
    }
	
	
	/// <summary>
	/// Takes effect when the current colour fade ends, not at once: OnBeamColorAnimationCompleted
	/// sees the zero timer and starts the exit.
	/// </summary>
	public void StopBeamingAndGo()
	{
		beamAnimationTimer = 0;
	}
}
