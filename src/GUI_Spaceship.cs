/*
 * Shows a draggable window that lists the spaceship's keyboard and mouse controls. OnGUI draws it
 * while bShowTipsWindow is set, and showControls, hideControls and the window's X button change
 * that flag. The window rectangle is kept between passes, so the window stays where it was
 * dragged.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Spaceship : MonoBehaviour
{


	public Controller_Spaceship parentController;

	Texture textureTransparentBlack;
	
	int wWidth = 205;
	/// <summary>
	/// Window margin, inner padding and the height of each line, in pixels.
	/// </summary>
	int wX = (1 * 2);
	int wY = (1 * 2);
	int wPad = (2 * 2);
	int lHeight = (11 * 2);
	
	Rect wShipControls;
	
	bool bShowTipsWindow = true;
	
	public virtual void Start () {
		// The height fits thirteen lines, the title plus twelve controls: 2 + 4 + 22 * 13 + 4 =
		// 296 pixels.
		wShipControls = new Rect(wX, wY, wWidth, wY + wPad + lHeight * 13 + wPad);
		
		textureTransparentBlack = (Texture)Resources.Load("Textures/transparent_black");	
	}
	
	public virtual void OnGUI () {
		// GUI.Window returns the rectangle after any drag, and it is stored so the next pass draws
		// the window where it was left. Window id 0 identifies this window among any others drawn
		// in the same pass.
		if(bShowTipsWindow) wShipControls = GUI.Window (0, wShipControls, delegate { displayShipControlsLegend(); }, string.Empty);
	}

	public virtual void showControls () {
		bShowTipsWindow = true;
	}
	
	public virtual void hideControls () {
		bShowTipsWindow = false;
	}
	
	public virtual void displayShipControlsLegend () {
			int lineCount = 0;
			GUI.Label(new Rect(wX + wPad, wY + wPad, wWidth - wPad, lHeight),"---[ Spaceship Controls ]---");
			lineCount++;
			// The close button is a square one line high near the top right, at x = 2 + 205 - 30 =
			// 177.
			if(GUI.Button (new Rect(wX + wWidth - (lHeight + 8),(wY + wPad),lHeight,lHeight),"X")) {
				bShowTipsWindow = false;
			}
			// Each label sits one line below the previous one, at lineCount * 22.
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Look Around : Left Mouse + Drag");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Boost : Spacebar");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Constant Boost: Shift+Spacebar");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Tilt Forward/Back : W/S");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Turn Left/Right : A/D");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Roll Left/Right : Q/E");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Strafe Left/Right : J/L");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Strafe Up/Down : I/K");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Lock/Unlock Camera : C");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"(Fire : F)");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"Zoom In/Out : -/+");
			lineCount++;
			GUI.Label(new Rect(wX + wPad, wY + wPad + lHeight *lineCount,wWidth-wPad,lHeight),"(Toggle Shields : H)");
			lineCount++;
			// Called after the controls, so the whole window works as a drag handle while the
			// close button still gets its clicks.
			GUI.DragWindow ();
	}
}
