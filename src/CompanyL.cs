/*
 * A menu screen whose exit handler plays the button sound and tells the menu system to go back.
 */
using UnityEngine;

public class CompanyL: MenuScreen
{
    public void ExitCompanyLogo()
    {
        SoundManager.PlaySfx("ButtonPress");
        GameManager.MenuSystem.GoBack(0.5f, null);
    }
}
