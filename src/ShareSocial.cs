/*
 * Shares a screenshot with a record message on Android. ShareMe sets iswork, and Update then
 * starts ShareScreenshot. The coroutine grabs the screen, writes it as a PNG under
 * Application.persistentDataPath, and hands the file and text to an Android send intent through
 * the Java bridge. It clears iswork when it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShareSocial : MonoBehaviour
{
    public bool iswork = false;
    public string ApplicationLink = "https://play.google.com/store/apps/details?id=com.dornera.overground"; 
    public string Title = "Overground";
    public string Description = "My new record! ";

    void Start()
    {
        iswork = false;
    }

    void Update()
    {
        if (iswork == true) {        
            StartCoroutine(ShareScreenshot());
        }
    }
    public void ShareMe(){
        iswork = true;
    }
    public IEnumerator ShareScreenshot()
    {
        string shareText = "Overground\n";
        string gameLink = "My new record! " + GameManager.RecordDistance + " meters" + "\n" + "https://play.google.com/store/apps/details?id=com.dornera.overground";
        // Pixels are read only after the frame has finished rendering, so the capture waits for
        // the end of the frame.
        yield return new WaitForEndOfFrame();
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        // ReadPixels copies the whole screen, from the bottom-left corner, into a texture of the
        // same size.
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        // The file name comes from the local time down to the second, so two shares in the same
        // second write to the same file.
        string destination = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        
        System.IO.File.WriteAllBytes(destination, dataToSave);

        // In the editor the PNG is still written, but no intent is sent.
        if(!Application.isEditor){
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            // The intent refers to the saved PNG through a file URI built from its full path.
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + gameLink);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
            // A later setType replaces the earlier one, so the intent is sent as image/png.
            intentObject.Call<AndroidJavaObject>("setType", "image/png");

            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);

        }
        iswork = false;
    }
}
