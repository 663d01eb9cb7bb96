/*
 * Plays a night-phase narration as a chain of audio clips for one of three game sizes chosen
 * through GoPlayGo. GoPlayGo arms the chain by setting startGoYes and resetting state. Each
 * Update, once the AudioSource falls silent, it starts the next stage's clip and advances state.
 * Most stages pick a weighted random clip through PlayRandomFrom.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShitlerNightPlayer : MonoBehaviour {

	public AudioClip[] s_INTRO;
	public int[] s_INTRO_freq;
	public AudioClip[] s_EYECOUNT;
	public int[] s_EYECOUNT_freq;
	public AudioClip[] s_CLOSE;
	public int[] s_CLOSE_freq;

	public AudioClip[] b_INTRO;
	public int[] b_INTRO_freq;
	public AudioClip b_EYECOUNT;
	public AudioClip l_EYECOUNT;
	public AudioClip[] b_HITLER;
	public int[] b_HITLER_freq;
	public AudioClip[] b_CLOSE;
	public int[] b_CLOSE_freq;
	public AudioClip[] b_HITLERHOLE;
	public int[] b_HITLERHOLE_freq;
	public AudioClip[] b_ENDCAP;
	public int[] b_ENDCAP_freq;

	public Image stopImage56;
	public Image stopImage78;
	public Image stopImage910;

	public Image stopImageVideo;

	public string videoURL = "https://vimeo.com/179938217?autoplay=1";

	public string buyURL = "http://boardgame-shop.example/";


	public int gameSize;
	public int state;

	public CanvasRenderer bg2Rend;
	public CanvasRenderer buybtnRend;
	public CanvasRenderer bg1Rend;

	/// <summary>
	/// Starts at 0 and rises by 0.05 per frame, so the fade-in takes about 20 frames.
	/// </summary>
	float bgAlpha;

	void Start () {
		Screen.orientation = ScreenOrientation.Portrait;
		mySource = GetComponent<AudioSource>();
		DoFade(0f);
	}

	public void DoFade(float v){
		Color col = bg2Rend.GetColor();
		col.a = v;
		bg2Rend.SetColor(col);

		col = buybtnRend.GetColor();
		col.a = v;
		buybtnRend.SetColor(col);

		col = bg1Rend.GetColor();
		col.a = v;
		bg1Rend.SetColor(col);
	}

	AudioSource mySource;
	bool startGoYes;
	public void GoPlayGo(int nuGamesize){
		// Choosing the size that is already running toggles playback off.
		if(startGoYes && nuGamesize == gameSize){
			mySource.Stop();
			state = 0;
			startGoYes = false;
			return;
		}

		// Sizes below 3 restart the chain from the intro; 3 and 4 open external pages and leave a
		// running chain untouched.
		if(nuGamesize<3){
			gameSize = nuGamesize;
			mySource.Stop();
			state = 0;
			startGoYes = true;
		}
		else if(nuGamesize==3){
			Application.OpenURL(videoURL);
		}
		else if(nuGamesize==4){
			Application.OpenURL(buyURL);
		}
	}

	void Update () 
	{
		if(bgAlpha<1){
			bgAlpha+=.05f;
			DoFade(bgAlpha);
		}

		// Each size has its own stop image, shown while the chain is armed or audio is still
		// playing.
		stopImage56.enabled = (startGoYes || mySource.isPlaying) && gameSize == 0;
		stopImage78.enabled = (startGoYes || mySource.isPlaying) && gameSize == 1;
		stopImage910.enabled = (startGoYes || mySource.isPlaying) && gameSize == 2;


		// The chain only advances while the source is silent, so each clip plays to its end first.
		if(startGoYes && !mySource.isPlaying){
			if(state==0){
				if(gameSize==0)
					PlayRandomFrom(s_INTRO, s_INTRO_freq);
				else
					PlayRandomFrom(b_INTRO, b_INTRO_freq);
				state++;
			}
			else if(state==1)
			{
				// The smallest size increments twice here, jumping from state 1 to 3 and skipping
				// the stage-2 clip.
				if(gameSize == 0){
					PlayRandomFrom(s_EYECOUNT, s_EYECOUNT_freq);
					state++;
				}
				else if(gameSize == 1){
					mySource.clip = b_EYECOUNT;
					mySource.Play();
				}
				else{
					mySource.clip = l_EYECOUNT;
					mySource.Play();
				}

				state++;
			}
			else if(state==2)
			{
				PlayRandomFrom(b_HITLER, b_HITLER_freq);
				state++;
			}
			else if(state==3)
			{
				// The smallest size also jumps from 3 to 5, so it plays only intro, eye count,
				// close and end cap.
				if(gameSize==0){
					PlayRandomFrom(s_CLOSE, s_CLOSE_freq);
					state++;
				}
				else
					PlayRandomFrom(b_CLOSE, b_CLOSE_freq);

				state++;
			}
			else if(state==4)
			{
				PlayRandomFrom(b_HITLERHOLE, b_HITLERHOLE_freq);
				state++;
			}
			else if(state==5)
			{
				// Clearing the flag ends the chain, but the end-cap clip still plays out.
				PlayRandomFrom(b_ENDCAP, b_ENDCAP_freq);
				startGoYes=false;
			}
		}
	}

	public void PlayRandomFrom(AudioClip[] clips, int[] freq){	
		int total = 0;

		for (int i = 0; i < freq.Length; i++) {
			total += freq[i];
		}

		// With weights {1,3}, the total is 4; a roll of 2.0 minus 1 leaves 1.0, then minus 3
		// leaves -2.0, so index 1 is chosen.
		float choice = Random.value*total;
		float c = choice;
		int index = -1;
		for (int i = 0; i < freq.Length; i++) {
			choice -= freq[i];
			if(choice <= 0){
				index = i;
				break;
			}
		}

		// An empty weight array leaves index at -1, so nothing plays.
		if(index == -1){
			Debug.Log("RANDOM SELECTION ERROR :: choice==" + c + ", clip.LN==" + clips.Length + ", freqs == " + freq);
			return;
		}


		mySource.clip = clips[index];
		mySource.Play();
	}

}

/// <summary>
/// Pairs one clip with a selection weight that defaults to 1.
/// </summary>
public class ShitlerAudioClip{
	public AudioClip myClip;
	public int frequency = 1;
}
