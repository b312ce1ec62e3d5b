/*
 * At start, fetches a tab-separated reply from a test script and logs its first field. It then
 * logs the second field parsed as an int and doubled, so 21 logs 42.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class Webtest : MonoBehaviour
{

    private IEnumerator Start()
    {
        WWW request = new WWW("http://game-server.example/sql/webtest.php");
        yield return request;
        string[] webResults = request.text.Split('\t');
        Debug.Log(webResults[0]);
        int webNumber = int.Parse(webResults[1]);
        webNumber *= 2;
        Debug.Log(webNumber);
    }


  
}
