using UnityEngine;

/// <summary>
/// The base of the menu screens that the MenuSystem shows and hides.
/// </summary>
public class MenuScreen : MonoBehaviour
{
}
