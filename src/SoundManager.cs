/*
 * Central audio controller. It applies two volume levels saved in PlayerPrefs: one for the
 * sound-effect sources and one for the music sources. Each source's volume is the saved level
 * times its own maxVolume cap. The menu sliders write these levels, and gameplay calls play
 * one-shot clips, loop the engine with a variable pitch, and mute groups of sources at level end.
 * Awake registers the newest instance as the singleton, destroying any older one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs a source with a cap that scales the global volume, letting one source stay quieter than
/// the others at the same setting.
/// </summary>
[System.Serializable]
public class SoundConfig{
	public AudioSource m_AudioSource;
	public float maxVolume = 1;
}

public class SoundManager : MonoBehaviour{

	public static SoundManager instance=null;

	/// <summary>
	/// Effect sources with no AudioSource assigned are skipped by setAudio, MuteSounds and
	/// MuteSound.
	/// </summary>
	public List<SoundConfig> _AudioSources;
	/// <summary>
	/// The music methods use each entry's source directly, so every entry here is expected to have
	/// one assigned.
	/// </summary>
	public SoundConfig[] _MusicAudioSources;

	//--------------- Sound / Music Buttons In Main Menu--
	[Space(5)]
	[Header("Sound/ Music Buttons in MainMenu Settings")]
	public GameObject SoundsSlider;
	public GameObject MusicSlider;
	//--------------- For Game lay-------------------------

	[Space(5)]
	[Header("For Gameplay Sounds")]
	public AudioClip AchievementSound;
	public AudioClip LevelCompleteClip;
	public AudioClip LevelFailClip;
	public AudioClip TimesUpClip;
	public AudioClip PressureBrakeClip;

	[Space(5)]
	public AudioSource SoundAudioSource;
	public AudioSource MusicAudioSource;

	public AudioSource PressureBrakeAudioSource;
	public AudioSource TrainEngineAudioSource;

	public bool isPressureBrake=false;

	private bool shouldDestroyOnLoad = true;

	void Awake()
	{
		// The parameterless overload never calls DontDestroyOnLoad, so this object is not kept
		// across scene loads.
		MakeSingleton ();
	}

	public void MakeSingleton()
	{
		if (instance == null) {
			instance = this;
		} else {
			if (instance != this) {
				Destroy (instance.gameObject);
				instance = this;
			}
		}
	}

	public void MakeSingleton(bool _shouldDestroyOnLoad)
	{
		if (instance == null) {
			instance = this;
		} else {
			if (instance != this) {
				Destroy (instance.gameObject);
				instance = this;
			}
		}

		ShouldDestroyOnLoad = _shouldDestroyOnLoad;
	}

	public bool ShouldDestroyOnLoad
	{
		get { return shouldDestroyOnLoad; }
		set{
			shouldDestroyOnLoad = value;
			if (!shouldDestroyOnLoad) {
				DontDestroyOnLoad (gameObject);
			}
		}
	}
	// Use this for initialization
	void Start () {
		// On first run, both levels default to full volume, so later GetFloat calls always find a
		// stored value.
		if (!PlayerPrefs.HasKey("SoundVolume"))
		{
			PlayerPrefs.SetFloat("SoundVolume", 1);
		}
		if(!PlayerPrefs.HasKey("MusicVolume")){
			PlayerPrefs.SetFloat ("MusicVolume", 1);
		}
		// Volumes are applied before the sliders are synced; the sliders only mirror the stored
		// values.
		setAudio();
		setMusic();
		if (SoundsSlider){
			SoundsSlider.GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("SoundVolume");
		}
		if (MusicSlider){
			MusicSlider.GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("MusicVolume");
		}
	}

	// Update is called once per frame
	void Update () {
	}

	public void setAudio()
	{
		foreach (SoundConfig m_soundConfig in _AudioSources) {
			if (m_soundConfig.m_AudioSource) {
				// With SoundVolume 0.5 and maxVolume 0.8, the source gets volume 0.4.
				m_soundConfig.m_AudioSource.volume = PlayerPrefs.GetFloat ("SoundVolume") * m_soundConfig.maxVolume;
			}
		}
	}

	void SetObjectActive(GameObject m_object, bool shouldSetActive)
	{
		if (m_object == null) {
			return;
		}
		m_object.SetActive (shouldSetActive);
	}

	void setMusic(){
		foreach (SoundConfig m_musicSource in _MusicAudioSources) {
			m_musicSource.m_AudioSource.volume = PlayerPrefs.GetFloat ("MusicVolume") * m_musicSource.maxVolume;
		}
	}

	public void MuteSounds(bool shouldMute){
		foreach (SoundConfig m_soundConfig in _AudioSources) {
			if (m_soundConfig.m_AudioSource) {
				m_soundConfig.m_AudioSource.mute = shouldMute;
			}
		}
	}

	public void MuteMusicSounds(bool shouldMute){
		foreach (SoundConfig m_soundConfig in _MusicAudioSources) {
			m_soundConfig.m_AudioSource.mute = shouldMute;
		}
	}

	/// <summary>
	/// This is a solo toggle that inverts the flag for every other listed source: with shouldMute
	/// false, the given source is unmuted and all other effect sources are muted.
	/// </summary>
	public void MuteSound(AudioSource _source, bool shouldMute){
		foreach (SoundConfig m_audioSource in _AudioSources) {
			if (m_audioSource.m_AudioSource) {
				if (_source == m_audioSource.m_AudioSource) {
					m_audioSource.m_AudioSource.mute = shouldMute;
				} else {
					m_audioSource.m_AudioSource.mute = !shouldMute;
				}
			}
		}
	}

	public void playOneShot(AudioSource _audioSource,AudioClip _clip){
		_audioSource.PlayOneShot (_clip);
	}

	public void PlaySound(AudioSource _source, bool shouldPlay){
		if(_source==null){
			return;
		}

		if(shouldPlay){
			// The isPlaying check keeps repeated calls from restarting a clip that is already
			// playing.
			if (!_source.isPlaying) {	
				_source.Play ();
			}
		}else{
			_source.Stop ();
		}
	}

	/// <summary>
	/// Unlike Start, these four methods use the sliders without a null check, so they need the
	/// sliders assigned.
	/// </summary>
	public void TurnOnSounds(){
		SoundsSlider.GetComponent<Slider> ().value = 1;
		OnSoundValueChanged ();
	}

	public void TurnOffSounds(){
		SoundsSlider.GetComponent<Slider> ().value = 0;
		OnSoundValueChanged ();
	}

	public void TurnOnMusic(){
		MusicSlider.GetComponent<Slider> ().value = 1;
		OnMusicValueChanged ();
	}

	public void TurnOffMusic(){
		MusicSlider.GetComponent<Slider> ().value = 0;
		OnMusicValueChanged ();
	}

	/// <summary>
	/// Stores the slider value so it persists across runs, then reapplies it to every effect
	/// source.
	/// </summary>
	public void OnSoundValueChanged(){
		PlayerPrefs.SetFloat ("SoundVolume", SoundsSlider.GetComponent<Slider> ().value);
		setAudio ();
	}

	public void OnMusicValueChanged(){
		PlayerPrefs.SetFloat ("MusicVolume", MusicSlider.GetComponent<Slider> ().value);
		setMusic ();
	}
	//-----------------Game Play Sounds-------
	public void SetAchievementSound(){
		playOneShot (SoundAudioSource, AchievementSound);
	}

	public void SetHandBrakeSound(){
		// The clip fires only when the flag is set and the source is idle, so calls made every
		// frame do not stack.
		if(!PressureBrakeAudioSource.isPlaying && isPressureBrake){
			playOneShot (PressureBrakeAudioSource, PressureBrakeClip);
		}
	}

	/// <summary>
	/// While the engine is off, pitch falls 0.01 per call, so from 1.0 it takes about 100 calls to
	/// reach 0. The source keeps playing in both cases, and only its pitch changes.
	/// </summary>
	public void PlayTrainEngineSound(bool shouldPlay, float pitch){
		if (shouldPlay) {
			TrainEngineAudioSource.pitch = pitch;
		}else{
			if (TrainEngineAudioSource.pitch > 0) {
				TrainEngineAudioSource.pitch -= 0.01f;
			}
		}

		PlaySound (TrainEngineAudioSource, true);
	}

	public void SetLevelCompleteSound(){
		// All three end-of-level methods log LevelCompleteClip's name, so that clip must be
		// assigned even for a fail or time-up.
		Debug.Log ("More no: "+LevelCompleteClip.name);

		playOneShot (SoundAudioSource, LevelCompleteClip);

		// Music is silenced, then SoundAudioSource is unmuted while every other listed effect
		// source is muted, so only the completion clip is heard.
		MuteMusicSounds (true);
		MuteSound (SoundAudioSource, false);
	}

	public void SetLevelFailSound(){
		Debug.Log ("More no: "+LevelCompleteClip.name);

		playOneShot (SoundAudioSource, LevelFailClip);
		// A fail mutes only the music; effect sources keep playing.
		MuteMusicSounds (true);
	}

	public void SetTimesUpSound(){
		Debug.Log ("More no: "+LevelCompleteClip.name);

		playOneShot (SoundAudioSource, TimesUpClip);
		MuteMusicSounds (true);
	}
}
