/*
 * Lazily resolves one scene instance of T, creating a persistent GameObject named after T if none
 * exists. Once any instance of T is destroyed, its OnDestroy sets applicationIsQuitting, and
 * Instance returns null from then on for that T.
 */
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
			if (applicationIsQuitting)
			{
				return null;
			}
			lock (_lock)
			{
				if (object.ReferenceEquals(_instance, null))
				{
					_instance = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
					// When several objects of T exist, the first one found is returned without
					// being cached as created.
					if (UnityEngine.Object.FindObjectsOfType(typeof(T)).Length > 1)
					{
						return _instance;
					}
					// The Unity null check also treats destroyed objects as missing.
					if (_instance == null)
					{
						GameObject singletonObject = new GameObject();
						_instance = singletonObject.AddComponent<T>();
						singletonObject.name = typeof(T).ToString();
						UnityEngine.Object.DontDestroyOnLoad(singletonObject);
					}
				}
				return _instance;
			}
		}
	}

	protected virtual void OnDestroy()
	{
		applicationIsQuitting = true;
	}
}
