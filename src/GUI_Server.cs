/*
 * Shows a fixed SERVER MODE label in a 100 by 20 pixel area at the top-left corner on every GUI
 * pass; Start loads a texture from Resources.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GUI_Server : MonoBehaviour
{
	public Bootstrap parentController;
	Texture textureTransparentBlack;
	
	bool bShowNewAIWindow = true;
	int newAIWindowX = 26;
	int newAIWindowY = 0;
	int newAIWindowWidth = 59;
	int newAIWindowHeight = 25;
	int newAIWindowButtonWidth = 55;
	int newAIWindowButtonHeight = 20;
	int newAIWindowButtonSpacing = 2;

	
	public virtual void Start () {
			textureTransparentBlack = (Texture)Resources.Load("Textures/transparent_black");	
	}
	
	public virtual void OnGUI () {
		GUI.Label(new Rect(0,0,100,20),"SERVER MODE");
	}
}
