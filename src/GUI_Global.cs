/*
 * Draws an on-screen HUD on every OnGUI pass. Three icon buttons along the top-right edge load the
 * Title level, toggle fullscreen, or do nothing, and a command line runs across the bottom. Typed
 * text is kept in UserCommand between passes. When a Return key event arrives, a leading slash
 * command is parsed and run, then the field is redrawn empty.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GUI_Global : MonoBehaviour
{
	private Texture iconFullscreen ;
	private Texture iconTitle ;
	private Texture iconConfig ;

	private string UserCommand = string.Empty ;
	private string CapturedUserCommand = string.Empty ;
	private string SlashCommand = string.Empty ;

	public void Start() {
		iconFullscreen = Resources.Load("Textures/icon_fullscreen") as Texture;
		iconTitle = Resources.Load("Textures/icon_title") as Texture;
		iconConfig = Resources.Load("Textures/icon_config") as Texture;
	}

	public void OnGUI() {
		
    	// Buttons are 25 px squares stepped 27 px leftward from the right edge; each icon is drawn
    	// 21 px wide, 2 px inside its button.
    	if (GUI.Button(new Rect( Screen.width - 27, 2, 25, 25 ), "")) {
        	Application.LoadLevel("Title");
		}
		GUI.DrawTexture(new Rect( Screen.width - 25, 4 , 21, 21 ), iconTitle, ScaleMode.StretchToFill, true, 10);

    	if (GUI.Button(new Rect( Screen.width - 54, 2, 25, 25 ), "")) {
        	Screen.fullScreen = !Screen.fullScreen ;
		}
		GUI.DrawTexture(new Rect( Screen.width - 52, 4 , 21, 21 ), iconFullscreen, ScaleMode.StretchToFill, true, 10);

    	if (GUI.Button(new Rect( Screen.width - 81, 2, 25, 25 ), "")) {
		}
		GUI.DrawTexture(new Rect( Screen.width - 79, 4 , 21, 21 ), iconConfig, ScaleMode.StretchToFill, true, 10);

		if (Event.current.keyCode == KeyCode.Return) {
			// Example: "/fov 90" splits on the slash into "" and "fov 90"; only the second piece
			// is used, so text after a second slash is dropped.
			if (UserCommand.Length > 0 && UserCommand.Substring(0,1) == "/" && UserCommand.Length > 1) {
				string[] UserCommand_BySlash = UserCommand.Split("/"[0]);
				// A trailing space is appended so a bare command still yields two pieces, e.g.
				// "loadlevel " gives "loadlevel" and "", leaving an empty argument rather than a
				// missing one; the Length check below therefore always passes.
				string[] UserCommand_BySpace = (UserCommand_BySlash[1] + " ").Split(" "[0]);
				
				if (UserCommand_BySpace.Length > 1) {
					SlashCommand = UserCommand_BySpace[0] ;
					// Matching is case-sensitive, so only the listed spellings run and any other
					// falls to default.
					switch (SlashCommand) {
						case "loadlevel" : 
						case "LoadLevel" : 
							string level = UserCommand_BySpace[1] ;
							if (level.Length == 0) {
								Debug.Log( "ERROR : Missing level name" ) ;
							} else {
								Application.LoadLevel(level);
							}
							break ;
						case "loadspaceship" : 
						case "LoadSpaceship" : 
						case "LoadSpaceShip" :
							string shipId = UserCommand_BySpace[1] ;
							if (shipId.Length == 0) {
								Debug.Log( "ERROR : Missing shipId" ) ;
							}
							break ;
						case "fov" : 
						case "FoV" : 
						case "FOV" :
						case "setfov" : 
						case "SetFov" :
						case "SetFOV" :
							float fov = UnityBuiltins.parseFloat(UserCommand_BySpace[1]) ;
							if (fov > 0) {
								// Values above zero are clamped to 30–150, e.g. 200 becomes 150
								// and 10 becomes 30.
								Camera.main.fieldOfView =  Mathf.Clamp(fov, 30, 150);
								Debug.Log( "fov : "  + Camera.main.fieldOfView ) ;
							} else {
								Debug.Log( "ERROR : Bad FOV ("  + fov  + ")" ) ;
							}
							break ;
						default : 
							Debug.Log( "ERROR : Slash command \""  + SlashCommand  + "\" does not exist!" ) ;
							break ;
					}
				}
			}
			// Clearing before drawing the field empties the command line after every Return,
			// whether or not the command was valid.
			UserCommand = string.Empty;
			UserCommand = GUI.TextField(new Rect ( 2, Screen.height - 22, Screen.width - 4, 20 ),UserCommand);
		} else {
			UserCommand = GUI.TextField(new Rect ( 2, Screen.height - 22, Screen.width - 4, 20 ),UserCommand);
		}
	}
}
