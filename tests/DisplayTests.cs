/*
 * Tests the display scripts by building small scenes with the SceneTest helpers and stepping the
 * engine frame by frame. The pinch tests put touches on the screen before each step and read the
 * camera's field of view or orthographic size. The pulse and filler-bar tests read the object's
 * localScale after a set number of frames or right after a call. Touches are set again before
 * every step, because the engine clears them when a step ends.
 */
using System;
using UnityEngine;
using Xunit;

public class DisplayTests : SceneTest
{
    /// <summary>
    /// Both zoom values start at 15, so each case can also check that the value for the mode not in
    /// use stays unchanged.
    /// </summary>
    static Camera ZoomCamera(bool orthographic = false)
    {
        var holder = Make("CameraHolder");
        holder.AddComponent<TouchCamera2>().isOrthographic = orthographic;
        var camera = Make("MainCamera", holder).AddComponent<Camera>();
        camera.fieldOfView = 15f;
        camera.orthographicSize = 15f;
        return camera;
    }

    // Two fingers 100 apart that were 80 apart a frame ago.
    static readonly Touch[] Spread =
    {
        new Touch { position = new Vector2(100f, 100f), deltaPosition = new Vector2(-10f, 0f) },
        new Touch { position = new Vector2(200f, 100f), deltaPosition = new Vector2(10f, 0f) }
    };

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PinchZoomLowersTheFieldOfViewOrOrthographicSizeDownToMinZoom(bool orthographic)
    {
        var camera = ZoomCamera(orthographic);

        Input.touches = Spread;
        Engine.Step(0.1f);
        Assert.Equal(5f, orthographic ? camera.orthographicSize : camera.fieldOfView, 3);

        // The spread is set again because the last step cleared it. The second pinch must bottom
        // out at 1 instead of going lower.
        Input.touches = Spread;
        Engine.Step(0.1f);
        Assert.Equal(1f, orthographic ? camera.orthographicSize : camera.fieldOfView, 3);
        Assert.Equal(15f, orthographic ? camera.fieldOfView : camera.orthographicSize, 3);
    }

    [Fact]
    public void PinchZoomIgnoresOneFingerAndTouchesOverTheInterface()
    {
        var camera = ZoomCamera();

        // A single finger is not a pinch. After that, the interface flag makes the two-finger
        // spread count as over the UI, so the field of view must stay 15.
        Input.touches = new[] { Spread[0] };
        Engine.Step(0.1f);
        GameConstants.IsPointerOverGameObject = true;
        Input.touches = Spread;
        Engine.Step(0.1f);

        Assert.Equal(15f, camera.fieldOfView, 3);
    }

    [Fact]
    public void PulseTurnsBackAtItsBoundsAndResetsWhenDisabled()
    {
        var pulse = Make("Pulse");
        pulse.transform.localScale = new Vector3(1f, 1f, 3f);
        var animation = pulse.AddComponent<ScaleAnimation>();
        animation.limit = 0.5f;

        // With starting scale (1, 1, 3) and limit 0.5, the asserted values fit a change of 0.3 per
        // frame clamped to 1 ± limit: 0.7 then 0.5, then 0.8, 1.1, 1.4 and 1.5, then 1.2. z
        // reaching 1 shows that all three axes share one value.
        Frames(2, 0.3f);
        Assert.Equal(0.5f, pulse.transform.localScale.x, 3);
        Assert.Equal(1f, pulse.transform.localScale.z, 3);
        Frames(4, 0.3f);
        Assert.Equal(1.5f, pulse.transform.localScale.y, 3);
        Frames(1, 0.3f);
        Assert.Equal(1.2f, pulse.transform.localScale.x, 3);

        // Disabling alone must return the scale to 1, with no frame stepped.
        pulse.SetActive(false);
        Assert.Equal(1f, pulse.transform.localScale.x, 3);
    }

    static FillerBar Bar(float min, float max, string text)
    {
        var bar = Make("HealthBar").AddComponent<FillerBar>();
        bar.min = min;
        bar.max = max;
        bar.valueText = Make("HealthText").AddComponent<TextMesh>();
        bar.valueText.text = text;
        return bar;
    }

    [Fact]
    public void FillerBarTweensToTheClampedFractionOverTwoSeconds()
    {
        var bar = Bar(0f, 200f, "");

        // A value of 50 in a range of 0 to 200 is 0.25. The 0.625 after ten frames lies halfway
        // from the starting scale of 1, and ten more frames finish the tween.
        bar.updateBar(50f);
        Frames(10);
        Assert.Equal(0.625f, bar.transform.localScale.x, 3);
        Frames(10);
        Assert.Equal(0.25f, bar.transform.localScale.x, 3);

        // 300 is above max, so the target is clamped to a full bar of 1.
        bar.updateBar(300f);
        Frames(20);
        Assert.Equal(1f, bar.transform.localScale.x, 3);
    }

    [Fact]
    public void FillerBarReadsItsTextAndInvertsOnRequest()
    {
        var bar = Bar(0f, 100f, "25%");

        // No frame is stepped here, so this call must set the scale at once. "25%" of 0 to 100
        // gives 0.25, and the inverted call gives 1 − 0.25.
        bar.updateBar();
        Assert.Equal(0.25f, bar.transform.localScale.x, 3);
        bar.updateBar(true);
        Assert.Equal(0.75f, bar.transform.localScale.x, 3);

        // With a range of zero width, the scale must stay where it was, at 0.75.
        bar.min = bar.max;
        bar.valueText.text = "40";
        bar.updateBar();
        Assert.Equal(0.75f, bar.transform.localScale.x, 3);

        // Text that is not a number must make the call throw a FormatException.
        bar.valueText.text = "full";
        Assert.Throws<FormatException>(() => bar.updateBar());
    }
}
