/*
 * Shows one of screens at a time and steps back along the screens it came from: Start hides all
 * and shows the first, GoTo pushes the current one on history before switching, and GoBack pops
 * after a delay in a coroutine. Start must run before GoTo, as current is null until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one menu screen at a time, starting with the first, and remembers the way back.
/// </summary>
public class MenuSystem : MonoBehaviour
{
    public MenuScreen[] screens;

    private MenuScreen current;
    private readonly Stack<MenuScreen> history = new Stack<MenuScreen>();

    void Start()
    {
        foreach (MenuScreen screen in screens)
        {
            screen.gameObject.SetActive(false);
        }
        current = screens[0];
        current.gameObject.SetActive(true);
    }

    public void GoTo(MenuScreen screen)
    {
        history.Push(current);
        current.gameObject.SetActive(false);
        current = screen;
        current.gameObject.SetActive(true);
    }

    public void GoBack(float delay, Action onComplete = null)
    {
        StartCoroutine(GoBackAfter(delay, onComplete));
    }

    IEnumerator GoBackAfter(float delay, Action onComplete)
    {
        yield return new WaitForSeconds(delay);
        // With an empty history the screen stays as it is, yet onComplete still runs.
        if (history.Count > 0)
        {
            current.gameObject.SetActive(false);
            current = history.Pop();
            current.gameObject.SetActive(true);
        }
        if (onComplete != null)
        {
            onComplete();
        }
    }
}
