/*
 * Drives a lip-sync mouth from live microphone input. Start records the first microphone into a
 * looping clip and loads eight mouth sprites from a Resources folder named after the selected
 * mouth. If sound is enabled, it also schedules a second sound after two seconds. Each frame,
 * Update reads the latest 735 samples and turns their mean absolute level into a loudness value.
 * It averages that value over the last four frames in a ring buffer and shows exactly one of eight
 * sprites by threshold. Escape shows the loading sprite, stops the analysis and returns to
 * mainScene.
 */
using UnityEngine;

public class micHandler : MonoBehaviour
{
	// Mic initialization --
	string device; //its the microphone device
	public AudioSource audiooo; // This is the audio source in the scene that will play the microphone input.
	public AudioSource jinnPlayer;

		//  Sprites shown according to microphone input

	private float[] data;
	/// <summary>
	/// Ring buffer of the last sumArraySize loudness values; arrayInsertionPos is the next slot to
	/// overwrite, wrapping to 0.
	/// </summary>
	private float[] sumArray;
	private  int arrayInsertionPos;
	private  int sumArraySize;

	public SpriteRenderer _1_1;
	public SpriteRenderer _1_2;
	public SpriteRenderer _1_3;
	public SpriteRenderer _1_4;
	public SpriteRenderer _1_5;
	public SpriteRenderer _1_6;
	public SpriteRenderer _1_7;
	public SpriteRenderer _1_8;
	public SpriteRenderer loading;


	/// <summary>
	/// Cleared on Escape so Update stops swapping sprites while the scene is being left.
	/// </summary>
	private bool NotTerminating =true;
	void Start ()
	{



		// 735 samples at 44100 Hz is 1/60 of a second, about one frame of audio at 60 fps.
		data = new float[735];
		sumArraySize = 4;
		sumArray = new float[sumArraySize];
		for (int i=0; i<sumArray.Length; i++)
			sumArray[i] = 0.0f;


		// device is not assigned anywhere else in this class, so this picks the first listed
		// microphone; with an empty device list the index throws.
		if(device == null)
		{
			device = Microphone.devices[0];
		}
		
		
		
		// Looping 999-second clip at 44100 Hz; Microphone.GetPosition later reports the write
		// position inside this clip.
		audiooo.clip = Microphone.Start(device, true, 999, 44100);

		arrayInsertionPos=0;
		Resources.UnloadUnusedAssets();

		// Paths are the selected number followed by a frame index, e.g. selectedMouth 3 loads
		// "3/1" to "3/8"; a missing resource leaves that sprite null.
		_1_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Singleton<GV>.Instance.selectedMouth+"/1");
		_1_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Singleton<GV>.Instance.selectedMouth+"/2");
		_1_3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Singleton<GV>.Instance.selectedMouth+"/3");
		_1_4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Singleton<GV>.Instance.selectedMouth+"/4");
		_1_5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Singleton<GV>.Instance.selectedMouth+"/5");
		_1_6.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Singleton<GV>.Instance.selectedMouth+"/6");
		_1_7.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Singleton<GV>.Instance.selectedMouth+"/7");
		_1_8.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Singleton<GV>.Instance.selectedMouth+"/8");

		NotTerminating = true;
		// Forces the main camera to a 360:216 (5:3) aspect whatever the screen shape.
		Camera.main.aspect = 360f/216f;
		if(Singleton<GV>.Instance.soundIsEnabled)
					LeanTween.delayedCall(2f,PlaySoundAfterSomeTime);
	}

	void PlaySoundAfterSomeTime()
	{
		jinnPlayer.Play();
	}

	void Update ()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			NotTerminating = false;
			// Value 9 hides every mouth sprite and shows the loading sprite instead.
			showRespectiveMouthOrSelection (9);
			Application.LoadLevel("mainScene");
			
		}
				if (NotTerminating) {

						// While the AudioSource is disabled no analysis runs, and the last shown
						// sprite stays.
						if (!audiooo.enabled) {
								return;
						}

						// The read starts 736 samples behind the write head, so the 735-sample
						// read ends just before it. A position of 736 or less, such as just after
						// the loop wraps, skips the frame.
						int sampleStart = Microphone.GetPosition (device) - 736;
		if(sampleStart<=0)
			return;

						audiooo.clip.GetData (data, sampleStart);


						float sum = 0f;

						foreach (float f in data) {
								sum += Mathf.Abs (f);
						}

						// This gives the mean absolute amplitude times 10; e.g. an average
						// |sample| of 0.05 gives 0.5.
						sum = (sum * 10) / 735;
						
						sumArray [arrayInsertionPos] = sum;
						arrayInsertionPos++;
						
						if (arrayInsertionPos == sumArraySize) {
								arrayInsertionPos = 0;
						}
			
						float sumArrayMean = 0f;
			
						foreach (float f in sumArray) {
								sumArrayMean += f;
						}
			
						// The buffer starts as zeros, so for the first three frames the mean is
						// pulled down by the empty slots.
						sumArrayMean /= sumArraySize;
			
						// Thresholds rise by 0.162 from 0.39 to 1.2, then jump to 2.75. Example: a
						// mean of 0.6 falls in [0.552, 0.714) and shows sprite 3.
						if (sumArrayMean < 0.39)
							showRespectiveMouthOrSelection (1);
						else if(sumArrayMean<0.552)
							showRespectiveMouthOrSelection(2);
						else if(sumArrayMean<0.714)
							showRespectiveMouthOrSelection(3);
						else if(sumArrayMean<0.876)
							showRespectiveMouthOrSelection(4);
						else if(sumArrayMean<1.038)
							showRespectiveMouthOrSelection(5);
						else if(sumArrayMean<1.2)
							showRespectiveMouthOrSelection(6);
						else if(sumArrayMean<2.75)
							showRespectiveMouthOrSelection(7);
						else
							showRespectiveMouthOrSelection(8);
				}


	}
	

	/// <summary>
	/// Makes exactly one renderer visible: 1 to 8 pick a mouth frame and 9 the loading sprite; any
	/// other value leaves everything hidden.
	/// </summary>
	private void showRespectiveMouthOrSelection(int valuee)
	{
		hideAll ();
		if (valuee == 1) 
		{
			_1_1.enabled = true;
		}
		
		else if (valuee == 2) 
		{
			_1_2.enabled = true;
		}
		
		else if (valuee == 3) 
		{
			_1_3.enabled = true;
		}
			
		else if (valuee == 4) 
		{
			_1_4.enabled = true;
		}
		
		else if (valuee == 5) 
		{
			_1_5.enabled = true;
		}
		
		else if (valuee == 6) 
		{
			_1_6.enabled = true;
		}
		
		else if (valuee == 7) 
		{
			_1_7.enabled = true;
		}
		
		else if (valuee == 8) 
		{
			_1_8.enabled = true;
		}

		else if (valuee == 9) 
		{
			loading.enabled = true;
		}
			
	}
	
	/// <summary>
	/// Called first so the previous sprite never stays visible alongside the new one.
	/// </summary>
	private void hideAll()
	{
		_1_1.enabled = false;
		_1_2.enabled = false;
		_1_3.enabled = false;
		_1_4.enabled = false;
		_1_5.enabled = false;
		_1_6.enabled = false;
		_1_7.enabled = false;
		_1_8.enabled = false;
		loading.enabled = false;
		
	}
}
