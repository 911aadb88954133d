/*
 * Forwards a UI stop click to the running movie controller, if any.
 */
using UnityEngine;

public class UIMovieSceneCtrl : MonoBehaviour 
{
    public void OnClickStop()
    {
        if (MovieSceneCtrl.m_Intance != null)
        {
            MovieSceneCtrl.m_Intance.StopMovie();
        }
    }
}
