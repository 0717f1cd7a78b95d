/*
 * Loads the scene named in nextSceneName, either when this object's collider is clicked or through
 * a call to LoadNextScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour
{
    public string nextSceneName = "Level1";

    private void OnMouseDown()
    {
        LoadNextScene();
    }

    public void LoadNextScene()
    {
        SceneManager.LoadScene(nextSceneName);
    }
}
