/*
 * Gives tests a shared base: the constructor empties the engine's scene, and Dispose empties it
 * again and restores the captured settings, ad result and scene. Helpers build objects, run
 * frames, capture console output and compare vectors.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's scene and GameConstants are shared: each test starts from an empty scene and puts
// back what it set.
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so these snapshots hold the values from
    /// before Engine.Clear and before the test changes anything.
    /// </summary>
    readonly PlayerGameData playerData = GameConstants.PLAYER_DATA;
    readonly bool logsEnabled = GameConstants.IsLogsEnabled;
    readonly bool sandBoxMode = GameConstants.isSandBoxMode;
    readonly bool pointerOverGameObject = GameConstants.IsPointerOverGameObject;
    readonly string sceneName = SceneManager.GetActiveScene().name;

    protected SceneTest()
    {
        Engine.Clear();
    }

    public void Dispose()
    {
        Engine.Clear();
        GameConstants.PLAYER_DATA = playerData;
        GameConstants.IsLogsEnabled = logsEnabled;
        GameConstants.isSandBoxMode = sandBoxMode;
        GameConstants.IsPointerOverGameObject = pointerOverGameObject;
        // Reset so that a Skipped result set by one test does not carry into the next.
        Advertisement.nextResult = ShowResult.Finished;
        SceneManager.LoadScene(sceneName);
    }

    protected static GameObject Make(string name, GameObject parent = null)
    {
        var made = new GameObject(name);
        // A null parent leaves the object at the scene root.
        made.transform.parent = parent?.transform;
        return made;
    }

    protected static Camera MainCamera(Quaternion rotation)
    {
        var camera = Make("MainCamera");
        // Camera.main finds cameras by this tag, so components that look up the main camera get
        // this one.
        camera.tag = "MainCamera";
        camera.transform.rotation = rotation;
        return camera.AddComponent<Camera>();
    }

    protected static void Frames(int count, float seconds = 0.1f)
    {
        for (var i = 0; i < count; i++)
        {
            Engine.Step(seconds);
        }
    }

    protected static string Output(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // The console is put back even if the action throws; the exception then propagates and
            // no output is returned.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static void AssertVector(Vector3 expected, Vector3 actual)
    {
        // Three decimals absorb float error from the rotation maths.
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}
