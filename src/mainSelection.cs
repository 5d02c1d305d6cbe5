/*
 * Handles dragging and tapping on one item of a selection strip, sharing all state through the
 * Singleton<GV> instance. OnDragStart sets the dragging flag, records the touch x and stores a
 * DraggingDone flag in PlayerPrefs. While the flag is set, Update writes the horizontal offset
 * from that start into extrDir every frame, and OnDragEnd clears the flag. A tap maps the object's
 * name, Sprite1 to Sprite24, to selectedMouth and then loads talkingScene.
 */
using UnityEngine;

public class mainSelection : MonoBehaviour
{
	void Update()
	{
		if (Singleton<GV>.Instance.isExtDragging)
		{
			// Example: the drag started at x=300 and the finger is now at 250, so extrDir becomes
			// -50, meaning movement to the left.
			Singleton<GV>.Instance.extrDir = UICamera.lastTouchPosition.x - Singleton<GV>.Instance.startXsmallImage;
		}
	}

	void OnDragStart()
	{
		Singleton<GV>.Instance.isExtDragging = true;
		// This script only ever sets the key to 1; it records that a drag has happened at least
		// once.
		PlayerPrefs.SetInt("DraggingDone", 1);
		Singleton<GV>.Instance.startXsmallImage = UICamera.lastTouchPosition.x;
	}

	void OnDragEnd()
	{
		Singleton<GV>.Instance.isExtDragging = false;
	}

	void OnClick()
	{
		
		// Names must match exactly. An object with any other name leaves selectedMouth unchanged,
		// but the scene still loads below.
		if (this.gameObject.name == "Sprite1")
		{
			Singleton<GV>.Instance.selectedMouth = 1;
		}
		else if (this.gameObject.name == "Sprite2")
		{
			Singleton<GV>.Instance.selectedMouth = 2;
		}
		else if (this.gameObject.name == "Sprite3")
		{
			Singleton<GV>.Instance.selectedMouth = 3;
		}
		else if (this.gameObject.name == "Sprite4")
		{
			Singleton<GV>.Instance.selectedMouth = 4;
		}
		else if (this.gameObject.name == "Sprite5")
		{
			Singleton<GV>.Instance.selectedMouth = 5;
		}
		else if (this.gameObject.name == "Sprite6")
		{
			Singleton<GV>.Instance.selectedMouth = 6;
		}
		else if (this.gameObject.name == "Sprite7")
		{
			Singleton<GV>.Instance.selectedMouth = 7;
		}
		else if (this.gameObject.name == "Sprite8")
		{
			Singleton<GV>.Instance.selectedMouth = 8;
		}
		else if (this.gameObject.name == "Sprite9")
		{
			Singleton<GV>.Instance.selectedMouth = 9;
		}
		else if (this.gameObject.name == "Sprite10")
		{
			Singleton<GV>.Instance.selectedMouth = 10;
		}
		else if (this.gameObject.name == "Sprite11")
		{
			Singleton<GV>.Instance.selectedMouth = 11;
		}
		else if (this.gameObject.name == "Sprite12")
		{
			Singleton<GV>.Instance.selectedMouth = 12;
		}
		else if (this.gameObject.name == "Sprite13")
		{
			Singleton<GV>.Instance.selectedMouth = 13;
		}
		else if (this.gameObject.name == "Sprite14")
		{
			Singleton<GV>.Instance.selectedMouth = 14;
		}
		else if (this.gameObject.name == "Sprite15")
		{
			Singleton<GV>.Instance.selectedMouth = 15;
		}
		else if (this.gameObject.name == "Sprite16")
		{
			Singleton<GV>.Instance.selectedMouth = 16;
		}
		else if (this.gameObject.name == "Sprite17")
		{
			Singleton<GV>.Instance.selectedMouth = 17;
		}
		else if (this.gameObject.name == "Sprite18")
		{
			Singleton<GV>.Instance.selectedMouth = 18;
		}
		else if (this.gameObject.name == "Sprite19")
		{
			Singleton<GV>.Instance.selectedMouth = 19;
		}
		else if (this.gameObject.name == "Sprite20")
		{
			Singleton<GV>.Instance.selectedMouth = 20;
		}
		else if (this.gameObject.name == "Sprite21")
		{
			Singleton<GV>.Instance.selectedMouth = 21;
		}
		else if (this.gameObject.name == "Sprite22")
		{
			Singleton<GV>.Instance.selectedMouth = 22;
		}
		else if (this.gameObject.name == "Sprite23")
		{
			Singleton<GV>.Instance.selectedMouth = 23;
		}
		else if (this.gameObject.name == "Sprite24")
		{
			Singleton<GV>.Instance.selectedMouth = 24;
		}

		// This runs for every tap. The chosen number is left in the shared GV instance for the
		// next scene.
		Application.LoadLevel("talkingScene");
	}
}
