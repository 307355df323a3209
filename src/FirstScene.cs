/*
 * Shows the first level's tutorial: on each OnGUI call it reads the player's x position and picks
 * a localized hint from Lang or an animated gesture picture for that stretch of track. Start must
 * run first, because it caches every rectangle from the screen size, sets the font size from the
 * screen dpi, and reads the play mode once from SaveStateHelper. Mode 0 draws the finger texture
 * under the alert; any other mode draws it at the arrow positions built from the Constants
 * fractions. Some stretches also switch the remarkVelocity and remarkTurbo flags on the
 * VelocityTurboBar of the same GameObject.
 */
using UnityEngine;

/// <summary>
/// First scene. Here there are the main instructions to learn to play The Car Rush Game.
/// </summary>
public class FirstScene : MonoBehaviour {
	public GameObject target;
	public Font f;
	public Texture fingerTexture;
	
	/// <summary>
	/// Refreshed from the target on each OnGUI call while a target is set.
	/// </summary>
	private Vector3 playerPosition = Vector3.zero;
	
	/// <summary>
	/// Limits for the looping animation counters: once a counter passes its limit it goes back to
	/// 0, so the hint repeats.
	/// </summary>
	private const int GESTURE_LEFT_TO_RIGHT_MAX_OFFSET = 150;
	private const int GESTURE_TOP_TO_DOWN_MAX_OFFSET = 50;
	private const int TAP_MAX_OFFSET = 10;

	/// <summary>
	/// Fractions of the screen size. On a 1280x768 screen the alert sits at (320, 38.4) and is 640
	/// by 153.6.
	/// </summary>
	private const float START_ALERT_X = 0.25F;
	private const float START_ALERT_Y = 0.05F;
	private const float ALERT_WIDTH = 0.5F;
	private const float ALERT_HEIGHT = 0.2F;
	
	private float startAlertX;
	private float startAlertY;
	private float widthAlert;
	private float heightAlert;
	
	private float heightCam;
	private float widthCam;
	private float widthCamCentered;
	/// <summary>
	/// Shared by showTap and by the joystick branches of both gesture methods. It grows by 0.25 per
	/// call and shrinks the drawn picture, so it passes 10 after 41 calls and restarts.
	/// </summary>
	private float tapCountAnimation;
	private float gestureTopToDownCountAnimation;
	
	private float startArrowX;
	private float startArrowY;
	private float topArrowY;
	private float rightArrowX;
	private float rightArrowY;
	private float downArrowY;
	private float widthArrow;
	private float heightArrow;
	private float offSetArrow;
	
	private VelocityTurboBar velocityTurboBar;
	
	private GUIStyle guistyle;
	
	private int gestureLeftToRightCountAnimation;
	/// <summary>
	/// 0 selects the finger branch of each show method. Any other value selects the joystick
	/// branch.
	/// </summary>
	private int modePlay;

	private Lang langTranslator;

	/// <summary>
	/// Start this instance (this method is called by Unity3D).
	/// </summary>
	void Start(){
		// Read only once, so a mode change during the scene is not seen here.
		modePlay = SaveStateHelper.Instance.getModePlay();
		heightCam = Screen.height;
		widthCam = Screen.width;
		 widthCamCentered = widthCam/2;
		startAlertX = widthCam * START_ALERT_X;
		startAlertY = heightCam * START_ALERT_Y;
		widthAlert = widthCam * ALERT_WIDTH;
		heightAlert = heightCam * ALERT_HEIGHT;
		widthArrow = widthCam * Constants.MODE_PLAY_ARROW_PERCENT_WIDTH;
		heightArrow = heightCam * Constants.MODE_PLAY_ARROW_PERCENT_HEIGHT;
		offSetArrow = Constants.MODE_PLAY_ARROW_OFFSET;
		startArrowX = widthCam * Constants.MODE_PLAY_ARROW_PERCENT_X;
		startArrowY = heightCam * Constants.MODE_PLAY_ARROW_PERCENT_Y;
		// Worked for 1280x768: startArrowX 896, startArrowY 614.4, heightArrow 115.2, so topArrowY
		// 499.2, rightArrowX 896+128+10=1034, rightArrowY 556.8, downArrowY 624.4.
		topArrowY = startArrowY - heightArrow; 
		rightArrowX = startArrowX + widthArrow + offSetArrow;
		rightArrowY = startArrowY - heightArrow/2;
		downArrowY =  startArrowY + offSetArrow;
		// OnGUI sets flags on this component without a check, so it must be on the same
		// GameObject.
		velocityTurboBar = this.GetComponent<VelocityTurboBar> ();
		guistyle = new GUIStyle ();
		if (f) {
			guistyle.font = f;
		}
		guistyle.alignment = TextAnchor.MiddleCenter;
		guistyle.clipping = TextClipping.Overflow;
		guistyle.wordWrap = true;
		
		// Higher-density screens get larger text; for example 300 dpi gives 35.
		if (Screen.dpi > 320) {
			guistyle.fontSize = 40;
		}else if(Screen.dpi > 240){
			guistyle.fontSize = 35;
		}else{
			guistyle.fontSize = 30;
		}
		tapCountAnimation = 0;
		gestureLeftToRightCountAnimation = 0;
		gestureTopToDownCountAnimation = 0;
		langTranslator = new Lang();
	}
		

	/// <summary>
	/// Raises the GU event. (this method is called by Unity3D)
	/// </summary>
	void OnGUI() {

		//Replace alerts and movements gestures depends on the transform position of player Game Object
		if (target) {
				// All range checks are strict, so x exactly on a boundary such as 25 or 72, x of 0
				// or less, or x of 390 or more draws nothing for that call.
				playerPosition = target.GetComponent<Transform> ().position;
				if(playerPosition.x > 0	&& playerPosition.x < 25 ){
					showAlertMessage(langTranslator.getString("first_level_const_vel"));
					// Turned on while x is between 0 and 25 and cleared in the next stretch; it is
					// not cleared anywhere else in this class.
					velocityTurboBar.remarkVelocity = true;
				}else if(playerPosition.x > 25	&& playerPosition.x < 72 ){
					showAlertMessage(langTranslator.getString("first_level_const_vel2"));
					velocityTurboBar.remarkVelocity = false;
				}else if (playerPosition.x > 72 && playerPosition.x < 102){
					showTap();
				}else if(playerPosition.x > 102 && playerPosition.x < 120 ){
					showAlertMessage(langTranslator.getString("first_level_const_example"));
				}else if(playerPosition.x > 120 && playerPosition.x < 125 ){
					showAlertMessage(langTranslator.getString("first_level_const_very_good"));
				}else if(playerPosition.x > 125	&& playerPosition.x < 150 ){
					 showAlertMessage(langTranslator.getString("first_level_const_jump2"));
				}else if(playerPosition.x > 150 && playerPosition.x < 157 ){
					showAlertMessage(langTranslator.getString("first_level_const_example"));
				}else if(playerPosition.x > 157 && playerPosition.x < 163 ){
					showAlertMessage(langTranslator.getString("first_level_const_very_good"));
				}else if(playerPosition.x > 163	&& playerPosition.x < 190 ){
					showAlertMessage(langTranslator.getString("first_level_const_info"));
					// Turned on while x is between 163 and 190, then cleared from 190 to 215.
					velocityTurboBar.remarkTurbo = true;
				}else if (playerPosition.x > 190 && playerPosition.x < 215){
					velocityTurboBar.remarkTurbo = false;
					showGestureLeftToRight();
				}else if(playerPosition.x > 215 && playerPosition.x < 240){
					showAlertMessage(langTranslator.getString("first_level_const_example"));
				}else if(playerPosition.x > 240	&& playerPosition.x < 245 ){
					showAlertMessage(langTranslator.getString("first_level_const_very_good"));
				}else if (playerPosition.x > 245 && playerPosition.x < 265){
						showGestureTopToDown();
				}else if(playerPosition.x > 265 && playerPosition.x < 280 ){
					showAlertMessage(langTranslator.getString("first_level_const_slide2"));
				}else if(playerPosition.x > 280 && playerPosition.x < 292 ){
					showAlertMessage(langTranslator.getString("first_level_const_example"));
				}else if(playerPosition.x > 292	&& playerPosition.x < 295 ){
					showAlertMessage(langTranslator.getString("first_level_const_very_good"));
				}else if(playerPosition.x > 295	&& playerPosition.x < 320 ){
					showAlertMessage(langTranslator.getString("first_level_const_info2"));
				}else if(playerPosition.x > 320	&& playerPosition.x < 345 ){
					showAlertMessage(langTranslator.getString("first_level_const_long_jump"));
				}else if(playerPosition.x > 345 && playerPosition.x < 362 ){
					showAlertMessage(langTranslator.getString("first_level_const_example"));
				}else if(playerPosition.x > 362	&& playerPosition.x < 365 ){
					showAlertMessage(langTranslator.getString("first_level_const_very_good"));
				}else if(playerPosition.x > 365 && playerPosition.x < 390 ){
					showAlertMessage(langTranslator.getString("first_level_const_ok"));
				}
			}
		}
	
	/// <summary>
	/// Shows the alert message.
	/// </summary>
	/// <param name="message">Message. Its the message that will be showen in the label.</param>
	private void showAlertMessage(string message){
			// Drawn with the shared centered, word-wrapping style, so long translations wrap
			// inside the alert box.
			GUI.Label(new Rect(startAlertX, startAlertY, widthAlert ,heightAlert), message, guistyle);
	}
		
	/// <summary>
	/// Shows the tap instruction.
	/// </summary>
	private void showTap(){
		if(modePlay == 0){
			showAlertMessage(langTranslator.getString("first_level_const_jump_finger"));
			if(fingerTexture){
				// The finger is centered horizontally just below the alert. Width and height both
				// shrink by the counter, so it pulses; at a counter of 5 on a 1280-wide screen it
				// is 123 wide.
				GUI.DrawTexture(new Rect(widthCamCentered-widthArrow/2, startAlertY+heightAlert , widthArrow - tapCountAnimation, heightArrow - tapCountAnimation), fingerTexture, ScaleMode.ScaleToFit);
				tapCountAnimation += 0.25f;
				if(tapCountAnimation > TAP_MAX_OFFSET){
					tapCountAnimation = 0;
				}
			}
		}else{
			showAlertMessage(langTranslator.getString("first_level_const_jump_joystick"));
			if(target){
				GUI.depth = 0;
				// In joystick mode the picture sits above the start arrow at topArrowY and pulses
				// in the same way.
				GUI.DrawTexture(new Rect(startArrowX, topArrowY, widthArrow - tapCountAnimation, heightArrow - tapCountAnimation), fingerTexture, ScaleMode.ScaleToFit);
				tapCountAnimation += 0.25f;
				if(tapCountAnimation > TAP_MAX_OFFSET){
					tapCountAnimation = 0;
				}
			}
		}
	}
		
	/// <summary>
	/// Shows the gesture left to right instruction.
	/// </summary>
	private void showGestureLeftToRight(){
		if(modePlay == 0){
			showAlertMessage(langTranslator.getString("first_level_const_turbo_finger"));
			if(fingerTexture){
				// The finger starts 75 px left of the screen center and moves right 1 px per call.
				// After 151 steps it jumps back, so it sweeps about 150 px.
				GUI.DrawTexture(new Rect(widthCamCentered-75 + gestureLeftToRightCountAnimation,startAlertY+heightAlert , widthArrow, heightArrow), fingerTexture, ScaleMode.ScaleToFit);
				gestureLeftToRightCountAnimation += 1;
				if(gestureLeftToRightCountAnimation > GESTURE_LEFT_TO_RIGHT_MAX_OFFSET){
					gestureLeftToRightCountAnimation = 0;
				}
			}
		}else{
			showAlertMessage(langTranslator.getString("first_level_const_turbo_joystick"));
			if(target){
				GUI.depth = 0;
				// The rectangle takes heightArrow as its width and widthArrow as its height, and
				// sits to the right of the start arrow.
				GUI.DrawTexture(new Rect(rightArrowX,rightArrowY, heightArrow - tapCountAnimation, widthArrow - tapCountAnimation), fingerTexture, ScaleMode.ScaleToFit);
				tapCountAnimation += 0.25f;
				if(tapCountAnimation > TAP_MAX_OFFSET){
					tapCountAnimation = 0;
				}
			}
		}
	}
		
	/// <summary>
	/// Shows the gesture top to down instruction.
	/// </summary>
	private void showGestureTopToDown(){
		if(modePlay == 0){
			showAlertMessage(langTranslator.getString("first_level_const_slide_finger"));
			if(fingerTexture){
				// The finger moves down 0.5 px per call from just below the alert. After passing
				// 50 px it restarts, which takes 101 calls.
				GUI.DrawTexture(new Rect(widthCamCentered-widthArrow/2,startAlertY+heightAlert + gestureTopToDownCountAnimation , widthArrow, heightArrow), fingerTexture, ScaleMode.ScaleToFit);
				gestureTopToDownCountAnimation += 0.5f;
				if(gestureTopToDownCountAnimation > GESTURE_TOP_TO_DOWN_MAX_OFFSET){
					gestureTopToDownCountAnimation = 0;
				}
			}	
		}else{
			showAlertMessage(langTranslator.getString("first_level_const_slide_joystick"));
			if(target){
				GUI.depth = 0;
				// In joystick mode the picture pulses just below the start arrow at downArrowY.
				GUI.DrawTexture(new Rect(startArrowX, downArrowY, widthArrow - tapCountAnimation, heightArrow - tapCountAnimation), fingerTexture, ScaleMode.ScaleToFit);
				tapCountAnimation += 0.25f;
				if(tapCountAnimation > TAP_MAX_OFFSET){
					tapCountAnimation = 0;
				}
			}
		}
	}
}
