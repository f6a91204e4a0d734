/*
 * Plays a video file from the StreamingAssets folder: it sets this object's VideoPlayer url to the
 * combined path and calls Play. If there is no VideoPlayer component, it does nothing.
 */
using UnityEngine;
using UnityEngine.Video;
using System.IO;

public class VidPlayer : MonoBehaviour
{
    [SerializeField]
    private string videoFileName;


    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// The parameter shadows the serialized videoFileName field, which this method does not read.
    /// </summary>
    public void PlayVideo(string videoFileName)
    {

        VideoPlayer videoPlayer = GetComponent<VideoPlayer>();


        if (videoPlayer)
        {
            string videoPath = Path.Combine(Application.streamingAssetsPath, videoFileName);

            Debug.Log(videoPath);
            videoPlayer.url = videoPath;
            videoPlayer.Play();
        }

    }
}
