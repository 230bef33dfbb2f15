/*
 * Shows a value between min and max as the object's x scale, clamped to 0..1, with y and z kept.
 * One overload takes the value and tweens over two seconds. The other two parse valueText with "%"
 * removed and set the scale at once.
 */
using UnityEngine;

public class FillerBar : MonoBehaviour
{
    public float min;
    public float max;
    public float value;
    public TextMesh valueText;

    void Start()
    {

    }

    public void updateBar(float pValue)
    {
        value = pValue;

        float range = max - min;
        // When min equals max the division would be by zero, so the bar is left unchanged, though
        // value is still stored.
        if (range == 0)
        {
            return;
        }

        float fraction = (value - min) / range;

        if (fraction > 1)
        {
            fraction = 1;
        }

        if (fraction <= 0)
        {
            fraction = 0;
        }


        // With min 0, max 100 and pValue 25 the x scale tweens to 0.25, while 150 clamps to 1.
        iTween.ScaleTo(this.gameObject, new Vector3(fraction, transform.localScale.y, transform.localScale.z), 2f);
    }

    public void updateBar()
    {
        // float.Parse throws if the text is not a number once "%" is stripped.
        value = float.Parse(valueText.text.Replace("%", string.Empty));

        float range = max - min;
        if (range == 0)
        {
            return;
        }

        float fraction = (value - min) / range;

        if (fraction > 1)
        {
            fraction = 1;
        }

        if (fraction <= 0)
        {
            fraction = 0;
        }


        transform.localScale = new Vector3(fraction, transform.localScale.y, transform.localScale.z);
    }

    public void updateBar(bool inverse)
    {
        value = float.Parse(valueText.text.Replace("%", string.Empty));

        float range = max - min;
        if (range == 0)
        {
            return;
        }

        float fraction = (value - min) / range;

        if (fraction > 1)
        {
            fraction = 1;
        }

        if (fraction <= 0)
        {
            fraction = 0;
        }


        // Shows the remaining share, so 30 on a 0..100 range gives an x scale of 0.7.
        transform.localScale = new Vector3(1 - fraction, transform.localScale.y, transform.localScale.z);
    }

}
