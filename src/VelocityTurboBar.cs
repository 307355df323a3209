/*
 * Draws two horizontal IMGUI HUD bars: a velocity bar at the top left, whose marker slides with
 * the player's speedX, and a turbo bar at the top right, whose fill follows stateValueTurbo. Start
 * converts the fractional constants into pixels from the screen size once, so a later resolution
 * change is not picked up. OnGUI reads the cached Player each GUI event. Optional remark halos
 * pulse behind either bar by cycling one shared alpha.
 */
using UnityEngine;

public class VelocityTurboBar : MonoBehaviour {
		const float BAR_POSITION_X = 0.05f;
		const float BAR_POSITION_Y = 0.05f;
		const float BAR_WIDTH = 0.2f;
		const float BAR_HEIGHT = 0.05f;
		const float INDICATOR_WIDTH = 0.01f;
		const float OFFSET_X_GRAPHS = 0.02f;
		const float OFFSET_Y_GRAPHS = 0.02f;

		public Texture backgroundVelocityTexture;
		public Texture indicatorVelocityTexture;
		public Texture backgroundTurboTexture;
		public Texture indicatorTurboTexture;
		public Texture backgroundRemarkTexture;

		public GameObject target;

		public bool remarkVelocity = false;
		public bool remarkTurbo = false;

		private float indicatorVelocityWidth;
		private float indicatorTurboWidth;

		private float barsWidth, barsHeight;
		private float heightCam, widthCam;
		private float startTurboX;
		private float posIndicator;
		private float velocity;
		private float newAlpha;
		private float turboSpeed;

		public Vector2 barsOffset = new Vector2();
		public Vector2 indicatorsOffset = new Vector2();

		Color colPreviousGUIColor;

		Player player;

		void Start() {
				widthCam = Screen.width;
				heightCam = Screen.height;

				barsWidth = widthCam * BAR_WIDTH;
				barsHeight = heightCam * BAR_HEIGHT;
				indicatorVelocityWidth = widthCam * INDICATOR_WIDTH;

				// Offsets add onto the inspector values; a 1000px-wide screen adds 20 to
				// barsOffset.x.
				barsOffset.x += (widthCam * OFFSET_X_GRAPHS);
				barsOffset.y += (heightCam * OFFSET_Y_GRAPHS);
				indicatorsOffset.x += (widthCam * OFFSET_X_GRAPHS);
				indicatorsOffset.y += (heightCam * OFFSET_Y_GRAPHS);
				// Right-aligns the turbo bar: with width 1000, offset 20 and bar 200 it starts at
				// 780 and ends 20px from the edge.
				startTurboX = widthCam - barsOffset.x - barsWidth;

				turboSpeed = Constants.INIT_TURBO_SPEED_VALUE;

				// Player is fetched once here, so target must already be assigned when Start runs.
				player = target.GetComponent<Player> ();
		}

		void OnGUI() {
				if(target) {
						velocity = player.speedX;
						if (velocity > 10 ){ // Max speed on screen bar
								velocity = 10;
						}
						// The marker moves by velocity/turboSpeed of the bar width and is shifted
						// left by its own width. When velocity equals turboSpeed, its right edge
						// sits at the bar's right end. The clamp above caps the marker at 10.
						posIndicator = velocity * barsWidth / turboSpeed - indicatorVelocityWidth + barsOffset.x;
						// The halo is drawn before the bar so the bar paints over its middle.
						if (remarkVelocity) {
								showRemarkVelocity();
						}
						GUI.DrawTexture(new Rect(barsOffset.x, barsOffset.y , barsWidth, barsHeight),backgroundVelocityTexture);
						GUI.DrawTexture(new Rect(posIndicator, barsOffset.y, indicatorVelocityWidth, barsHeight),indicatorVelocityTexture);

						if (remarkTurbo) {
								showRemarkTurbo();
						}
						GUI.DrawTexture(new Rect(startTurboX, barsOffset.y, barsWidth, barsHeight),backgroundTurboTexture);
						// stateValueTurbo is read as a percentage: 50 on a 200px bar fills 100px
						// from the left edge.
						indicatorTurboWidth = player.stateValueTurbo * barsWidth / 100;
						// The fill is placed with indicatorsOffset, so it lines up with the
						// background only while both offsets match.
						GUI.DrawTexture(new Rect(widthCam - indicatorsOffset.x - barsWidth, indicatorsOffset.y, indicatorTurboWidth, barsHeight),indicatorTurboTexture);
				}
		}

		void showRemarkVelocity() {
				// GUI.color is saved and restored below so only the halo takes the pulsing alpha.
				colPreviousGUIColor = GUI.color;
				
				GUI.color = new Color(colPreviousGUIColor.r,colPreviousGUIColor.g,colPreviousGUIColor.b,newAlpha);
				
				// The halo starts half an offset up and left of the bar and is one offset larger.
				// With offset 20, a bar spanning 20–220 gets a halo spanning 10–230.
				GUI.DrawTexture(new Rect(barsOffset.x/2 , barsOffset.y/2 , barsWidth + barsOffset.x, barsHeight + barsOffset.y),backgroundRemarkTexture);
				
				GUI.color = colPreviousGUIColor;
				
				// Both remarks share newAlpha, so with both on it climbs twice per OnGUI call. Its
				// step of 0.01 takes about 90 steps from 0.1 to past 1, then it
				// wraps back to 0.1.
				newAlpha += 0.01f;
				if (newAlpha > 1){
						newAlpha = 0.1f;
				}
		}

		void showRemarkTurbo() {
				colPreviousGUIColor = GUI.color;
				
				GUI.color = new Color(colPreviousGUIColor.r,colPreviousGUIColor.g,colPreviousGUIColor.b,newAlpha);
				
				// The halo frames the turbo bar the same way, centred on startTurboX.
				GUI.DrawTexture(new Rect(startTurboX - barsOffset.x/2 , barsOffset.y/2 , barsWidth + barsOffset.x, barsHeight + barsOffset.y),backgroundRemarkTexture);
				
				GUI.color = colPreviousGUIColor;
				
				newAlpha += 0.01f;
				if (newAlpha > 1){
						newAlpha = 0.1f;
				}
		}
}
