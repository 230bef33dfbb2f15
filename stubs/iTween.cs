// Stand-in for the iTween plug-in: ScaleTo alone, tweening over frames as iTween's own component does.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float seconds, elapsed;
    bool running;

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.localScale;
        tween.to = scale;
        tween.seconds = time;
        tween.elapsed = 0f;
        tween.running = true;
    }

    void Update()
    {
        if (!running)
        {
            return;
        }
        elapsed += Time.deltaTime;
        running = elapsed < seconds;
        transform.localScale = running ? from + (to - from) * (elapsed / seconds) : to;
    }
}
