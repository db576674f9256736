/*
 * Loads a scene by build index asynchronously and logs when the load finishes.
 */
using UnityEngine;
using System.Collections;

// обертка для асинхронной загрузки сцены
public class AsyncLoader : MonoBehaviour
{
	private AsyncOperation async;

	void Start ()
	{
		// Keeping the object across loads stops the running coroutine from dying when the old
		// scene unloads.
		DontDestroyOnLoad (this);
	}

	public void LoadScene(int _id)
	{
		StartCoroutine (ALoadScene(_id));
	}

	public IEnumerator ALoadScene(int _id)
	{
		async = Application.LoadLevelAsync(_id);
		while(!async.isDone)
		{
			yield return null;
		}

		Debug.Log ("Loading complete");
	}

	void Update () 
	{
	
	}
}
