using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Levels scene. Here there are the levels  or difficulties of The Car Rush Game.
/// </summary>
public class LevelsScene : MonoBehaviour {
	/// <summary>
	/// This must match Constants.NUM_SCENES and the number of Level_text_ and Padlock_ tags in the
	/// scene.
	/// </summary>
	private const int NUM_SCENES = 4;
	private const string LEVELS_TAG = "LevelsText";
	private const string NEW_LEVELS_TAG = "NewLevelsText";
	private const string LEVEL_NAME1_TAG = "Level_text_1_name";
	private const string LEVEL_NAME2_TAG = "Level_text_2_name";
	private const string LEVEL_NAME3_TAG = "Level_text_3_name";
	private const string LEVEL_NAME4_TAG = "Level_text_4_name";
	private int currentScene;
	private GameObject gameObjectAux;
	private Lang langTranslator;

	/// <summary>
	/// Start this instance (this method is called by Unity3D).
	/// </summary>
	void Start () {
		MusicManager.instance.PlayBackground();
		langTranslator = new Lang();
		// currentScene is the highest level reached. playSceneN loads level N only when
		// currentScene is at least N, so taps on locked levels do nothing.
		currentScene = SaveStateHelper.Instance.getCurrentScene();
		hidePadlocks();
		//Search the labels and changes the text values
		gameObjectAux = GameObject.FindGameObjectWithTag(LEVEL_NAME1_TAG);
    	// The two leading spaces pad each level name inside its label.
    	gameObjectAux.GetComponent<Text>().text = "  "+langTranslator.getString("levels_level_name1");
    	gameObjectAux = GameObject.FindGameObjectWithTag(LEVEL_NAME2_TAG);
    	gameObjectAux.GetComponent<Text>().text = "  "+langTranslator.getString("levels_level_name2");
    	gameObjectAux = GameObject.FindGameObjectWithTag(LEVEL_NAME3_TAG);
    	gameObjectAux.GetComponent<Text>().text = "  "+langTranslator.getString("levels_level_name3");
    	gameObjectAux = GameObject.FindGameObjectWithTag(LEVEL_NAME4_TAG);
    	gameObjectAux.GetComponent<Text>().text = "  "+langTranslator.getString("levels_level_name4");
		
		gameObjectAux = GameObject.FindGameObjectWithTag(LEVELS_TAG);
		gameObjectAux.GetComponent<Text>().text = langTranslator.getString("levels_level");
		gameObjectAux = GameObject.FindGameObjectWithTag(NEW_LEVELS_TAG);
		gameObjectAux.GetComponent<Text>().text = langTranslator.getString("levels_level_new");
	}
	
	
	/// <summary>
	/// Update is called once per frame (this method is called by Unity3D).
	/// </summary>
	void Update(){
		// On Android the back button arrives as KeyCode.Escape, so it also returns to the main
		// menu.
		if (Input.GetKeyDown(KeyCode.Escape)){
			goMain();
		}
	}
	
	/// <summary>
	/// Plays the scene1.
	/// </summary>
	public void playScene1(){
		if (currentScene >= 1){
			Application.LoadLevel("Level_1");
		}
	}
	
	/// <summary>
	/// Plays the scene2.
	/// </summary>
	public void playScene2(){
		if (currentScene >= 2){
			Application.LoadLevel("Level_2");
		}
	}
	
	/// <summary>
	/// Plays the scene3.
	/// </summary>
	public void playScene3(){
		if (currentScene >= 3){
			Application.LoadLevel("Level_3");
		}
	}
	
	/// <summary>
	/// Plays the scene4.
	/// </summary>
	public void playScene4(){
		if (currentScene >= 4){
			Application.LoadLevel("Level_4");
		}
	}
	
	/// <summary>
	/// Hides the padlocks.
	/// </summary>
	private void hidePadlocks(){
		// The loop is 1-based to match the tag suffixes "Level_text_1" to "Level_text_4" and
		// "Padlock_1" to "Padlock_4".
		for (int i =1; i <= NUM_SCENES;i++ ){
			showPercentSceneNumber(i);
			hidePadlockNumber(i);
		}
	}
	
	/// <summary>
	/// Shows the percent scene number.
	/// </summary>
	/// <param name="number">Number.</param>
	private void showPercentSceneNumber(int number){
		gameObjectAux = GameObject.FindGameObjectWithTag(Constants.LEVEL_TEXT_TAG+number);
    	gameObjectAux.GetComponent<Text>().text = langTranslator.getString("levels_level_completed")+" " + SaveStateHelper.Instance.getPercentageScene(number)+"%";
	}
	
	
	/// <summary>
	/// Hides the padlock number.
	/// </summary>
	/// <param name="number">Number.</param>
	private void hidePadlockNumber(int number){
	  // The padlock is hidden only for a completed level or the current one. All others keep their
	  // padlock image.
	  if (SaveStateHelper.Instance.isCompletedScene(number) || SaveStateHelper.Instance.isCurrentScene(number)){
	  	gameObjectAux = GameObject.FindGameObjectWithTag(Constants.PADLOCK_TAG+number);
	  	gameObjectAux.GetComponent<Image>().enabled = false;
	  }
	}
	
	/// <summary>
	/// Goes to main scene.
	/// </summary>
	public void goMain(){
		Application.LoadLevel("Main");
	}
}
