using UnityEngine;

public class CommonMethods
{
    /// <summary>
    /// Writes through Debug.Log only while GameConstants.IsLogsEnabled is set.
    /// </summary>
    public static void Log(string message)
    {
        if (GameConstants.IsLogsEnabled)
        {
            Debug.Log(message);
        }
    }
}
