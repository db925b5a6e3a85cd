// Stand-in for the EMTransition screen transition effect (no renderer): Play() fires onTransitionComplete after `duration` of unscaled time.
using UnityEngine;
using UnityEngine.Events;

public class EMTransition : MonoBehaviour
{
    public float duration = 0.5f;
    public UnityEvent onTransitionComplete = new UnityEvent();

    bool playing;
    float elapsed;
    int startFrame;

    public void Play()
    {
        playing = true;
        elapsed = 0f;
        startFrame = Time.frameCount;
    }

    void Update()
    {
        if (!playing || Time.frameCount == startFrame)
        {
            return;
        }
        elapsed += Time.unscaledDeltaTime;
        if (elapsed >= duration)
        {
            playing = false;
            onTransitionComplete.Invoke();
        }
    }
}
