/*
 * Info screen whose exit plays a click and returns after 0.5 seconds.
 */
using UnityEngine;

public class InfoMenu : MenuScreen
{
    public void ExitInfo()
    {
        SoundManager.PlaySfx("ButtonPress");
        GameManager.MenuSystem.GoBack(0.5f, null);
    }
}
