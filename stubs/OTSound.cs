// Stands in for OTSound of the third-party 2D framework that OTSounds.cs comes from; it is not that
// framework's code. A sound takes a clip from OTSounds and is driven by OTSounds.Update's messages.
using UnityEngine;

public class OTSound
{
	public enum MessageType { HasDelay, Play, Wait, Playing, Repeat, Destroy, Expired }
	
	public int tick;
	public bool isPlaying;
	public float delay;
	public int repeats;
	/// <summary>
	/// The longest time it may play, in seconds; 0 is no limit.
	/// </summary>
	public float duration;
	
	private OTSoundClip clip;
	private float playTime;
	private float totalTime;
	
	/// <summary>
	/// Takes the clip of that name, in any case, and joins the sounds that OTSounds plays.
	/// </summary>
	public OTSound(string name)
	{
		clip = OTSounds.instance.lookup[name.ToLower()];
		OTSounds.instance.sounds.Add(this);
	}
	
	public bool ready { get { return clip.ready; } }
	
	public bool _boolMessage(MessageType type)
	{
		return _boolMessage(type, 0);
	}
	
	public bool _boolMessage(MessageType type, float deltaTime)
	{
		switch (type)
		{
			case MessageType.HasDelay:
				return delay > 0;
			case MessageType.Wait:
				delay -= deltaTime;
				return true;
			case MessageType.Play:
				playTime = 0;
				isPlaying = true;
				return true;
			case MessageType.Playing:
				playTime += deltaTime;
				totalTime += deltaTime;
				isPlaying = playTime < clip.clip.length;
				return isPlaying;
			case MessageType.Repeat:
				if (repeats <= 0) return false;
				repeats--;
				return _boolMessage(MessageType.Play);
			case MessageType.Expired:
				return duration > 0 && totalTime > duration;
			case MessageType.Destroy:
				isPlaying = false;
				OTSounds.instance.sounds.Remove(this);
				return true;
		}
		return false;
	}
}
