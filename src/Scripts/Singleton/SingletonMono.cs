using System;
using UnityEngine;

public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	private static object _lock = new object();

	private static T _instance;

	private static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (SingletonMono<T>.applicationIsQuitting)
			{
				return (T)null;
			}
			lock (SingletonMono<T>._lock)
			{
				if (object.ReferenceEquals(SingletonMono<T>._instance, null))
				{
					SingletonMono<T>._instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
					if (UnityEngine.Object.FindObjectsOfType(typeof(T)).Length > 1)
					{
						return SingletonMono<T>._instance;
					}
					if (SingletonMono<T>._instance == null)
					{
						GameObject gameObject = new GameObject();
						SingletonMono<T>._instance = gameObject.AddComponent<T>();
						gameObject.name = typeof(T).ToString();
						UnityEngine.Object.DontDestroyOnLoad(gameObject);
					}
				}
				return SingletonMono<T>._instance;
			}
		}
	}

	protected virtual void OnDestroy()
	{
		SingletonMono<T>.applicationIsQuitting = true;
	}
}
