/*
 * Holds a Unity Color as four public floats and rebuilds a Color from them.
 */
using UnityEngine;

[System.Serializable]
public class SerializableColor {
	public float R;
	public float G;
	public float B;
	public float A;
	
	public void SerializeColor(Color color){
		R = color.r;
		G = color.g;
		B = color.b;
		A = color.a;
	}
	
	public Color GetColor(){
		return new Color(R,G,B,A);
	}
}
