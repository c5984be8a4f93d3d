/*
 * Loads the Scene_1_Movie scene once accumulated frame time passes one second; on Android, a held
 * Escape key quits the app.
 */
using UnityEngine;

public class CSplash : MonoBehaviour
{
	private float timeToStart = 0;

	void Update ()
	{
		timeToStart += Time.deltaTime;

		if (timeToStart > 1){
			Application.LoadLevel("Scene_1_Movie");
		}

		if (Application.platform == RuntimePlatform.Android)
        {
	 		if (Input.GetKey(KeyCode.Escape))
	        {
	            Application.Quit();
	            return;
	        }
        }
	}
}
