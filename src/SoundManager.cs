using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource Source;
	public AudioClip Au_1011, Au_1012, Au_1013, Au_1014;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Plays the clip once while sound is on (m_Sound 1).
	/// </summary>
	public void PlayAudio(AudioClip clip)
	{
		if (GameStatic.m_Sound == 1)
			Source.PlayOneShot(clip);
	}
}
