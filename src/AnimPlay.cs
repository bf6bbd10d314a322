/*
 * Plays a named Animator state on request: OnPlay starts the state named in playName, and OnClose
 * the one in closeName, each through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class AnimPlay : MonoBehaviour {

    public Animator uIMotion;

    public string playName;
    public string closeName;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPlay()
    {
        StartCoroutine(Play());
    }

    public void OnClose()
    {
        StartCoroutine(Close());
    }

    IEnumerator Play()
    {
        uIMotion.Play(playName);
        // Nothing follows this wait, so it delays neither the animation nor the caller.
        yield return new WaitForSeconds(1);
    }

    IEnumerator Close()
    {
        uIMotion.Play(closeName);
        yield return new WaitForSeconds(1);
    }
}
