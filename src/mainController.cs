/*
 * Spins a ring of 24 sprites around the vertical axis through the world origin. The ring follows
 * horizontal drags or an externally supplied drag offset, and otherwise drifts slowly in the last
 * drag direction. Every frame, Update computes one angle and passes it to ResetAndPossitionMouths,
 * which places all 24 sprites, derives each one's draw depth from its z, and animates the first
 * sprite in order sp1 to sp24 whose depth exceeds 347. At startup the scene tries once to show a
 * video ad, may show a rate prompt, and after delays loops a hand hint until the player first
 * drags. Popups pause the game through Time.timeScale and share the GV.popupInProgress flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class mainController : MonoBehaviour
{

	/// <summary>
	/// initialPossition is sp1's starting local position, and every sprite is reset to it before
	/// each rotation; handPosition is scratch space for placing the hint.
	/// </summary>
	Vector3 initialPossition, handPosition;
	/// <summary>
	/// Angles are in degrees. lastTempAngle is the base that a drag offset is added to, and it is
	/// refreshed only in Update's idle branch.
	/// </summary>
	float tempAngle, lastTempAngle;
	/// <summary>
	/// Each sprite is placed 15 degrees after the previous one, so the 24 together cover 360
	/// degrees. Each must carry UISprite and UISpriteAnimation components, which are fetched with
	/// GetComponent.
	/// </summary>
	public GameObject sp1, sp2, sp3, sp4, sp5, sp6, sp7, sp8, sp9, sp10, sp11, sp12;
	public GameObject sp13, sp14, sp15, sp16, sp17, sp18, sp19, sp20, sp21, sp22, sp23, sp24;
	/// <summary>
	/// mouthNumber must have a UILabel, which shows "NN/24" for the front sprite and stays hidden
	/// until Enabler runs; hand is the drag hint object.
	/// </summary>
	public GameObject mouthNumber, hand;
	int wheelCount, wheelShowCount;
	/// <summary>
	/// isDragging is true between OnDragStart and OnDragEnd or OnClick; dragDirectionIsRight picks
	/// the idle drift direction.
	/// </summary>
	bool rotationIsAllowed, isDragging, dragDirectionIsRight;
	/// <summary>
	/// startX is the touch x at drag start; tempDir is the pixel distance moved since then.
	/// </summary>
	float tempDir, startX;
	/// <summary>
	/// Both cameras are forced to the same aspect ratio in Start.
	/// </summary>
	public Camera cam, mainCam;

	// Use this for initialization
	void Awake ()
	{
		// Stops all running LeanTween tweens and delayed calls before this scene schedules its
		// own.
		LeanTween.cancelAll (false);
		// Clears the shared drag state so the first Update takes the idle branch.
		Singleton<GV>.Instance.isExtDragging = false;
		Singleton<GV>.Instance.extrDir = 0f;
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
		// A stored -1 disables sound. A missing key reads as 1, and any other value also enables
		// sound.
		if (PlayerPrefs.GetInt ("isSoundEnable", 1) == -1) {
			Singleton<GV>.Instance.soundIsEnabled = false;
		} else {
			Singleton<GV>.Instance.soundIsEnabled = true;
		}
	}
	void Start ()
	{
		// Must run before the first ResetAndPossitionMouths, because every sprite is reset to this
		// position.
		initialPossition = sp1.transform.localPosition;
		ResetAndPossitionMouths (0);
		tempAngle = 0;
		lastTempAngle = 0;
		Singleton<GV>.Instance.openingCount++;
		// Fixes both cameras at 1.666… (5:3) whatever the screen shape.
		cam.aspect = 1.66666666f;
		mainCam.aspect = 1.66666666f;
		// Enabler runs 3.3 seconds later and starts the hint timer.
		Invoke ("Enabler", 3.3f);
		ShowVideoAds ();
		ShowRatePopupIfRequired ();
	}	

	void ShowVideoAds ()
	{
		// The flag is set before Show, so the ad is requested only once. Until an ad is ready,
		// this method re-schedules itself every second.
		if (!Singleton<GV>.Instance.doneWithVideoAds) {
			if (Advertisement.isReady ()) {
				Singleton<GV>.Instance.doneWithVideoAds = true;
				var options = new ShowOptions ();
				options.pause = true;
				// The show result is only logged and changes nothing.
				options.resultCallback = (ShowResult result) => {
					Debug.Log (result.ToString ());
				};
				Advertisement.Show (null, options);
			} else {
				LeanTween.delayedCall (1f, ShowVideoAds);
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// A local drag wins only while no external drag is active. If both are active, the idle
		// branch runs.
		if (isDragging && !Singleton<GV>.Instance.isExtDragging) {
			tempDir = UICamera.lastTouchPosition.x - startX;
			// Each pixel turns the ring by -0.36 degrees. For example, a 250 px drag to the right
			// gives lastTempAngle - 90. Because lastTempAngle is frozen during the drag, the angle
			// tracks the finger from where the drag began.
			tempAngle = lastTempAngle + (tempDir * -360f / 1000f);
			ResetAndPossitionMouths (tempAngle);
			// A zero offset counts as a left drag.
			if (tempDir > 0)
				dragDirectionIsRight = true;
			else
				dragDirectionIsRight = false;
		} else if (Singleton<GV>.Instance.isExtDragging && !isDragging) {
			// The external offset is scaled exactly like a pixel drag offset.
			tempAngle = lastTempAngle + (Singleton<GV>.Instance.extrDir * -360f / 1000f);
			ResetAndPossitionMouths (tempAngle);
			if (Singleton<GV>.Instance.extrDir > 0)
				dragDirectionIsRight = true;
			else
				dragDirectionIsRight = false;
		} else {
			// The drift is 0.12 degrees per frame and is not scaled by deltaTime, so speed depends
			// on frame rate (7.2 degrees per second at 60 fps). A right drag lowered the angle, so
			// drifting down keeps the same direction.
			if (dragDirectionIsRight) {
				tempAngle -= 0.12f;
			} else {
				tempAngle += 0.12f;
			}
			// Saving here makes the next drag start from the ring's current angle.
			lastTempAngle = tempAngle;
			ResetAndPossitionMouths (tempAngle);
		}
		// Escape opens an exit confirmation and freezes Time.timeScale. Update still runs at a
		// time scale of zero, so the per-frame drift continues while the dialog is open.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			AndroidDialog dialog = AndroidDialog.Create ("Confirm !!", "Do you really want to exit?");
			dialog.addEventListener ("complete", OnDialogPopUpClose);
			Time.timeScale = 0.0f;
		}
	}

	/// <summary>
	/// Unregisters itself so the dialog's "complete" event is handled once, restores time, releases
	/// the shared popup flag, and quits only on "YES".
	/// </summary>
	private void OnDialogPopUpClose (UnionAssets.FLE.CEvent e)
	{
		(e.dispatcher as AndroidDialog).removeEventListener ("complete", OnDialogPopUpClose);
		string cur_button = e.data.ToString ();
		Time.timeScale = 1.0f;
		Singleton<GV>.Instance.popupInProgress = false;
		if (cur_button == "YES") {
			Application.Quit ();		
		}
	}

	/// <summary>
	/// Resetting every position first makes the result depend only on theeta rather than
	/// accumulating rotations. RotateAround uses world point zero and world up.
	/// </summary>
	void ResetAndPossitionMouths (float theeta)
	{
		sp1.transform.localPosition = initialPossition;
		sp2.transform.localPosition = initialPossition;
		sp3.transform.localPosition = initialPossition;
		sp4.transform.localPosition = initialPossition;
		sp5.transform.localPosition = initialPossition;
		sp6.transform.localPosition = initialPossition;
		sp7.transform.localPosition = initialPossition;
		sp8.transform.localPosition = initialPossition;
		sp9.transform.localPosition = initialPossition;
		sp10.transform.localPosition = initialPossition;
		sp11.transform.localPosition = initialPossition;
		sp12.transform.localPosition = initialPossition;
		sp13.transform.localPosition = initialPossition;
		sp14.transform.localPosition = initialPossition;
		sp15.transform.localPosition = initialPossition;
		sp16.transform.localPosition = initialPossition;
		sp17.transform.localPosition = initialPossition;
		sp18.transform.localPosition = initialPossition;
		sp19.transform.localPosition = initialPossition;
		sp20.transform.localPosition = initialPossition;
		sp21.transform.localPosition = initialPossition;
		sp22.transform.localPosition = initialPossition;
		sp23.transform.localPosition = initialPossition;
		sp24.transform.localPosition = initialPossition;

		// Sprite n goes to (n - 1) * 15 + theeta degrees; with theeta 0, sp7 sits at 90 and sp13
		// at 180.
		sp1.transform.RotateAround (Vector3.zero, Vector3.up, 0 + theeta);
		// RotateAround also turns the object's orientation, so rotation is reset to keep each
		// sprite upright while only its position moves.
		sp1.transform.rotation = Quaternion.identity;
		// The cast happens before negating, so z = -350.6 truncates to -350 and gives depth 350.
		// Nearer, more negative z draws on top.
		sp1.GetComponent<UISprite> ().depth = (int)(sp1.transform.localPosition.z) * (-1);
		sp2.transform.RotateAround (Vector3.zero, Vector3.up, 15f + theeta);
		sp2.transform.rotation = Quaternion.identity;
		sp2.GetComponent<UISprite> ().depth = ((int)(sp2.transform.localPosition.z)) * (-1);
		sp3.transform.RotateAround (Vector3.zero, Vector3.up, 30f + theeta);
		sp3.transform.rotation = Quaternion.identity;
		sp3.GetComponent<UISprite> ().depth = ((int)(sp3.transform.localPosition.z)) * (-1);
		sp4.transform.RotateAround (Vector3.zero, Vector3.up, 45f + theeta);
		sp4.transform.rotation = Quaternion.identity;
		sp4.GetComponent<UISprite> ().depth = (int)(sp4.transform.localPosition.z) * (-1);
		sp5.transform.RotateAround (Vector3.zero, Vector3.up, 60f + theeta);
		sp5.transform.rotation = Quaternion.identity;
		sp5.GetComponent<UISprite> ().depth = (int)(sp5.transform.localPosition.z) * (-1);
		sp6.transform.RotateAround (Vector3.zero, Vector3.up, 75f + theeta);
		sp6.transform.rotation = Quaternion.identity;
		sp6.GetComponent<UISprite> ().depth = (int)(sp6.transform.localPosition.z) * (-1);
		sp7.transform.RotateAround (Vector3.zero, Vector3.up, 90f + theeta);
		sp7.transform.rotation = Quaternion.identity;
		sp7.GetComponent<UISprite> ().depth = (int)(sp7.transform.localPosition.z) * (-1);
		sp8.transform.RotateAround (Vector3.zero, Vector3.up, 105f + theeta);
		sp8.transform.rotation = Quaternion.identity;
		sp8.GetComponent<UISprite> ().depth = (int)(sp8.transform.localPosition.z) * (-1);
		sp9.transform.RotateAround (Vector3.zero, Vector3.up, 120f + theeta);
		sp9.transform.rotation = Quaternion.identity;
		sp9.GetComponent<UISprite> ().depth = (int)(sp9.transform.localPosition.z) * (-1);
		sp10.transform.RotateAround (Vector3.zero, Vector3.up, 135f + theeta);
		sp10.transform.rotation = Quaternion.identity;
		sp10.GetComponent<UISprite> ().depth = (int)(sp10.transform.localPosition.z) * (-1);
		sp11.transform.RotateAround (Vector3.zero, Vector3.up, 150f + theeta);
		sp11.transform.rotation = Quaternion.identity;
		sp11.GetComponent<UISprite> ().depth = (int)(sp11.transform.localPosition.z) * (-1);
		sp12.transform.RotateAround (Vector3.zero, Vector3.up, 165f + theeta);
		sp12.transform.rotation = Quaternion.identity;
		sp12.GetComponent<UISprite> ().depth = (int)(sp12.transform.localPosition.z) * (-1);
		sp13.transform.RotateAround (Vector3.zero, Vector3.up, 180f + theeta);
		sp13.transform.rotation = Quaternion.identity;
		sp13.GetComponent<UISprite> ().depth = (int)(sp13.transform.localPosition.z) * (-1);
		sp14.transform.RotateAround (Vector3.zero, Vector3.up, 195f + theeta);
		sp14.transform.rotation = Quaternion.identity;
		sp14.GetComponent<UISprite> ().depth = (int)(sp14.transform.localPosition.z) * (-1);
		sp15.transform.RotateAround (Vector3.zero, Vector3.up, 210f + theeta);
		sp15.transform.rotation = Quaternion.identity;
		sp15.GetComponent<UISprite> ().depth = (int)(sp15.transform.localPosition.z) * (-1);
		sp16.transform.RotateAround (Vector3.zero, Vector3.up, 225f + theeta);
		sp16.transform.rotation = Quaternion.identity;
		sp16.GetComponent<UISprite> ().depth = (int)(sp16.transform.localPosition.z) * (-1);
		sp17.transform.RotateAround (Vector3.zero, Vector3.up, 240f + theeta);
		sp17.transform.rotation = Quaternion.identity;
		sp17.GetComponent<UISprite> ().depth = (int)(sp17.transform.localPosition.z) * (-1);
		sp18.transform.RotateAround (Vector3.zero, Vector3.up, 255f + theeta);
		sp18.transform.rotation = Quaternion.identity;
		sp18.GetComponent<UISprite> ().depth = (int)(sp18.transform.localPosition.z) * (-1);
		sp19.transform.RotateAround (Vector3.zero, Vector3.up, 270f + theeta);
		sp19.transform.rotation = Quaternion.identity;
		sp19.GetComponent<UISprite> ().depth = (int)(sp19.transform.localPosition.z) * (-1);
		sp20.transform.RotateAround (Vector3.zero, Vector3.up, 285f + theeta);
		sp20.transform.rotation = Quaternion.identity;
		sp20.GetComponent<UISprite> ().depth = (int)(sp20.transform.localPosition.z) * (-1);
		sp21.transform.RotateAround (Vector3.zero, Vector3.up, 300f + theeta);
		sp21.transform.rotation = Quaternion.identity;
		sp21.GetComponent<UISprite> ().depth = (int)(sp21.transform.localPosition.z) * (-1);
		sp22.transform.RotateAround (Vector3.zero, Vector3.up, 315f + theeta);
		sp22.transform.rotation = Quaternion.identity;
		sp22.GetComponent<UISprite> ().depth = (int)(sp22.transform.localPosition.z) * (-1);
		sp23.transform.RotateAround (Vector3.zero, Vector3.up, 330f + theeta);
		sp23.transform.rotation = Quaternion.identity;
		sp23.GetComponent<UISprite> ().depth = (int)(sp23.transform.localPosition.z) * (-1);
		sp24.transform.RotateAround (Vector3.zero, Vector3.up, 345f + theeta);
		sp24.transform.rotation = Quaternion.identity;
		sp24.GetComponent<UISprite> ().depth = (int)(sp24.transform.localPosition.z) * (-1);
		// Only the first sprite in this chain with depth above 347 is handled, so a lower index
		// wins if two qualify. If none qualify, nothing changes this frame.
		if (sp1.GetComponent<UISprite> ().depth > 347) {	
			sp1.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "01/24";
			// The next sprite in the ring is stopped and shown on its first frame, "2_1".
			sp2.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp2.GetComponent<UISprite> ().spriteName = "2_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				// lastEntertained keeps the sound from being rescheduled every frame while the
				// same sprite stays in front. When sound is off it is not updated, so the first
				// front sprite after sound comes back on still plays.
				if (lastEntertained != 1) {
					lastEntertained = 1;
					// The sound plays 0.8 seconds later. If the front sprite changes twice within
					// that time, both calls still fire.
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp2.GetComponent<UISprite> ().depth > 347) {	
			sp2.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "02/24";
			sp3.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp3.GetComponent<UISprite> ().spriteName = "3_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 2) {
					lastEntertained = 2;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp3.GetComponent<UISprite> ().depth > 347) {	
			sp3.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "03/24";
			sp4.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp4.GetComponent<UISprite> ().spriteName = "4_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 3) {
					lastEntertained = 3;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp4.GetComponent<UISprite> ().depth > 347) {	
			sp4.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "04/24";
			sp5.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp5.GetComponent<UISprite> ().spriteName = "5_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 4) {
					lastEntertained = 4;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp5.GetComponent<UISprite> ().depth > 347) {	
			sp5.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "05/24";
			sp6.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp6.GetComponent<UISprite> ().spriteName = "6_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 5) {
					lastEntertained = 5;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp6.GetComponent<UISprite> ().depth > 347) {	
			sp6.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "06/24";
			sp7.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp7.GetComponent<UISprite> ().spriteName = "7_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 6) {
					lastEntertained = 6;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp7.GetComponent<UISprite> ().depth > 347) {	
			sp7.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "07/24";
			sp8.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp8.GetComponent<UISprite> ().spriteName = "8_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 7) {
					lastEntertained = 7;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp8.GetComponent<UISprite> ().depth > 347) {	
			sp8.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "08/24";
			sp9.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp9.GetComponent<UISprite> ().spriteName = "9_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 8) {
					lastEntertained = 8;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp9.GetComponent<UISprite> ().depth > 347) {	
			sp9.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "09/24";
			sp10.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp10.GetComponent<UISprite> ().spriteName = "10_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 9) {
					lastEntertained = 9;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp10.GetComponent<UISprite> ().depth > 347) {	
			sp10.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "10/24";
			sp11.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp11.GetComponent<UISprite> ().spriteName = "11_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 10) {
					lastEntertained = 10;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp11.GetComponent<UISprite> ().depth > 347) {	
			sp11.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "11/24";
			sp12.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp12.GetComponent<UISprite> ().spriteName = "12_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 11) {
					lastEntertained = 11;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp12.GetComponent<UISprite> ().depth > 347) {	
			sp12.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "12/24";
			sp13.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp13.GetComponent<UISprite> ().spriteName = "13_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 12) {
					lastEntertained = 12;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp13.GetComponent<UISprite> ().depth > 347) {	
			sp13.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "13/24";
			sp14.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp14.GetComponent<UISprite> ().spriteName = "14_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 13) {
					lastEntertained = 13;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp14.GetComponent<UISprite> ().depth > 347) {	
			sp14.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "14/24";
			sp15.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp15.GetComponent<UISprite> ().spriteName = "15_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 14) {
					lastEntertained = 14;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp15.GetComponent<UISprite> ().depth > 347) {	
			sp15.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "15/24";
			sp16.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp16.GetComponent<UISprite> ().spriteName = "16_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 15) {
					lastEntertained = 15;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp16.GetComponent<UISprite> ().depth > 347) {	
			sp16.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "16/24";
			sp17.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp17.GetComponent<UISprite> ().spriteName = "17_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 16) {
					lastEntertained = 16;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp17.GetComponent<UISprite> ().depth > 347) {	
			sp17.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "17/24";
			sp18.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp18.GetComponent<UISprite> ().spriteName = "18_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 17) {
					lastEntertained = 17;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp18.GetComponent<UISprite> ().depth > 347) {	
			sp18.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "18/24";
			sp19.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp19.GetComponent<UISprite> ().spriteName = "19_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 18) {
					lastEntertained = 18;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp19.GetComponent<UISprite> ().depth > 347) {	
			sp19.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "19/24";
			sp20.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp20.GetComponent<UISprite> ().spriteName = "20_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 19) {
					lastEntertained = 19;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp20.GetComponent<UISprite> ().depth > 347) {	
			sp20.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "20/24";
			sp21.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp21.GetComponent<UISprite> ().spriteName = "21_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 20) {
					lastEntertained = 20;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp21.GetComponent<UISprite> ().depth > 347) {	
			sp21.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "21/24";
			sp22.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp22.GetComponent<UISprite> ().spriteName = "22_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 21) {
					lastEntertained = 21;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp22.GetComponent<UISprite> ().depth > 347) {	
			sp22.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "22/24";
			sp23.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp23.GetComponent<UISprite> ().spriteName = "23_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 22) {
					lastEntertained = 22;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp23.GetComponent<UISprite> ().depth > 347) {	
			sp23.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "23/24";
			sp24.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp24.GetComponent<UISprite> ().spriteName = "24_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 23) {
					lastEntertained = 23;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		} else if (sp24.GetComponent<UISprite> ().depth > 347) {	
			sp24.GetComponent<UISpriteAnimation> ().framesPerSecond = 10;
			mouthNumber.GetComponent<UILabel> ().text = "24/24";
			sp1.GetComponent<UISpriteAnimation> ().framesPerSecond = 0;
			sp1.GetComponent<UISprite> ().spriteName = "1_1";
			if (Singleton<GV>.Instance.soundIsEnabled) {
				if (lastEntertained != 24) {
					lastEntertained = 24;
					LeanTween.delayedCall (0.8f, PlaySoundAfterSomeTime);
				}
			}
		}
	}

	void PlaySoundAfterSomeTime ()
	{
		// Plays the AudioSource reached through this component's audio property.
		audio.Play ();
	}

	/// <summary>
	/// A press without a drag also ends dragging, so Update returns to idle.
	/// </summary>
	void OnClick ()
	{
		isDragging = false;
	}

	void OnDragStart ()
	{	
		// This persistent key stops the hand hint in this and every later session.
		PlayerPrefs.SetInt ("DraggingDone", 1);
		isDragging = true;
		// Baseline for tempDir in Update.
		startX = UICamera.lastTouchPosition.x;
	}

	void OnDragEnd ()
	{ 
		// On the next frame Update drifts from the current tempAngle and stores it as the new
		// base.
		isDragging = false;
	}

	void Enabler ()
	{
		rotationIsAllowed = true;
		// Reveals the counter label, hidden until 3.3 seconds after Start.
		mouthNumber.SetActive (true);
		// The first hint appears 3 seconds after Enabler, 6.3 seconds after Start.
		LeanTween.delayedCall (3f, HandAnim1);
	}

	void HandAnim1 ()
	{
		// Runs only while the DraggingDone key is missing. The hand slides from x -77 to 77 in 1.2
		// seconds, then HandAnim2 hides it and calls back after 1.2 seconds, repeating every 2.4
		// seconds until a drag sets the key.
		if (PlayerPrefs.GetInt ("DraggingDone", -1) == -1) {
			handPosition = hand.transform.localPosition;
			handPosition.x = -77;
			hand.transform.localPosition = handPosition;
			hand.SetActive (true);
			LeanTween.moveLocalX (hand, 77, 1.2f).setOnComplete (HandAnim2);
		}
	}

	void HandAnim2 ()
	{
		// Hides the hand between passes; HandAnim1 repositions it before showing it again.
		hand.SetActive (false);
		LeanTween.delayedCall (1.2f, HandAnim1);
	}

	void ShowRatePopupIfRequired ()
	{
		// Skipped while another popup holds the shared flag. The flag is cleared in
		// OnRatePopUpClose or OnDialogPopUpClose.
		if (!Singleton<GV>.Instance.popupInProgress) {
			Singleton<GV>.Instance.popupInProgress = true;
			System.DateTime currentTime = System.DateTime.Now;
			// The saved date is a DateTime.ToBinary string. When the key is missing, the default
			// is the current time, so the difference below is exactly zero ticks.
			System.DateTime oldDate = System.DateTime.FromBinary (System.Convert.ToInt64 (PlayerPrefs.GetString ("sysString", currentTime.ToBinary ().ToString ())));
			System.TimeSpan diffrence = currentTime.Subtract (oldDate);
			// Shows the prompt when no date is saved or more than 7 whole days have passed; for
			// example, 8 days gives Days 8 and the date is re-saved. In the zero-tick case nothing
			// is saved here, so the prompt returns at each Start until OnRatePopUpClose stores a
			// date.
			if (diffrence.Days > 7 || diffrence.Ticks == 0) {
				if (diffrence.Ticks == 0) {	
					AndroidRateUsPopUp rateUsPopUp = AndroidRateUsPopUp.Create ("Rate Us", rateText, rateUrl);
					rateUsPopUp.addEventListener ("complete", OnRatePopUpClose);
					Time.timeScale = 0.0f;
				} else {
					AndroidRateUsPopUp rateUsPopUp = AndroidRateUsPopUp.Create ("Rate Us", rateText, rateUrl);
					rateUsPopUp.addEventListener ("complete", OnRatePopUpClose);
					Time.timeScale = 0.0f;
					PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary ().ToString ());
				}
			}
		}
	}

	/// <summary>
	/// Unregisters itself, unfreezes time and releases the shared popup flag.
	/// </summary>
	private void OnRatePopUpClose (UnionAssets.FLE.CEvent e)
	{ 
		(e.dispatcher as AndroidRateUsPopUp).removeEventListener ("complete", OnRatePopUpClose);
		string cur_button = e.data.ToString ();
		Time.timeScale = 1.0f;
		Singleton<GV>.Instance.popupInProgress = false;
		// Only "RATED" or "DECLINED" restart the 7-day wait; any other result leaves the saved
		// date unchanged.
		if (cur_button == "RATED" || cur_button == "DECLINED") {
			PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary ().ToString ());		
		}
	}
	/// <summary>
	/// Text and store link passed to AndroidRateUsPopUp.Create.
	/// </summary>
	string rateText = "If you like Mouth Off Horrors, please take a moment to rate it. Thank you for your support!";
	string rateUrl = "market://details?id=com.solvalia.mouthoffhorrors";
	/// <summary>
	/// Starting at -1 matches no sprite index, so the first sprite to reach the front always
	/// schedules a sound.
	/// </summary>
	int lastEntertained = -1;
}
