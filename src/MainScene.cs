using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
///Main scene. Here there are the main menu of The Car Rush Game.
/// </summary>
public class MainScene : MonoBehaviour {
	public GameObject player;
	public GameObject ground;
	public GameObject ground2;
	public GameObject background;
	public Sprite sprite1;
	public Sprite sprite2;
	public Sprite sprite3;
	public Sprite sprite4;
	 
	private const string TAP_TEXT_TAG = "TapText";
	private GameObject gameObjectAux;
	private int count;
    private float countGround;
    private float countGround2;
    private float initCountGround2;
    private float countBackground;
    private float initCountBackground;
	private RectTransform backgroundTransform;
    private RectTransform groundTransform;
    private RectTransform groundTransform2;
    private bool directionBackground = true;
    private bool isRunning;
    private Lang langTranslator;
    
    /// <summary>
	/// Start this instance (this method is called by Unity3D).
	/// </summary>
	void Start(){
		MusicManager.instance.PlayBackground();
		langTranslator = new Lang();
		gameObjectAux = GameObject.FindGameObjectWithTag(TAP_TEXT_TAG);
		gameObjectAux.GetComponent<Text>().text = langTranslator.getString("main_level_tap_text");
		backgroundTransform = background.GetComponent<RectTransform>();
        groundTransform = ground.GetComponent<RectTransform>();
        groundTransform2 = ground2.GetComponent<RectTransform>();
        // The background swings between minus and plus its starting x at 3 units per frame. A
        // start of 300 gives 200 frames for each direction.
        countBackground = backgroundTransform.anchoredPosition.x;
        initCountBackground = countBackground;
        countGround = groundTransform.anchoredPosition.x;
		countGround2 = groundTransform2.anchoredPosition.x;
		initCountGround2 = countGround2;
		// isRunning must be true before the coroutine starts, since its loop checks it straight
		// away and would otherwise exit at once.
		isRunning = true;
		changeSprite();
    }

	/// <summary>
	/// Starts the game.
	/// </summary>
	public void startGame (){
		// Clearing isRunning ends the sprite loop at its next check.
		isRunning = false;
		Application.LoadLevel("Levels");
	}
	
	
	/// <summary>
	/// Update is called once per frame (this method is called by Unity3D).
	/// </summary>
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape)){
			// On the main menu the Escape key, which is also the Android back button, quits the
			// application.
			Application.Quit();
		}
		//Changes for parallax effect
		if(directionBackground){
			countBackground -= 3;
		}else{
			countBackground += 3;
		}
		if(countBackground < -initCountBackground){
			directionBackground = false;
		}else if(countBackground > initCountBackground){
			directionBackground = true;
		}
		backgroundTransform.anchoredPosition = new Vector2 (countBackground, backgroundTransform.anchoredPosition.y);
		// The two ground pieces scroll left 5 units per frame. When one passes minus the second
		// piece's starting x, it is moved back to that starting x minus 5, so the two keep tiling.
		// The else-if moves at most one piece per frame.
		countGround -= 5;
		countGround2 -= 5;
		if(countGround < -initCountGround2){
			countGround = initCountGround2 - 5;
		}else if(countGround2 < -initCountGround2){
			countGround2 = initCountGround2 - 5;
		}
		groundTransform.anchoredPosition = new Vector2 (countGround, groundTransform.anchoredPosition.y);
		groundTransform2.anchoredPosition = new Vector2 (countGround2, groundTransform2.anchoredPosition.y);
	}
	
	/// <summary>
	/// Starts the settings.
	/// </summary>
	public void startSettings(){
		isRunning = false;
		Application.LoadLevel("Settings");
	}
	
	/// <summary>
	/// Starts the players.
	/// </summary>
	public void startPlayers(){
		isRunning = false;
		Application.LoadLevel("Players");
	}
	
	/// <summary>
	/// Opens the Dorrira web.
	/// </summary>
	public void openDorrira(){
		Application.OpenURL("http://www.dorrira.com/");
	}
	
	
	/// <summary>
	/// Changes the sprite.
	/// </summary>
	private void changeSprite(){
		StartCoroutine (OnChangeSprite ());
	}
	
	
	/// <summary>
	/// Cycles the player sprites while the menu is running.
	/// </summary>
	/// <returns>The coroutine enumerator.</returns>
	 private IEnumerator OnChangeSprite(){
	 	// Each sprite stays 0.15 s. On the fifth step the loop waits, resets count to 0 and
	 	// changes nothing, so the next pass sets sprite1 with no extra wait.
	 	count = 0;
	 	while(isRunning){
	 		count++;
	 		if(count != 1){
	 			yield return new WaitForSeconds(0.15f);
	 		}
			if(count == 1){
				player.GetComponent<Image>().sprite = sprite1;
			}else if(count == 2){
				player.GetComponent<Image>().sprite = sprite2;
			}else if(count == 3){
				player.GetComponent<Image>().sprite = sprite3;
			}else if(count == 4){
				player.GetComponent<Image>().sprite = sprite4;
			}else{
				count = 0;
			}
		} 
	 }
}
