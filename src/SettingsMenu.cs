/*
 * Settings screen whose exit action plays a click and goes back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsMenu : MenuScreen
{
    public void ExitSettings()
    {
        SoundManager.PlaySfx("ButtonPress");
        GameManager.MenuSystem.GoBack(0.5f);
    }
}
