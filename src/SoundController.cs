/*
 * Owns every sound effect and the background music, giving each clip its own AudioSource on this
 * game object. Callers trigger effects through the small public methods, which all pass through
 * playSound and so obey the sound setting. Update drives the music: playMenuMusic, playGameMusic
 * and playHighScoreMusic only set mode flags and request a fade. Update then lowers the volume
 * until the source pauses. On the next frame the stopped source gets the clip for the new mode and
 * is restarted at full music volume. Update also plays the crash sound once for each collision.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoundController : MonoBehaviour {

	public AudioClip click;
	public AudioClip explode;
	public AudioClip jump;
	public AudioClip magic;
	public AudioClip magnet;
	public AudioClip rattle;
	public AudioClip rocket;
	public AudioClip rExplode;
	public AudioClip shoot;
	public AudioClip swipe;
	public AudioClip whip;
	public AudioClip takeOff;
	public AudioClip[] diesounds;
	
	public AudioClip[] backgroundMusicList;
	public AudioClip tunnelSound;
	
	public AudioClip crashLowSpeedSound;
	
	private float tunnelVolume = 0.2f;
	private float crashLowVolume = 1.0f;
	private float mainMenuMusicVolume = 0.3f;
	
	public AudioClip highScoreAC;
	public AudioClip headStartAC;
	public AudioClip droneStartAC;
	public AudioClip uiButtonPressAC;
	public AudioClip profileSelectPressAC;
	public AudioClip mainMenuMusic;
	
	
	AudioSource currentBackgroundMusic;
	
	AudioSource clickAudio;
	AudioSource explodeAudio;
	AudioSource jumpAudio;
	AudioSource magicAudio;
	AudioSource magnetAudio;
	AudioSource rattleAudio;
	AudioSource rocketAudio;
	AudioSource rExplodeAudio;
	AudioSource shootAudio;
	AudioSource swipeAudio;
	AudioSource whipAudio;
	AudioSource crash;
	public AudioSource dieAudio;

	AudioSource droneAudio;
	
	AudioSource pointAudio;
	
	// tunnel
	AudioSource tunnelAudio;
	
	AudioSource headStartAS;
	AudioSource droneStartAS;
	AudioSource uiButtonPressAS;
	AudioSource profileSelectPressAS;
	
	public AudioClip start;
	public AudioClip pointsound;
	public ulong point;

	public droneScript drone;
	public collision collide;
	private bool play;
	
	
	private float droneMaxSpeed = 55.0f;
	
	private float idlePitch = 0.7f;
	private float startPitch = 0.85f;
	private float lowPitch = 1.17f;
	private float medPitch = 1.25f;
	private float highPitchFirst = 1.65f;
	private float highPitchSecond = 1.76f;
	private float highPitchThird = 1.8f;
	private float highPitchFourth = 1.86f;
	private float shiftPitch = 1.44f;
	
	bool sound;
	
	float time;
	/// <summary>
	/// Playback pitch for point pickups; it climbs during quick runs of collections.
	/// </summary>
	float pitchFactor = 1;
	
	bool crasht;

	bool stop;
	bool stopM;
	bool rstop;

	bool soundb;
	bool soundc;
	
	float timediff;
	float prevtime;
	float pointTime;
	
	private int currGameBgMusicIndex = 0;
	bool fadeOutBg;
	
	bool canPlaySound = true;
	bool canPlayMusic = true;
	bool isMenuMusicPlaying = true;
	bool isGameMusicPlaying;
	bool isHighScoreMusicPlaying;
	
	public virtual void Awake()
	{
		// Missing PlayerPrefs keys read as 0, so sound and music stay off until the stored value
		// is 1.
		getAudioSettings();
		
		clickAudio = setupSound(click, 0.5f, false, false);
		explodeAudio = setupSound(explode, 1, false, false);
		jumpAudio = setupSound(jump, 1, false, false);
		magicAudio = setupSound(magic, 1, false, false);
		magnetAudio = setupSound(magnet, 1, false, false);
		rattleAudio = setupSound(rattle, 1, false, false);
		rocketAudio = setupSound(rocket, 0.2f, false, false);
		rExplodeAudio = setupSound(rExplode, 1, false, false);
		shootAudio = setupSound(shoot, 1, false, false);
		swipeAudio = setupSound(swipe, 0.5f, false, false);
		whipAudio = setupSound(whip, 0.1f, false, false);
		crash = setupSound (crashLowSpeedSound, crashLowVolume, false, false);
		dieAudio = setupSound(null, 1, false, true);
		
		droneAudio = setupSound(null, 1, false, false);
		
		pointAudio = setupSound(pointsound, 0.03f, false, false);
			
		tunnelAudio = setupSound(tunnelSound, tunnelVolume, true, false);
		
		headStartAS = setupSound(headStartAC, 1, false, false);
		droneStartAS = setupSound(droneStartAC, 0.25f, false, false);
		uiButtonPressAS = setupSound(uiButtonPressAC, 0.5f, false, false);
		profileSelectPressAS = setupSound(profileSelectPressAC, 1, false, false);
		
		// Starts with the menu clip and menu flag set, so Update begins by playing menu music.
		currentBackgroundMusic = setupSound(mainMenuMusic, mainMenuMusicVolume, true, false);
					
		droneAudio.Stop();
		droneStartAS.loop = false;
	}
	
	private AudioSource setupSound(AudioClip clip, float volume, bool loop, bool playOnAwake) {
		
		// Each call adds a new AudioSource component, so every effect can play at the same time as
		// the others. A null clip leaves the source without a clip.
		AudioSource sound = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
			
		sound.loop = loop;
		sound.volume = volume;
		sound.playOnAwake = playOnAwake;
			
		if(clip != null) {
			sound.clip = clip;
		}
		
		return sound;
	}
	
	public virtual void Update()
	{	
		
		if(canPlayMusic)
		{
			// A paused or finished source counts as not playing, which is how a fade-out hands
			// over to the next clip.
			if (!currentBackgroundMusic.isPlaying) 
			{	
						
				if(isGameMusicPlaying)
				{
					currentBackgroundMusic.clip = backgroundMusicList[currGameBgMusicIndex];
					// Game tracks cycle in order and wrap. With three tracks the index goes 0, 1,
					// 2, 0.
					currGameBgMusicIndex = (currGameBgMusicIndex + 1) % backgroundMusicList.Length;
				}
				else if(isMenuMusicPlaying) 
					currentBackgroundMusic.clip = mainMenuMusic;
				else if(isHighScoreMusicPlaying)
					currentBackgroundMusic.clip = highScoreAC;
				
				// Only menu music loops. Game tracks end and so advance to the next one, and the
				// high-score clip is reassigned and replayed when it ends.
				currentBackgroundMusic.loop = isMenuMusicPlaying;		
					
				playMusic(currentBackgroundMusic, mainMenuMusicVolume);
			}
			else if(fadeOutBg)
				fadeOutSound(currentBackgroundMusic, 2);
		} 
		else
			currentBackgroundMusic.Pause();
		

		if (play == true) {
			time += Time.deltaTime;

			if(!(time > 4.0f))
			{
				play = false;
				time = 0;
			}
		}
		
		if (time > 3.3f) {
			
			if(!soundc)
				soundc = true;
		}

		// hit is edge-detected: the crash plays once per collision and the score resets, and
		// crasht clears only after hit goes false.
		if (collide.hit && crasht == false) {
			playSound(crash);
			crasht = true;
			point = 0;
		}
		else if (!collide.hit) {
			crasht = false;
		}
		
		time += Time.deltaTime;

	}
	
	/// <summary>
	/// Coroutine that fades the tunnel loop in from 0 to tunnelVolume, or out and then stops it,
	/// over fadeTime seconds. Fade-in runs only if the loop is silent, and fade-out runs only if it
	/// is playing.
	/// </summary>
	IEnumerator ControlSound(bool play, float fadeTime)
	{
		float timer = 0;
		
		if(play && !tunnelAudio.isPlaying ) {
			tunnelAudio.volume = 0;
			playSound(tunnelAudio);
			while (timer < fadeTime) {
				tunnelAudio.volume = Mathf.Lerp (0, tunnelVolume, timer / fadeTime);
				timer += Time.deltaTime;
				yield return null;
			}	
		} else if(!play && tunnelAudio.isPlaying) {
			while (timer < fadeTime) {
				tunnelAudio.volume = Mathf.Lerp (tunnelVolume, 0, timer / fadeTime);
				timer += Time.deltaTime;
				yield return null;
			}	
			tunnelAudio.Stop();
		}

	}
	
	public virtual void reset() {
		
		point = 0;
		
	}
	public virtual void jumpsound() {
		playSound(jumpAudio);
	}
	public virtual void onClick() {
		playSound(clickAudio);
	}
	public virtual void onMagic() {
		playSound(magicAudio);
	}
	public virtual void onMagnet() {
		playSound(magnetAudio);
	}
	public virtual void diePlay() {
		playSound(dieAudio);
	}
	public virtual void onWhip() {
		playSound(whipAudio);
	}
	public virtual void Explod() {
		playSound(explodeAudio);
	}
	public virtual void swipeleft() {
		playSound(swipeAudio);
	}
	public virtual void Rattle() {
		playSound(rattleAudio);
	}
	public virtual void Rocket() {
		rstop = false;
		playSound(rocketAudio);
	}
	
	public virtual void rocketpause() {
		rocketAudio.Stop();
	}
	public virtual void Rexplod() {
		playSound(rExplodeAudio);
	}
	public virtual void Shoot() {
		playSound(shootAudio);
	}
	public virtual void droneStart() {
		playSound(droneStartAS);
	}
	public virtual void headStart() {
		playSound(headStartAS);
	}
	public virtual void uiButtonPress() {
		playSound(uiButtonPressAS);
	}
	public virtual void profileDroneSelect() {
		playSound(profileSelectPressAS);
	}
	
	public virtual void getAudioSettings() {
		canPlaySound = PlayerPrefs.GetInt("sound") == 1;
		canPlayMusic = PlayerPrefs.GetInt("music") == 1;
	}
	
	/// <summary>
	/// Never restarts a source that is already playing, so overlapping calls for the same effect
	/// are dropped.
	/// </summary>
	private void playSound(AudioSource sound) {
		if(canPlaySound)
		{
			if(!sound.isPlaying)
				sound.Play();
		}
	}
	
	private void playMusic(AudioSource music, float volume) {
		if(canPlayMusic)
		{
			// Volume is restored here because a fade-out leaves the source at 0.
			if(!music.isPlaying)
			{
				music.volume = volume;
				music.Play();
			}
		}	
	}
	
	public virtual void playMenuMusic() {
		if(!isMenuMusicPlaying)
		{
			isMenuMusicPlaying = true;
			isGameMusicPlaying = false;
			isHighScoreMusicPlaying = false;
			// Every mode switch sets fadeOutBg, so the current clip fades before the new one
			// starts.
			fadeOutBg = true;
		}
	}
	
	public virtual void playGameMusic() {
		if(!isGameMusicPlaying)
		{
			isMenuMusicPlaying = false;
			isGameMusicPlaying = true;
			isHighScoreMusicPlaying = false;
			fadeOutBg = true;
		}
	}
	
	public virtual void playHighScoreMusic() {
		if(!isHighScoreMusicPlaying)
		{
			isMenuMusicPlaying = false;
			isGameMusicPlaying = false;
			isHighScoreMusicPlaying = true;
			fadeOutBg = true;
		}
	}
	
	
	public virtual void fadeOutSound(AudioSource audio, float fadeTime)
	{
		if(audio.isPlaying)
		{	
			if(audio.volume > 0)
			{
				// Drops 0.025 per call, so from 0.3 the music is silent after 12 frames, whatever
				// the frame rate.
				audio.volume -= 0.025f;
			}
			// The fade request clears itself once volume reaches 0.
			fadeOutBg = audio.volume > 0;
		}
		if(audio.volume <= 0)
			audio.Pause();
		
	}
	
	
	public virtual void arkCellCollected() {
		
		// pitch up with collection of points
		if(Time.time - pointTime >= 0.5f)
		{
			// A pickup more than 0.5 s after the previous one restarts the pitch. Example: pickups
			// 0.2 s apart give pitches 1.05, 1.10, 1.15.
			pitchFactor = 1;
		}
		pointTime = Time.time;
		pitchFactor += 0.05f;
		pointAudio.pitch = pitchFactor;
		playSound(pointAudio);
		
		
	}
	
	public virtual void Main() {}
}
