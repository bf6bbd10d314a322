/*
 * When the object named "GPS" is clicked, flips every child between active and inactive; any other
 * name does nothing.
 */
using UnityEngine;

public class AnimationGPSMenu : MonoBehaviour {

	public void OnMouseUpAsButton()
	{
		switch(gameObject.name)
		{
		case "GPS":
			for (int i = 0; i < this.transform.childCount; i++)
			{
				this.transform.GetChild(i).gameObject.SetActive(!this.transform.GetChild(i).gameObject.activeSelf);
			}
			break;
		}
	}
}
