using UnityEngine;

/// <summary>
/// Background music player, on "Music": plays one of its clips by name through its AudioSource.
/// </summary>
[System.Serializable]
public class MusicControl : MonoBehaviour
{
	public static MusicControl instance;
	
	// While true the music plays muted (the comic reader mutes its own music too).
	public static bool musicDisabled;
	
	public AudioClip[] tracks;
	
	// Name of the track playing now.
	public string currentTrack;
	
	public virtual void Awake()
	{
		instance = this;
	}
	
	/// <summary>
	/// An unknown name leaves the current track playing.
	/// </summary>
	public virtual void playTrack(string trackName)
	{
		for(int i = 0; i < tracks.Length; i++)
		{
			if(tracks[i].name == trackName)
			{
				currentTrack = trackName;
				audio.mute = musicDisabled;
				audio.clip = tracks[i];
				audio.Play();
				return;
			}
		}
	}
}
