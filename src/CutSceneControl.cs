/*
 * When the attached VideoPlayer reaches the end of its clip, loads the scene whose build index is
 * NextSceneToShow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;


public class CutSceneControl : MonoBehaviour
{
    public int NextSceneToShow; 

    void Start()
    {
        GetComponent<VideoPlayer>().loopPointReached += GoToNextScene;
    }

    private void GoToNextScene(VideoPlayer vp)
    {
        SceneManager.LoadScene(NextSceneToShow);
    }
}
