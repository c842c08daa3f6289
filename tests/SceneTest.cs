using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on a new install: nothing saved, an ad ready, no scene asked for.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        AudioListener.pause = false;
        move.gameover = false;
        prioritysolider.mandied = false;
        SceneManager.asked = null;
    }

    /// <summary>Runs the commands as the example reads them, and returns the loaded script.</summary>
    protected static T Play<T>(params string[] commands) where T : MonoBehaviour
    {
        foreach (var command in commands)
            Host.Command(command);
        return (T)Host.script;
    }

    protected static int Saved(string key) => PlayerPrefs.GetInt(key);
}
