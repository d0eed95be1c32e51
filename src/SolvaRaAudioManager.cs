using UnityEngine;

// static manager
public class SolvaRaAudioManager : MonoBehaviour
{
	private const int MAX_SOURCES = 5;
	
	public static SolvaRaAudioManager ins;

    public static float musicVolume = 1;
	public static float sfxVolume = 1;

	public AudioSource 		backgroundMusic;			// reference to the background music player, that give cross fading ability
	public AudioSource 		gameOverMusic;				// reference to the game over music player, that give cross fading ability
	public AudioSource      cityAmbiance;               // reference to the background music player for ambiance
	public AudioSource		showRoomMusic;				// reference to the showroom music player
	
	// sounds to reference
	public AudioClip[] 		crashSounds;				// Crash sound from a BaseVehicle
	public AudioClip 		brakes;						// Break sound from a BaseVehicle
	public AudioClip 		squeal;						// Squeal sound from a BaseVehicle
	public AudioClip 		increaseCounter;			// sound when something increases a counter (e.g crash counter)
	public AudioClip 		explosion;					// Sound from an explosion
	public AudioClip		startSound;					// sound when the game starts (just before it enters the first slow motion)
	public AudioClip		bestScoreBeatenSound;		// sound when the score is greater than the saved high score
	public AudioClip		buttonSound;				// Sound when a button is pressed
	public AudioClip		crashCounterSound;			// Sound when the crash counter reaches its limit
	public AudioClip		ufoFlying;					// Sound when the UFO flies in.
	public AudioClip		teleport;					// Sound when the UFO flies out with Cars.
	public AudioClip		timeExtension;				// Sound associated to the +6 note.
	public AudioClip		floodLight;					// Sound associated to the flood light event.
	public AudioClip		badSelection;				// Sound when you select a wrong car.
	public AudioClip		cameraClick;				// Sound when you click the camera on the game start screen.
	public AudioClip		bulldozer;					// Sound associated to the bulldozer event.
	public AudioClip		police;						// Sound associated to the police event.
	public AudioClip 		iceCreamTruck;				// Sound associated to the ice cream event.
	public AudioClip 		rickshawStep;				// Sound associated to the Indian rickshaw stepping out of the vehicle
	public AudioClip 		batmobileAccelerate;		// Sound associated to the batmobile acceleration
	public AudioClip 		lawnMowerEngine;			// Sound associated to the lawnmower engine
	public AudioClip 		weinerBounce;				// bouncing sound
	public AudioClip 		bankTruckTap;				// thud
	public AudioClip      	bonus;                      // Sound when you earn a bonus
    public AudioClip        angelicSave;                // Angel save sting
	public AudioClip		angelSong;					// Angel picked up (loop)
	public AudioClip		devilSong;					// Devil picked up (loop)
	public AudioClip		crashTimerBeep;				// close to crash
	public AudioClip		crashTimerBuzz;				// double time, crash is arriving
	public AudioClip		nearMiss;					// near miss feedback
	public AudioClip		coinPickup;					// coin feedback
	public AudioClip		ufoSaveCarGoingEthereal;	// UFO Save done, car going ethereal
	public AudioClip       	starRevealInGame;           // star reveal in game
	public AudioClip       	ambulanceSiren;
	public AudioClip       	ufoSaveCarGoingBackToNormal;// Car No longer horizontally_mobile


	// audio
	public AudioSource[] 	sources;					// reference to the player to allow overlapping of sounds
	public AudioSource 		coin;

	public bool []			changePitchOnLoop;

	private float []		loopTime = new float[MAX_SOURCES];
	
	void Awake ()
	{
		ins = this;
	}
	
		
	void Start ()
	{
		PlayBackgroundMusic();
		
		sources = new AudioSource[MAX_SOURCES];
		
		changePitchOnLoop = new bool[MAX_SOURCES];
		
		for (int i=0;i<MAX_SOURCES;i++)
		{
			sources[i] = gameObject.AddComponent<AudioSource>();
			sources[i].playOnAwake=false;
		}
		
		// The coin gets its own source so rapid pickups restart it instead of taking a pooled
		// source.
		coin = gameObject.AddComponent<AudioSource>();
		coin.playOnAwake = false;
		coin.volume = 0.5f;
		coin.clip = coinPickup;
	}
	
	
	// A looping source asked to change pitch on each loop takes a new random pitch each time its
	// clip starts over.
	void Update ()
	{
		for (int i=0;i<MAX_SOURCES;i++)
		{
			if (changePitchOnLoop[i] && sources[i].time < loopTime[i])
				sources[i].pitch = Random.Range(0.9f, 1.1f);
			loopTime[i] = sources[i].time;
		}
	}
	
	/////////////////////////////
	////// static methods ///////
	/////////////////////////////
	public static void PlayRandomCrash()
	{
        Play(ins.crashSounds[Random.Range(0, ins.crashSounds.Length)]);
	}

	public static void PlaySqueal()
	{
        Play(ins.squeal);
	}

	public static void PlayBrakes()
	{
        Play(ins.brakes);
	}

	public static void PlayExplosion_()
	{
        Play(ins.explosion);
	}

	public static void PlayStartEffect()
	{
        Play(ins.startSound);
	}

	public static void PlayCrashCounter()
	{
		Play(ins.crashCounterSound);
	}

	public static void PlayIncreaseCounter()
	{
		Play(ins.increaseCounter);
	}

	public static void PlayBestScroreBeaten()
	{
		Play(ins.bestScoreBeatenSound);
	}

	public static void PlayCoinRegister()
	{
        Play(ins.bankTruckTap);
	}
	
	public static void PlayButton()
	{
		Play(ins.buttonSound);
	}
	
	public static void PlayBulldozer()
	{
		Play(ins.bulldozer);
	}
	
	public static void PlayUFOFlying()
	{
		Play(ins.ufoFlying);
	}
	
	public static void PlayTimeExtension()
	{
		Play(ins.timeExtension);
	}
	
	public static void PlayTeleport()
	{
		Play(ins.teleport);
	}

	public static void PlayBadSelected()
	{
		Play(ins.badSelection);
	}
	
	// Music bg
	public static void PlayBackgroundMusic()
	{
		// The volume is set only when music is enabled; a track already playing is not restarted.
		if (!PlayerData.i.musicActive)
			return;
			
		ins.backgroundMusic.volume = 1 * musicVolume;

		if (!ins.backgroundMusic.isPlaying)
			ins.backgroundMusic.Play();
	}
	
	public static void PlayBackgroundGameOverMusic()
	{
		ins.backgroundMusic.Stop();

		if (!PlayerData.i.musicActive)
			return;
		ins.gameOverMusic.volume = 1 * musicVolume;
		ins.gameOverMusic.Play();
	}

	public static void StopBackgroundMusic()
	{
		ins.gameOverMusic.Stop();
		ins.backgroundMusic.Stop();
        ins.showRoomMusic.Stop();
	}

	public static void Play(AudioClip clip, float volume = 1, float pitch = 1, bool looping = false, bool randomPitch = false, bool changePitchOnEachLoop = false)
	{
		if (!PlayerData.i.sfxActive)
			return;

		if (clip == null)
		{
			return;
		}

		// Looped, random-pitch or pitched sounds need a pooled source; if all five are busy the
		// sound is dropped.
		if (looping || randomPitch || pitch != 1) // not 'playoneshot'
		{
			for (int i = 0; i < MAX_SOURCES; i++)
			{
                AudioSource source = ins.sources[i];

				if (!source.isPlaying)
				{
					source.clip = clip;
					source.loop = looping;
					source.pitch = randomPitch ? Random.Range(0.9f, 1.1f) : pitch;
					// A plus or minus 5% random volume keeps repeated sounds from sounding
					// identical.
					source.volume = volume * Random.Range(0.95f, 1.05f) * sfxVolume;
					ins.changePitchOnLoop[i]	= changePitchOnEachLoop;
					source.Play();
					break;
				}
			}
		}
		else
			AudioSource.PlayClipAtPoint(clip, Vector3.zero, volume * sfxVolume); // instant
	}

	public static void PlayCoinSound()
	{
		if (!PlayerData.i.sfxActive)
			return;

		ins.coin.volume = 0.5f * sfxVolume;
		ins.coin.pitch = Random.Range(0.98f, 1.02f);
		ins.coin.Play();
	}

	
	/// <summary>
	/// Stops every pooled source holding this clip, not only the first one.
	/// </summary>
	public static void Stop(AudioClip clip)
	{
		for (int i = 0; i < MAX_SOURCES; i++)
		{
            AudioSource source = ins.sources[i];
			if(source.clip == clip)
			{
				source.Stop();
				ins.changePitchOnLoop[i] = false;
			}
		}
	}
	
	public static void StopAll()
	{
		// May run before Start has built the sources.
		if (ins == null || ins.sources == null || ins.sources.Length < MAX_SOURCES)
			return;

        for (int i = 0; i < MAX_SOURCES; i++)
		{
            AudioSource source = ins.sources[i];
            if(source!=null)
                source.Stop();
		}
	}

	
	static float lastExplosion = 0;
	
	public static void PlayExplosion()
	{
		float now = Time.realtimeSinceStartup;
		// Explosions within 0.2 real seconds of the last are skipped, so stacked explosions play
		// one sound.
		if(now - lastExplosion > 0.2f)
		{
			Play(ins.explosion, 0.8f);
			lastExplosion = now;
		}
	}
	
	public static void PlayShowroomBackground(bool asBackground)
	{
		// As a background it follows the music toggle; otherwise it follows the sfx toggle.
		if((asBackground && PlayerData.i.musicActive) || (!asBackground && PlayerData.i.sfxActive))
		{
			ins.showRoomMusic.volume = 1 * musicVolume;
			ins.showRoomMusic.Play();
		}
	}
	
	public static void StopShowroomBackground()
	{
		ins.showRoomMusic.Stop();
	}

}
