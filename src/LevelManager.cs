/*
 * Handles scene navigation. Loading a named scene or the next one by build index first resets
 * Bricks.breakableCount to zero, and BrickDestroyed advances once that count is zero or below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
  
	public LevelManager()
	{
		
	}
	public void LoadLevel(string name)
	{
		Bricks.breakableCount = 0;
		SceneManager.LoadScene(name);
	}

	public void QuitRequest()
	{
		Application.Quit();
	}

	public void LoadNextLevel()
	{
		Bricks.breakableCount = 0;
		SceneManager.LoadScene( SceneManager.GetActiveScene().buildIndex + 1);
	}

	public void BrickDestroyed()
	{
		if(Bricks.breakableCount <= 0) {
		
			LoadNextLevel ();
		}
	}
}
