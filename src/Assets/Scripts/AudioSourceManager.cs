using System;
using UnityEngine;

public class AudioSourceManager : MonoBehaviour
{
	private void Awake()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("Audio");
		if (array.Length > 1)
		{
			UnityEngine.Object.Destroy(base.gameObject, 0f);
		}
		else
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}
		Debug.Log(Screen.width + "   " + Screen.height);
	}

	public void PlayButtonVoice()
	{
		base.transform.GetChild(0).GetComponent<AudioSource>().Play(1uL);
	}

	public void PlayMoveEndVoice()
	{
		base.transform.GetChild(1).GetComponent<AudioSource>().Play(1uL);
	}

	public void PlayVectoryVoice()
	{
		base.transform.GetChild(2).GetComponent<AudioSource>().Play(2uL);
		GC.Collect();
	}

	public void PlayErrorVoice()
	{
		base.transform.GetChild(3).GetComponent<AudioSource>().Play(0uL);
	}

	public void PlayBackVoice()
	{
		base.transform.GetChild(4).GetComponent<AudioSource>().Play(0uL);
	}

	public void PlayZhangjieVoice()
	{
		base.transform.GetChild(5).GetComponent<AudioSource>().Play(0uL);
	}

	public void VoiceOpen()
	{
		base.transform.GetComponent<AudioSource>().volume = 1f;
		base.transform.GetChild(0).GetComponent<AudioSource>().volume = 1f;
		base.transform.GetChild(1).GetComponent<AudioSource>().volume = 1f;
		base.transform.GetChild(2).GetComponent<AudioSource>().volume = 1f;
		base.transform.GetChild(3).GetComponent<AudioSource>().volume = 1f;
		base.transform.GetChild(4).GetComponent<AudioSource>().volume = 1f;
		base.transform.GetChild(5).GetComponent<AudioSource>().volume = 1f;
	}

	public void VoiceClose()
	{
		base.transform.GetComponent<AudioSource>().volume = 0f;
		base.transform.GetChild(0).GetComponent<AudioSource>().volume = 0f;
		base.transform.GetChild(1).GetComponent<AudioSource>().volume = 0f;
		base.transform.GetChild(2).GetComponent<AudioSource>().volume = 0f;
		base.transform.GetChild(3).GetComponent<AudioSource>().volume = 0f;
		base.transform.GetChild(4).GetComponent<AudioSource>().volume = 0f;
		base.transform.GetChild(5).GetComponent<AudioSource>().volume = 0f;
	}
}
