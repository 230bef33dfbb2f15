/*
 * Pulses the object's x and y scale between 1 - limit and 1 + limit at intensity units per second,
 * shrinking first. Disabling the component restores a scale of 1.
 */
using UnityEngine;



public class ScaleAnimation : MonoBehaviour
{
    float scale;
    public float intensity = 1f;
    public float limit = 1f;
    float direction = -1f;

    void Start()
    {
        scale = transform.localScale.x;
    }
    void Update()
    {
        scale += direction * intensity * Time.deltaTime;
        // With limit 0.2 the scale bounces between 0.8 and 1.2.
        if (scale > 1f + limit)
        {
            scale = 1f + limit;
            direction = -1f;
        }

        else if (scale < 1f - limit)
        {
            scale = 1f - limit;
            direction = 1f;
        }
        transform.localScale = new Vector3(scale, scale, 1f);
    }
    void OnDisable()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
