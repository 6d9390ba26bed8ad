/*
 * Keeps one audio object alive across scenes and plays sound effects by fixed child index. Each of
 * children 0 to 5 holds one AudioSource, and the root holds another. VoiceOpen and VoiceClose
 * switch all seven on or off by setting their volume to 1 or 0.
 */
using System;
using UnityEngine;

public class AudioSourceManager : MonoBehaviour
{
	private void Awake()
	{
		// The search finds this object too if it is tagged Audio, so more than one result means an
		// earlier copy already exists, and this copy destroys itself.
		GameObject[] audios = GameObject.FindGameObjectsWithTag("Audio");
		if (audios.Length > 1)
		{
			UnityEngine.Object.Destroy(gameObject, 0f);
		}
		else
		{
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		Debug.Log(Screen.width + "   " + Screen.height);
	}

	public void PlayButtonVoice()
	{
		// The argument to Play is a delay measured in samples. The children under this transform
		// must stay in this order, because every method picks its source by index.
		transform.GetChild(0).GetComponent<AudioSource>().Play(1uL);
	}

	public void PlayMoveEndVoice()
	{
		transform.GetChild(1).GetComponent<AudioSource>().Play(1uL);
	}

	public void PlayVectoryVoice()
	{
		transform.GetChild(2).GetComponent<AudioSource>().Play(2uL);
		// Forces a garbage collection right after the victory sound starts playing.
		GC.Collect();
	}

	public void PlayErrorVoice()
	{
		transform.GetChild(3).GetComponent<AudioSource>().Play(0uL);
	}

	public void PlayBackVoice()
	{
		transform.GetChild(4).GetComponent<AudioSource>().Play(0uL);
	}

	public void PlayZhangjieVoice()
	{
		transform.GetChild(5).GetComponent<AudioSource>().Play(0uL);
	}

	public void VoiceOpen()
	{
		// The root's own AudioSource and all six children are set to the same volume, which is why
		// VoiceClose mirrors this method exactly.
		transform.GetComponent<AudioSource>().volume = 1f;
		transform.GetChild(0).GetComponent<AudioSource>().volume = 1f;
		transform.GetChild(1).GetComponent<AudioSource>().volume = 1f;
		transform.GetChild(2).GetComponent<AudioSource>().volume = 1f;
		transform.GetChild(3).GetComponent<AudioSource>().volume = 1f;
		transform.GetChild(4).GetComponent<AudioSource>().volume = 1f;
		transform.GetChild(5).GetComponent<AudioSource>().volume = 1f;
	}

	public void VoiceClose()
	{
		transform.GetComponent<AudioSource>().volume = 0f;
		transform.GetChild(0).GetComponent<AudioSource>().volume = 0f;
		transform.GetChild(1).GetComponent<AudioSource>().volume = 0f;
		transform.GetChild(2).GetComponent<AudioSource>().volume = 0f;
		transform.GetChild(3).GetComponent<AudioSource>().volume = 0f;
		transform.GetChild(4).GetComponent<AudioSource>().volume = 0f;
		transform.GetChild(5).GetComponent<AudioSource>().volume = 0f;
	}
}
