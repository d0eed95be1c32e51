/*
 * Drives the UFO event, the audio manager and the effect pool in the game scene, advancing time
 * with Host.Wait and reading the outcome from live objects, AudioSources and Host's log. The audio
 * tests lean on the manager's pool of five sources, which Play fills when its fourth argument is
 * true, while plain sounds get one-off sources outside the pool.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests : SceneTest
{
	private static SolvaRaAudioManager Audio
	{
		get { return SolvaRaAudioManager.ins; }
	}

	private static AudioSource[] Playing(AudioClip clip)
	{
		// Every live source now playing the clip, pooled or not.
		return Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying && s.clip == clip).ToArray();
	}

	[Fact]
	public void TheUfoBeamsTheCentreThenFliesOnAndHides()
	{
		Scenes.Game();
		// Paused physics holds the vehicles still while the UFO arrives.
		BaseVehicle.pausePhysics = true;
		UFO ufo = UFO.i;
		ufo.CallIn();
		Assert.True(ufo.StillOnScreen());
		// By 0.35 s the UFO has arrived and beams a centre at (0, 0, -5); the car near it is woken
		// while the far one sleeps on.
		Host.Wait(0.35f);
		Near(new Vector3(0f, 0f, -5f), UFO.GetBeamCenter());
		Assert.NotNull(GameObject.Find("beam"));
		Assert.False(Find<Rigidbody>("parked car").IsSleeping());
		Assert.True(Find<Rigidbody>("far car").IsSleeping());
		Vector3 arrived = ufo.transform.position;
		// At 12.75 s in all the beam has ended and the engine object shows again.
		Host.Wait(12.4f);
		Assert.Null(GameObject.Find("beam"));
		Assert.NotNull(GameObject.Find("engine"));
		Host.Wait(1f);
		Assert.False(ufo.StillOnScreen());
		// A second later the UFO has left the screen, 15 units, to two places, from where it
		// arrived.
		Assert.Equal(15f, Vector3.Distance(arrived, ufo.transform.position), 2);
		// Each vehicle kind logs the end of the beam exactly once.
		Assert.Equal(1, Logged("tram: the UFO beam is gone"));
		Assert.Equal(1, Logged("car: the UFO beam is gone"));
	}

	[Fact]
	public void StopBeamingAndGoEndsTheBeamAfterItsFade()
	{
		Scenes.Game();
		UFO.i.CallIn();
		Host.Wait(1f);
		// Stopping mid-beam leaves the beam up for its fade; 0.35 s later it is gone and the
		// engine is back.
		UFO.i.StopBeamingAndGo();
		Host.Wait(0.35f);
		Assert.Null(GameObject.Find("beam"));
		Assert.NotNull(GameObject.Find("engine"));
	}

	[Fact]
	public void CaptureSpinsPullsAndFadesACarAndBurpShakesTheUfo()
	{
		Scenes.Game();
		BaseVehicle.pausePhysics = true;
		Car car = Find<Car>("car");
		Quaternion heading = car.transform.rotation;
		UFO.i.CallIn();
		Host.Wait(0.35f);
		UFO.i.CaptureCar(car);
		// Burp shakes the flying part: moved at 0.1 s, back at rest by 0.6 s, when the captured
		// car is fully faded and drawn to the UFO's position.
		UFO.i.Burp();
		Transform body = GameObject.Find("flying part").transform;
		Vector3 still = body.localPosition;
		Host.Wait(0.1f);
		Assert.NotEqual(still, body.localPosition);
		Host.Wait(0.5f);
		Assert.Equal(still, body.localPosition);
		Assert.Equal(0f, car.GetSprite().color.a);
		Near(UFO.i.transform.position, car.transform.position);
		Assert.NotEqual(heading * Vector3.forward + heading * new Vector3(0f, 1f, 0f), car.transform.rotation * new Vector3(0f, 1f, 0f));
	}

	[Fact]
	public void APlainSoundPlaysOnceAndPooledOnesTakeOneOfFiveSources()
	{
		Scenes.Game();
		SolvaRaAudioManager.PlayButton();
		// A plain sound plays at pitch 1 on a one-off source outside the pool and has ended by 1.1
		// s.
		AudioSource once = Playing(Audio.buttonSound).Single();
		Assert.Equal(1f, once.pitch);
		Assert.DoesNotContain(once, Audio.sources);
		Host.Wait(1.1f);
		Assert.Empty(Playing(Audio.buttonSound));
		// Six pooled clips: the five sources take the first five in order, and the sixth finds
		// none free and does not play.
		AudioClip[] clips = { Audio.angelSong, Audio.devilSong, Audio.police, Audio.floodLight, Audio.iceCreamTruck, Audio.ambulanceSiren };
		foreach (AudioClip clip in clips)
			SolvaRaAudioManager.Play(clip, 1f, 1f, true);
		Assert.Equal(clips.Take(5), Audio.sources.Select(s => s.clip));
		Assert.Empty(Playing(Audio.ambulanceSiren));
	}

	[Fact]
	public void StopStopsEverySourceOfTheClipAndNothingPlaysWithEffectsOff()
	{
		Scenes.Game();
		SolvaRaAudioManager.Play(Audio.police, 1f, 1.2f);
		SolvaRaAudioManager.Play(Audio.police, 1f, 1f, true);
		Assert.Equal(2, Playing(Audio.police).Length);
		// Stop reaches the one-off and the pooled source of the clip alike.
		SolvaRaAudioManager.Stop(Audio.police);
		Assert.Empty(Playing(Audio.police));
		// With effects off, buttons, pooled sounds and the coin all stay silent; only background
		// music may still play.
		PlayerData.i.sfxActive = false;
		SolvaRaAudioManager.PlayButton();
		SolvaRaAudioManager.Play(Audio.police, 1f, 1f, true);
		SolvaRaAudioManager.PlayCoinSound();
		Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), s => s.isPlaying && s.clip.name != "backgroundMusic");
	}

	[Fact]
	public void MusicFollowsItsSwitchAndVolume()
	{
		PlayerData.i.musicActive = false;
		// Music switched off before the scene is built never starts; switching it on and asking
		// again plays it at the stored volume.
		Scenes.Game();
		Assert.False(Audio.backgroundMusic.isPlaying);
		PlayerData.i.musicActive = true;
		SolvaRaAudioManager.musicVolume = 0.6f;
		SolvaRaAudioManager.PlayBackgroundMusic();
		Assert.True(Audio.backgroundMusic.isPlaying);
		Assert.Equal(0.6f, Audio.backgroundMusic.volume);
		// Game-over music replaces the background music. With music off,
		// PlayShowroomBackground(true) stays silent while false plays anyway, and
		// StopBackgroundMusic silences both the game-over and the showroom music.
		SolvaRaAudioManager.PlayBackgroundGameOverMusic();
		Assert.False(Audio.backgroundMusic.isPlaying);
		Assert.True(Audio.gameOverMusic.isPlaying);
		PlayerData.i.musicActive = false;
		SolvaRaAudioManager.PlayShowroomBackground(true);
		Assert.False(Audio.showRoomMusic.isPlaying);
		SolvaRaAudioManager.PlayShowroomBackground(false);
		Assert.True(Audio.showRoomMusic.isPlaying);
		SolvaRaAudioManager.StopBackgroundMusic();
		Assert.False(Audio.gameOverMusic.isPlaying || Audio.showRoomMusic.isPlaying);
	}

	[Fact]
	public void TheCoinHasItsOwnSourceAndCloseExplosionsPlayOnce()
	{
		Scenes.Game();
		SolvaRaAudioManager.PlayCoinSound();
		Assert.True(Audio.coin.isPlaying);
		// The coin uses its own source, not one from the pool.
		Assert.DoesNotContain(Audio.coin, Audio.sources);
		// A second explosion 0.1 s after the first is dropped, while one 0.3 s after it plays
		// alongside the first, so the least gap lies between 0.1 and 0.3 s.
		SolvaRaAudioManager.PlayExplosion();
		Host.Wait(0.1f);
		SolvaRaAudioManager.PlayExplosion();
		Assert.Single(Playing(Audio.explosion));
		Host.Wait(0.2f);
		SolvaRaAudioManager.PlayExplosion();
		Assert.Equal(2, Playing(Audio.explosion).Length);
	}

	[Fact]
	public void ALoopingSourceAskedToChangesPitchEachLoop()
	{
		Scenes.Game();
		// The sixth argument asks the angel song's pooled source to draw a new pitch each loop,
		// between 0.9 and 1.1; the devil song, played without it, keeps pitch 1.
		SolvaRaAudioManager.Play(Audio.angelSong, 1f, 1f, true, false, true);
		SolvaRaAudioManager.Play(Audio.devilSong, 1f, 1f, true);
		Host.Wait(1.1f);
		Assert.NotEqual(1f, Audio.sources[0].pitch);
		Assert.InRange(Audio.sources[0].pitch, 0.9f, 1.1f);
		Assert.Equal(1f, Audio.sources[1].pitch);
	}

	[Fact]
	public void VolumeLabelsShowZeroToFive()
	{
		Scenes.Game();
		// The labels show volume times five, 0.6 giving 3 and 0 giving 0, once a frame has let
		// them update.
		SolvaRaAudioManager.musicVolume = 0.6f;
		SolvaRaAudioManager.sfxVolume = 0f;
		Host.Frame();
		Assert.Equal("3", Find<UILabel>("music volume").text);
		Assert.Equal("0", Find<UILabel>("sfx volume").text);
	}

	[Fact]
	public void EffectsComeFromThePoolOnTopOrJustBelowAndGoBackInTime()
	{
		Scenes.Game();
		VisualEffectManager effects = VisualEffectManager.i;
		// Above puts the effect at z -15 with the given x and y; below puts it 0.01 behind the
		// point, at z 3.01, and starts its first animation.
		GameObject smoke = effects.Show(VisualEffectManager.EFFECT_SMOKE, new Vector3(1f, 2f, 3f), Quaternion.identity, VisualEffectManager.LOC_ABOVE);
		Near(new Vector3(1f, 2f, -15f), smoke.transform.position);
		GameObject boom = effects.ShowAndPlayEZAnim(VisualEffectManager.EXPLOSION_1, new Vector3(1f, 2f, 3f), Quaternion.identity, VisualEffectManager.LOC_BELOW);
		Near(new Vector3(1f, 2f, 3.01f), boom.transform.position);
		Assert.Equal(0, boom.GetComponent<PackedSprite>().playingAnim);
		// After 1.1 s the smoke is back in the pool, so the next smoke request reuses the same
		// object; Reset hides shown effects again.
		Host.Wait(1.1f);
		Assert.False(smoke.activeInHierarchy);
		Assert.Same(smoke, effects.Show(VisualEffectManager.EFFECT_SMOKE, Vector3.zero, Quaternion.identity, VisualEffectManager.LOC_UNUSED));
		VisualEffectManager.Reset();
		Assert.False(smoke.activeInHierarchy);
	}
}
