// Stands in for the Unity engine's API: the value types and enums that the game's scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Each of these ToString overrides prints every value in full with the invariant culture,
		/// where Unity rounds each value to a fixed number of decimals.
		/// </summary>
		public override string ToString(){
			return FormattableString.Invariant($"({x}, {y})");
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString(){
			return FormattableString.Invariant($"({x}, {y}, {z})");
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString(){
			return FormattableString.Invariant($"(x {x}, y {y}, width {width}, height {height})");
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color white {
			get { return new Color(1, 1, 1, 1); }
		}

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString(){
			return FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
		}
	}

	public enum KeyCode {
		Escape
	}

	public enum TextAnchor {
		MiddleCenter
	}

	public enum TextClipping {
		Overflow
	}

	public enum ScaleMode {
		ScaleToFit
	}
}
