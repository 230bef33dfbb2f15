/*
 * Checks camera-relative movement, camera turning, billboarding and camera rig setup. Each test
 * adds the component to a bare GameObject, sets input axes and steps the engine, then compares
 * positions and directions to three decimals.
 */
using System;
using CustomJoystick;
using Examples.Scenes.TouchpadCamera;
using UnityEngine;
using UnityStandardAssets.Cameras;
using Xunit;

public class MovementTests : SceneTest
{
    [Fact]
    public void FourWayControllerMovesAlongTheStrongestAxisAndIgnoresNearZeroInput()
    {
        // The camera pitches 30 degrees down, yet input of 0.6 and 0.8 gives a flat move of 0.5
        // along z in 0.5 s: only the stronger axis counts, at one unit per second, and y stays 0.
        var camera = MainCamera(Quaternion.Euler(30f, 0f, 0f));
        var player = Make("Player");
        player.AddComponent<FourWayController>();

        Input.SetAxis("Horizontal", 0.6f);
        Input.SetAxis("Vertical", 0.8f);
        Engine.Step(0.5f);
        AssertVector(new Vector3(0f, 0f, 0.5f), player.transform.position);

        // Input of 0.001 counts as none, so the position stays put.
        Input.SetAxis("Horizontal", 0.001f);
        Input.SetAxis("Vertical", 0f);
        Engine.Step(0.5f);
        AssertVector(new Vector3(0f, 0f, 0.5f), player.transform.position);

        // Forward on the stick is forward for the view: a camera yawed to face +x moves it along +x.
        camera.transform.rotation = Quaternion.Euler(30f, 90f, 0f);
        Input.SetAxis("Vertical", 1f);
        Engine.Step(0.5f);
        AssertVector(new Vector3(0.5f, 0f, 0.5f), player.transform.position);
    }

    [Fact]
    public void RotateCameraTurnsTheOriginAboutItsUpAxis()
    {
        var turntable = Make("Turntable");
        turntable.AddComponent<RotateCamera>().OriginTransform = turntable.transform;

        Input.SetAxis("Horizontal", 1f);
        // Ten steps of 0.1 s at full input turn it 15 degrees, so forward ends at (sin 15°, 0, cos
        // 15°).
        Frames(10);

        AssertVector(new Vector3(MathF.Sin(15f * MathF.PI / 180f), 0f, MathF.Cos(15f * MathF.PI / 180f)), turntable.transform.forward);
    }

    [Fact]
    public void ThirdPersonControllerWalksAlongTheCameraAndFalls()
    {
        MainCamera(Quaternion.Euler(30f, 0f, 0f));
        var character = Make("Character");
        character.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        character.AddComponent<ThidPersonExampleController>();

        Engine.Step(0.5f);
        // With no input it still drops 9.81 × 0.5 = 4.905 and keeps facing +x; the next half
        // second adds the same drop, so the fall speed is constant.
        AssertVector(new Vector3(0f, -4.905f, 0f), character.transform.position);
        AssertVector(Vector3.right, character.transform.forward);

        Input.SetAxis("Vertical", 1f);
        Engine.Step(0.5f);
        AssertVector(new Vector3(0f, -9.81f, 0.5f), character.transform.position);
        // Forward input moves it 0.5 along the camera's flat forward, +z, and turns it to face
        // that way.
        AssertVector(Vector3.forward, character.transform.forward);
    }

    [Fact]
    public void BillBoardTakesTheMainCameraRotation()
    {
        var camera = MainCamera(Quaternion.Euler(30f, 45f, 0f));
        var billboard = Make("Billboard");
        billboard.AddComponent<BillBoard>();

        Engine.Step(0.1f);

        Assert.Equal(camera.transform.rotation, billboard.transform.rotation);
    }

    class Rig : PivotBasedCameraRig
    {
        /// <summary>
        /// Exposes the rig's protected fields so the test can read them.
        /// </summary>
        public Transform Camera => m_Cam;
        public Transform Pivot => m_Pivot;
    }

    [Fact]
    public void CameraRigFindsItsCameraAndTakesItsParentAsPivot()
    {
        var rigObject = Make("Rig");
        var pivot = Make("Pivot", rigObject);
        var camera = Make("Camera", pivot).AddComponent<Camera>();

        // No step follows, so the camera and pivot must be found as soon as the component is
        // added.
        var rig = rigObject.AddComponent<Rig>();

        Assert.Same(camera.transform, rig.Camera);
        Assert.Same(pivot.transform, rig.Pivot);
    }
}
