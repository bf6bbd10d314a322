/*
 * The settings screen's exit handler plays the button sound, then tells the menu system to go
 * back.
 */
using UnityEngine;

public class ExitMenu: MenuScreen
{
    public void ExitSettings()
    {
        SoundManager.PlaySfx("ButtonPress");
        GameManager.MenuSystem.GoBack(0.5f, null);
    }
}
