/*
 * Draws a yellow label showing frame time and FPS from a smoothed frame duration.
 */
using UnityEngine;

public class GUIGame : MonoBehaviour {

	float deltaTime = 0.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves the average 10% toward each new frame time, so steady 0.02 s frames settle at 20
		// ms and 50 fps.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	void OnGUI(){
		
		int w = Screen.width, h = Screen.height;

		GUIStyle style = new GUIStyle();

		Rect rect = new Rect(w/2, 50, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 50;
		style.normal.textColor = new Color (1.0f, 1.0f, 0.0f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
}
