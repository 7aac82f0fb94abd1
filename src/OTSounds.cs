/*
 * A singleton component keeps a name-keyed table of audio clips and drives a list of active sounds
 * once per frame. Awake registers itself as the instance and, only in play mode, loads each clip
 * and indexes it by lowercased name, keeping the first clip for a duplicate name. Update clamps
 * the volume and applies mute to the global listener. It then steps each ready sound through
 * delay, play, repeat and destroy by sending it messages.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class OTSounds : MonoBehaviour {
	
	public bool mute;
	public OTSoundClip[] soundClips;
	public float volume = 1.0f;	
	public Dictionary<string, OTSoundClip> lookup = new Dictionary<string, OTSoundClip>();
	public List<OTSound> sounds = new List<OTSound>();		
	
	static private OTSounds _instance;
	static public OTSounds instance { get { return _instance; } }
	
	void Awake()
	{	
		_instance = this;
		
		if (Application.isPlaying)
		{
			if (soundClips != null)
			{
				for(int _i = 0; _i < soundClips.Length; _i++)
				{
					soundClips[_i].Load();
					if (!lookup.ContainsKey(soundClips[_i].name.ToLower())) lookup.Add(soundClips[_i].name.ToLower(), soundClips[_i]);
				}
			}
		}
	}
	
	void Update()
	{
		// The clamp runs every frame, in edit mode too, before the value reaches AudioListener.
		if (volume < 0) volume = 0;
		if (volume > 1) volume = 1;

		if (Application.isPlaying)
		{
			float _vol = mute ? 0 : volume;
			// The listener is written only when its volume differs from the target value, not on
			// every frame.
			if (_vol != AudioListener.volume) AudioListener.volume = _vol;
		}
		
		int i = 0;
		while (i < sounds.Count) 
		{			
			OTSound _sound = sounds[i];				
			
			if (_sound.ready)
			{	
				// Tick 0 only increments the counter, and continue without advancing i handles the
				// same sound again at once, so it reaches the tick 1 start in this same frame.
				if (_sound.tick == 0)
				{
					_sound.tick++;
					continue;
				}
				else if (_sound.tick == 1) 
				{
					if (!_sound._boolMessage(OTSound.MessageType.HasDelay))
					{
						_sound._boolMessage(OTSound.MessageType.Play);
					}
				}
				
				_sound.tick++;
				
				if (_sound._boolMessage(OTSound.MessageType.HasDelay)) 
				{ 
					_sound._boolMessage(OTSound.MessageType.Wait, Time.deltaTime); 
					
					if (!_sound._boolMessage(OTSound.MessageType.HasDelay))
					{
						_sound._boolMessage(OTSound.MessageType.Play); 
					}
				}
				else
				{
					_sound._boolMessage(OTSound.MessageType.Playing, Time.deltaTime);	
					
					if (!_sound.isPlaying)
					{
						if (!_sound._boolMessage(OTSound.MessageType.Repeat))
						{
							_sound._boolMessage(OTSound.MessageType.Destroy);
							continue;
						}
					}
					else if (_sound._boolMessage(OTSound.MessageType.Expired))
					{
						_sound._boolMessage(OTSound.MessageType.Destroy);
						continue;
					}
				}
				
				i++;
			}
			else
			{
				i++;
			}
		}
	}
}

[System.Serializable]
public class OTSoundClip
{
	public string name;
	public AudioClip clip;
	public string url = string.Empty;
	
	public bool ready
	{
		get
		{
			// Only a clip loaded from a url can be not ready; a clip set with an empty url counts
			// as ready at once.
			if (url != string.Empty) return clip.isReadyToPlay;
			else return true;
		}
	}
	
	public void Load()
	{
		if (url != string.Empty)
		{
			WWW _audio = new WWW(url);
			clip = _audio.GetAudioClip(false, true);
		}
	}				
}
