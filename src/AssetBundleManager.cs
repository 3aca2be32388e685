using UnityEngine;
using System.Collections;

/// <summary>
/// Downloads url + name and hands the download's error, null on success, to the function.
/// </summary>
public class AssetBundleManager : MonoBehaviour {

    public delegate void delegateDownLoaded(string error);

    public string url;

    public IEnumerator LoadAssetBundle(string name, delegateDownLoaded function) {
        WWW www = new WWW(url + name);
        yield return www;

        function(www.error);
    }
}
