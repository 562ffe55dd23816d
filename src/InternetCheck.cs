/*
 * Probes each configured URI in order with a GET request and reports connectivity through the
 * callback and by setting res on the linked Check. The first request without a network error
 * reports true and ends the coroutine. Each failing URI reports false before the next one is
 * tried, so the callback can run several times. With an empty list nothing is reported and res
 * keeps its value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class InternetCheck : MonoBehaviour
{
    public Check check;

    [SerializeField] private string[] uris;

    /// <summary>
    /// Tries the URIs in turn and stops at the first that answers.
    /// </summary>
    public IEnumerator Checking(Action<bool> callback)
    {
        foreach (string uri in uris)
        {
            using UnityWebRequest request = UnityWebRequest.Get(uri);
            yield return request.SendWebRequest();

            Debug.Log("{GameLog} => [InternetCheck] - Check \n + URI: " + uri + "\n Network Error: " + request.isNetworkError);
            // Only network-level failures count, so a reply with an HTTP error status such as 404
            // still counts as connected.
            if (!request.isNetworkError)
            {

                callback(true);
                check.res = true;
                yield break;
            }
            else
            {
                callback(false);
                check.res = false;
            }

        }
    }
}
