using System;
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static object _lock = new object();

	private static T _instance;

	private static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (Singleton<T>.applicationIsQuitting)
			{
				return (T)null;
			}
			lock (Singleton<T>._lock)
			{
				if (object.ReferenceEquals(Singleton<T>._instance, null))
				{
					Singleton<T>._instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
					if (UnityEngine.Object.FindObjectsOfType(typeof(T)).Length > 1)
					{
						return Singleton<T>._instance;
					}
					if (Singleton<T>._instance == null)
					{
						GameObject gameObject = new GameObject();
						Singleton<T>._instance = gameObject.AddComponent<T>();
						gameObject.name = typeof(T).ToString();
						UnityEngine.Object.DontDestroyOnLoad(gameObject);
					}
				}
				return Singleton<T>._instance;
			}
		}
	}

	protected virtual void OnDestroy()
	{
		Singleton<T>.applicationIsQuitting = true;
	}
}
