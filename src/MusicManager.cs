/*
 * Keeps two audio sources, one for music and one for sounds. Start mutes them from GameData's
 * static flags, so GameData.Init must run first, and then starts the music.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	static MusicManager sInstance;

	public static MusicManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = GameObject.Find("MusicManager").GetComponent<MusicManager>();
			return sInstance;
		}
	}

	public AudioClip m_winAudio;
	public AudioClip m_loseAudio;
	public AudioSource m_MusicSource;
	public AudioSource m_SoundSource;

	void Awake()
	{
		sInstance = this;
	}

	void Start()
	{
		SetMusicMute(!GameData.IsMusicON);
		SetSoundMute(!GameData.IsSoundON);
		m_MusicSource.Play();
	}

	public void SetMusicMute(bool mute)
	{
		m_MusicSource.mute = mute;
	}

	public void SetSoundMute(bool mute)
	{
		m_SoundSource.mute = mute;
	}

	public void PlaySound(AudioClip clip)
	{
		// PlayOneShot lets clips overlap, and the source's mute flag applies to them.
		m_SoundSource.PlayOneShot(clip);
	}
}
