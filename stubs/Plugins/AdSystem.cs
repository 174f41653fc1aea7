// Stand-in for the video-ad service: a video plays only when one is ready (a count that only a test sets).
using UnityEngine;

public class AdSystem : MonoBehaviour
{
	public enum AdEventType { NO_VIDEOS, FINISHED }
	public delegate void AdEventHandler(AdEventType type);
	public event AdEventHandler AdEvent;

	public static AdSystem Instance;
	/// <summary>Videos ready to play; none by default.</summary>
	public static int VideosReady;

	void Awake()
	{
		Instance = this;
	}

	public void showAdd()
	{
		AdEventType result = VideosReady > 0 ? AdEventType.FINISHED : AdEventType.NO_VIDEOS;
		if (VideosReady > 0) VideosReady--;
		if (AdEvent != null) AdEvent(result);
	}
}
