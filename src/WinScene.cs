/*
 * Runs the victory screen. Start plays the win sound, picks background and ground sprites for the
 * last played level (1 to 4), fills two texts from Lang, and starts a coroutine that cycles the
 * player image through three sprites. Escape or goMain loads Main, and nextScene loads Levels.
 * Both clear isWinning, which ends the animation loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WinScene : MonoBehaviour {

	public GameObject player;

	public Sprite sprite1;
	public Sprite sprite2;
	public Sprite sprite3;

	public Sprite background1;
	public Sprite background2;
	public Sprite background3;
	public Sprite background4;

	public Sprite ground1;
	public Sprite ground2;
	public Sprite ground3;
	public Sprite ground4;
	GameObject backgroundObject;
	GameObject groundObject;

	const string GAME_WIN_TAG = "GameWin";
	const string WIN_BACKGROUND_TAG = "WinBackground";
	const string WIN_GROUND_TAG = "WinGround";

	int count = 0;

	/// <summary>
	/// Keeps the sprite coroutine looping; Start sets it before starting the coroutine.
	/// </summary>
	bool isWinning = false;

	/// <summary>
	/// Set only for level 3, where both texts are turned white.
	/// </summary>
	bool colorWhite = false;

	//Lang class
	Lang langTranslator;

	// Use this for initialization
	void Start () {

		langTranslator = new Lang ();

		MusicManager.instance.PlayWinSound();
		GameObject gameObj = GameObject.FindGameObjectWithTag (GAME_WIN_TAG);
		backgroundObject = GameObject.FindGameObjectWithTag (WIN_BACKGROUND_TAG);
		groundObject = GameObject.FindGameObjectWithTag (WIN_GROUND_TAG);

		switch (SaveStateHelper.Instance.getLastPlayedScene()) {
				case 1:
						backgroundObject.GetComponent<Image>().sprite = background1;
						groundObject.GetComponent<Image>().sprite = ground1;
						break;
				case 2:
						backgroundObject.GetComponent<Image>().sprite = background2;
						groundObject.GetComponent<Image>().sprite = ground2;
						break;
				case 3:
						backgroundObject.GetComponent<Image>().sprite = background3;
						groundObject.GetComponent<Image>().sprite = ground3;
						colorWhite = true;
						break;
				case 4:
						backgroundObject.GetComponent<Image>().sprite = background4;
						groundObject.GetComponent<Image>().sprite = ground4;
						break;
				default:
					this.goMain();
					break;
		}

		gameObj.GetComponent<Text> ().text = langTranslator.getString("game_win");
		if(colorWhite){
				gameObj.GetComponent<Text> ().color = Color.white;
		}

		gameObj = GameObject.FindGameObjectWithTag ("Level_text_retry");
		if(colorWhite){
				gameObj.GetComponent<Text> ().color = Color.white;
		}
		// The retry text shows the last-percentage label with 100% appended.
		gameObj.GetComponent<Text> ().text = langTranslator.getString ("levels_level_last_percentage") + " 100%";

		isWinning = true;
		this.changeSprite ();
	}	

	void Update(){ 
		    if(Input.GetKeyDown(KeyCode.Escape))
		    {
				this.goMain();
		    } 	
	}

	public void nextScene() {
			isWinning = false;
			Application.LoadLevel ("Levels");
	}

	public void goMain(){
			isWinning = false;
			Application.LoadLevel ("Main");
	}

	void changeSprite(){
			StartCoroutine(OnChangeSprite());
	}

	IEnumerator OnChangeSprite() {
		 count = 0;
		 // The flag is checked only at the top of each pass, so one sprite change can still land
		 // after it is cleared.
		 while(isWinning){ 
				count ++;
				yield return new WaitForSeconds(0.1f);
				
					// Ticks 1–3 show sprite1–3, and tick 4 resets count without a change. sprite3
					// therefore stays for 0.2s and the others for 0.1s, giving a 0.4s cycle.
					if(count == 1){
							player.GetComponent<Image>().sprite = sprite1;
					} else if(count == 2){
							player.GetComponent<Image>().sprite = sprite2;
					}else if(count == 3){
							player.GetComponent<Image>().sprite = sprite3;
					}else {
							count = 0;
					}
		 } 
	}
}
