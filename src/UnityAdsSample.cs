using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Demonstrates how to use Unity Ads in a Unity project.
/// </summary>
public class UnityAdsSample : MonoBehaviour {
  // Use this for initialization
  void Start () {
    // Survives scene loads so pending coroutines keep running.
    Object.DontDestroyOnLoad(gameObject);
    Advertisement.Initialize("YOUR_GAME_ID", false);
  }
  
  // Update is called once per frame
  void Update () {
   
  }

  public void ShowUnityVideo() {
    StartCoroutine(ShowAdWhenReady());
  }

  System.Collections.IEnumerator ShowAdWhenReady() {
    // Polls each frame without timeout until an ad is ready.
    while (!Advertisement.isReady(null)) {
      yield return null;
    }

   Advertisement.Show();
  }
}
