// Stand-in for an ad network, shared by the interstitial and video stand-ins of the `Unity` builder type: each placement
// key it is started with has an ad one second (simulated time) after the start and after each show.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class StandInAdNetwork : MonoBehaviour
{
    protected const float Seconds = 1f;

    readonly HashSet<string> ready = new HashSet<string>();
    readonly HashSet<string> started = new HashSet<string>();

    /// <summary>What the log lines call the ads ("interstitial", "video").</summary>
    protected abstract string Kind { get; }

    protected abstract void StatusDidUpdate(string placementKey, bool isReady);

    /// <summary>Starts loading the placement unless it was started before; false then.</summary>
    protected bool StartPlacement(string placementKey)
    {
        if (!started.Add(placementKey))
        {
            return false;
        }
        StartCoroutine(Load(placementKey));
        return true;
    }

    protected bool IsReady(string placementKey)
    {
        return ready.Contains(placementKey);
    }

    /// <summary>Shows the ad of a ready placement: the show runs, and the next ad loads after it.</summary>
    protected void Show(string place, string placementKey, IEnumerator show)
    {
        if (ready.Remove(placementKey))
        {
            Debug.Log("[stand-in " + Kind + "] showing " + placementKey + " at " + place);
            StatusDidUpdate(placementKey, false);
            StartCoroutine(ShowThenLoad(placementKey, show));
        }
    }

    IEnumerator ShowThenLoad(string placementKey, IEnumerator show)
    {
        yield return show;
        Debug.Log("[stand-in " + Kind + "] done " + placementKey);
        yield return Load(placementKey);
    }

    IEnumerator Load(string placementKey)
    {
        yield return new WaitForSeconds(Seconds);
        ready.Add(placementKey);
        Debug.Log("[stand-in " + Kind + "] ready: " + placementKey);
        StatusDidUpdate(placementKey, true);
    }
}
