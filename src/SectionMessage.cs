/*
 * When a section starts, shows the configured message through GameManager.ShowInfo one second
 * later, using Invoke.
 */
using UnityEngine;

public class SectionMessage : MonoBehaviour {

    [Tooltip("The message to display when this section is approaching")]
    public string message;

    public void OnSectionStarted() {
        Invoke( "ShowMessage", 1f );
    }

    void ShowMessage() {
        GameManager.ShowInfo( message );
    }
}
