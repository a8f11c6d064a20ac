/*
 * Runs the player's on-screen console, its command line and a corner settings menu, all redrawn in
 * OnGUI on every GUI event. Messages go into consoleMessages through addConsoleMessage. They are
 * shown in a scrollable box whose size follows consoleDisplayMode. Text typed into the bottom
 * field, or queued by triggerCommand, is parsed on Return into a slash command. The command is
 * then sent to the parent controller, the environment container or a data visualizer. Start must
 * run first, since it loads the textures and finds the environment container that OnGUI and
 * several commands use.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class GUI_Player : MonoBehaviour
{
	public Controller_Player parentController;
	
	Texture textureTransparentBlack;
	
	Texture textureIconSettingsOn;
	Texture textureIconSettingsOff;

	Texture textureIconOptionsOn;
	Texture textureIconOptionsOff;

	Texture textureIconContactOn;
	Texture textureIconContactOff;

	/// <summary>
	/// Index of the next icon in the right-edge column. It is reset to 0 on each OnGUI pass and
	/// raised after each icon, so icon n sits at y = n * (25 + 2).
	/// </summary>
	int mainOptCount = 0;
	int mainOptWindowPadding = 2;
	int mainOptButtonOffset = 2;
	int mainOptWindowWidth = 25;
	int mainOptWindowHeight = 25;
	int mainOptButtonWidth = 21;
	int mainOptButtonHeight = 21;

	/// <summary>
	/// The Add AI strip is drawn only while this is true.
	/// </summary>
	bool bShowNewAIWindow = false;
	int newAIWindowX = 26;
	int newAIWindowY = 0;
	int newAIWindowWidth = 59;
	int newAIWindowHeight = 25;
	int newAIWindowButtonWidth = 55;
	int newAIWindowButtonHeight = 20;
	int newAIWindowButtonSpacing = 2;

	// CONSOLE DISPLAY MODE :: 0 = Invisible :: 1 = Of Log :: 2 = Half Screen :: 3 = Full Screen
	int consoleDisplayMode = 1;

	/// <summary>
	/// The four console geometry fields below are recomputed on each OnGUI pass from
	/// consoleDisplayMode and the screen size.
	/// </summary>
	int consoleLineHeight = 20;
	int consoleLinePadding = 2;
	int consoleX = 0;
	int consoleY = 0;
	int consoleW = 0;
	int consoleH = 0;

	/// <summary>
	/// Every message added so far, oldest first; nothing is removed, and the line number shown is
	/// the index plus one.
	/// </summary>
	UnityScript.Lang.Array consoleMessages = new UnityScript.Lang.Array();

	int consoleScrollButtonW = 20;
	int consoleScrollButtonH = 10;
	int consoleScrollButtonP = 2;
	/// <summary>
	/// How many lines the view is scrolled up from the newest message; 0 keeps the newest messages
	/// in view.
	/// </summary>
	int consoleScrollBack = 0;

	bool bMainOptsExpanded = false;

	/// <summary>
	/// UserCommand is bound to the text field. UserCommandTriggered and bCommandTriggered hold a
	/// command from triggerCommand for the next OnGUI pass, and SlashCommand keeps the name of the
	/// last parsed command.
	/// </summary>
	string UserCommand= string.Empty;
	string UserCommandTriggered= string.Empty;
	bool bCommandTriggered = false;
	string CapturedUserCommand= string.Empty;
	string SlashCommand= string.Empty;
	int CLIHeight = 20;
	int CLIPadding = 2;
	/// <summary>
	/// Found by tag in Start and used by the load and unload environment commands.
	/// </summary>
	GameObject environmentContainer;
	/// <summary>
	/// Looked up on first use by the data point commands and reused afterwards.
	/// </summary>
	Component dataVisualizer;
	
	/// <summary>
	/// Cycles 0 to 1 to 2 to 3 and back to 0; any other value goes to 1.
	/// </summary>
	public virtual void toggleConsoleDisplayMode () {
		switch(consoleDisplayMode)	{
		case 0:
			setConsoleDisplayMode(1);
			break;
		case 1:
			setConsoleDisplayMode(2);
			break;
		case 2:
			setConsoleDisplayMode(3);
			break;
		case 3:
			setConsoleDisplayMode(0);
			break;
		default:
			setConsoleDisplayMode(1);
			break;
		}
	}

	/// <summary>
	/// Takes any value Convert.ToInt32 accepts, such as a boxed int or the string "2", with no
	/// range check. A mode outside 0 to 3 leaves the console geometry as it was on the last pass.
	/// </summary>
	public virtual void setConsoleDisplayMode (System.Object newMode) {
		consoleDisplayMode = System.Convert.ToInt32(newMode);
	}

	public virtual void addConsoleMessage (System.Object newMessage) {
		// Stores the message at index length, one past the current last entry, so messages stay in
		// arrival order.
		consoleMessages[consoleMessages.length] = newMessage;
	}
	
	public virtual void Start () {
				textureTransparentBlack = (Texture)Resources.Load("Textures/transparent_black");

				textureIconSettingsOn = (Texture)Resources.Load("Textures/icon_settings_on");
				textureIconSettingsOff = (Texture)Resources.Load("Textures/icon_settings_off");

				textureIconOptionsOn = (Texture)Resources.Load("Textures/icon_options_on");
				textureIconOptionsOff = (Texture)Resources.Load("Textures/icon_options_off");

				textureIconContactOn = (Texture)Resources.Load("Textures/icon_contact_on");
				textureIconContactOff = (Texture)Resources.Load("Textures/icon_contact_off");
				
				// FindGameObjectWithTag returns null when no object carries this tag.
				environmentContainer = GameObject.FindGameObjectWithTag("Environment_Container");
	}

	/// <summary>
	/// Queues a command string that runs as if typed on the next OnGUI pass, replacing any text in
	/// the field; the cast needs a string.
	/// </summary>
	public virtual void triggerCommand (System.Object cmd) {
	UserCommandTriggered = (string) cmd;
	bCommandTriggered = true;
	}

	public virtual IEnumerator testHttp (System.Object sUrl) {
		WWW www = new WWW(("http://" + sUrl));

		yield return www;

			addConsoleMessage ("testhttp response : " + www.text);
	}
	
	public virtual void OnGUI () {
		
		// New AI window
		if(bShowNewAIWindow) {
			
			// The button is inset by (25 - 20) / 2 = 2 pixels on both axes; the window height is
			// used for the horizontal inset too.
			GUI.DrawTexture(new Rect(newAIWindowX, newAIWindowY, newAIWindowWidth, newAIWindowHeight), textureTransparentBlack, ScaleMode.StretchToFill, true);
			if(GUI.Button(new Rect(newAIWindowX + (newAIWindowHeight - newAIWindowButtonHeight) / 2, newAIWindowY + (newAIWindowHeight - newAIWindowButtonHeight) / 2, newAIWindowButtonWidth, newAIWindowButtonHeight),"Add AI")) {
				parentController.addAI();
			}
		}
		
		// Consie setup
		switch(consoleDisplayMode) {
		// Mode 0: the box covers only the command line strip, 20 + 2 * 2 = 24 pixels high at the
		// bottom.
		case 0:
			consoleX = 0;
			consoleY = Screen.height - (CLIHeight + (CLIPadding * 2));
			consoleW = Screen.width;
			consoleH = Screen.height - (Screen.height - (CLIHeight + (CLIPadding * 2)));
			break;
		// Mode 1: three console lines of 20 + 2 pixels sit above that strip, so the box is 24 + 66
		// = 90 pixels high.
		case 1:
			consoleX = 0;
			consoleY = Screen.height - (CLIHeight + (CLIPadding * 2)) - ((consoleLineHeight * 3) + (consoleLinePadding * 3));
			consoleW = Screen.width;
			consoleH = Screen.height - (Screen.height - (CLIHeight + (CLIPadding * 2)) - ((consoleLineHeight * 3) + (consoleLinePadding * 3)));
			break;
		case 2:
			consoleX = 0;
			// Mode 2 covers the lower half. Subtracting half from Screen.height keeps odd heights
			// whole, so 601 gives y 300 and height 301.
			consoleY = Screen.height / 2;
			consoleW = Screen.width;
			consoleH = Screen.height - (Screen.height / 2);
			break;
		case 3:
			consoleX = 0;
			consoleY = 0;
			consoleW = Screen.width;
			consoleH = Screen.height;
			break;
		default:
			break;
		}
		
		// The box is drawn in every mode, including 0, where it backs only the command line.
		GUI.Box(new Rect(consoleX, consoleY, consoleW, consoleH), string.Empty);
		if(0 != consoleDisplayMode) {
			// consoleH / 22 is integer division, so the floor is already taken, and one line is
			// left for the command line. In mode 1, 90 / 22 = 4, minus 1 gives 3 lines. On a 600
			// pixel screen mode 2 gives 300 / 22 = 13, minus 1 gives 12.
			int consoleLinesCount = (int) Mathf.Floor((consoleH/(consoleLineHeight + consoleLinePadding))) - 1;
			// With 10 messages, 3 lines and a scroll back of 2, start is max(10 - 3 - 2, 0) = 5
			// and stop is min(8, 10) = 8, so entries 6 to 8 are shown.
			int consoleScrollStart = Mathf.Max(((consoleMessages.length - consoleLinesCount) - consoleScrollBack), 0);
			int consoleScrollStop = Mathf.Min((consoleScrollStart + consoleLinesCount), consoleMessages.length);
			
			int lineCount = 0; // line counter for console lines
			
			for(int i = consoleScrollStart; i < consoleScrollStop; i++) {
				int lX = 0 + consoleLinePadding;
				// Lines stack downward from the top of the box, 22 pixels apart.
				int lY = consoleY + (consoleLinePadding*lineCount) + (consoleLineHeight*lineCount);
				int lW = Screen.width - (consoleLinePadding*2);
				int lH = consoleLineHeight;

				GUI.Label(new Rect(lX, lY, lW, lH), ((i + 1)+": "+consoleMessages[i]));
				lineCount++;
			}
			
			int offset_Extra = 0;
			// In full screen the console top meets the icon column, so the up button moves down by
			// 21 + 2 * 2 = 25 pixels to clear the settings icon.
			if(3 == consoleDisplayMode) offset_Extra = mainOptButtonHeight + (mainOptButtonOffset*2);
			
			if(GUI.Button(new Rect((Screen.width - consoleScrollButtonW - (consoleScrollButtonP*2)), (consoleY + consoleScrollButtonP + offset_Extra), consoleScrollButtonW, consoleScrollButtonH),"^")) {
				// Scrolling up is capped at the number of messages beyond one screen, so the
				// oldest message can reach the top line but not go past it.
				consoleScrollBack++;
				if(consoleScrollBack > (consoleMessages.length - consoleLinesCount)) consoleScrollBack = consoleMessages.length - consoleLinesCount;
			}
			// The down button sits just above the command line strip at the bottom of the box.
			if(GUI.Button(new Rect((Screen.width - consoleScrollButtonW - (consoleScrollButtonP*2)), (consoleY + consoleH - (CLIHeight + (CLIPadding * 2)) - (consoleScrollButtonH + (consoleScrollButtonP*2))), consoleScrollButtonW, consoleScrollButtonH),"V")) {
				consoleScrollBack--;
				if(consoleScrollBack < 0) consoleScrollBack = 0;
			}
		}
		
		// A command runs on any GUI event whose key code is Return, or when triggerCommand has
		// queued one; otherwise the field is only drawn for typing.
		if((Event.current.keyCode==KeyCode.Return) || bCommandTriggered) {

			if(bCommandTriggered) {
				// A queued command replaces whatever was typed, and the queue is cleared so it
				// runs once.
				UserCommand = UserCommandTriggered;
				bCommandTriggered = false;
				UserCommandTriggered = string.Empty;
			}
		
			if(UserCommand.Length > 0 && UserCommand.Substring(0,1) == "/" && UserCommand.Length > 1) { // THIS IS THE PROPER SHIT.  GET SLASH COMMANDS.
				
				// Splitting "/fov 90" on '/' gives an empty first part and "fov 90". A space then
				// splits that into the name "fov" and the argument "90". Any text after a second
				// slash is dropped.
				string[] uCmd = UserCommand.Split('/');
				// Stays null when the command has no space. Commands that need an argument then
				// fail on cParsed[1] and log their error message.
				string[] cParsed = null;
			
				// To make some consistency with chat-like commands (/say poo), trim command without spaces
				// For ease of use, set last command to SlashCommand
				// if containing a space, split on spaces and select [0] (first split)
	
				if(uCmd[1].Contains(" ")) {
				
					cParsed = uCmd[1].Split(' ');
				
					SlashCommand = cParsed[0];
				}
				else {
					SlashCommand = uCmd[1];
				}
				
				// A leading space, as in "/ fov", makes the name empty, and nothing runs.
				if(SlashCommand != string.Empty) {
				
				switch(SlashCommand) {
					case "help":
						addConsoleMessage("Help:");
						addConsoleMessage("/adddatapoint <hostname | ip> - Add datapoint to data visualizer");
						addConsoleMessage("/help [command] - Bring up this help menu or get help with a specific [command]");
						addConsoleMessage("/loadenvironment <name> - Load an environment by <name> to be in (ie: /loadenvironment StarSystem_Sol)");
						addConsoleMessage("/loadnetworkdemo - Load Data Visualizer demo");
						addConsoleMessage("/quit");
						addConsoleMessage("/setconsole <mode> - Change the console <mode> from (0) none, (1) 3 lines, (2) half screen and (3) full screen (ie: /setconsole 1)");
						addConsoleMessage("/unloadenvironment - Unload the current environment");
					break;
					case "quit":
						try {
							Application.Quit();
						} catch (Exception e)  {
							addConsoleMessage("ERROR : Unable to quit from this client");
						}
					break;
					case "loadlevel":
						try {
							// Only the first word after the command name is used; any further
							// words are ignored.
							var sLevelName = cParsed[1];
							Application.LoadLevel(sLevelName);
						} catch (Exception e) {
							addConsoleMessage("ERROR : Missing level name");
						}
					break;
					case "loadenvironment":
						addConsoleMessage("/loadenvironment is currently broken and being worked on (if it is not working, this is why)");
						try {
							var sEnvironmentName = cParsed[1];
							// Adds a component, whose type is named by the argument, to the
							// environment container.
							environmentContainer.AddComponent(sEnvironmentName);
						} catch (Exception e) {
							addConsoleMessage("ERROR : Missing environment name");
						}
					break;
					case "unloadenvironment":
						// Asks the Environment_Base component on the container, by message, to
						// destroy the current environment.
						environmentContainer.GetComponent("Environment_Base").SendMessage("destroyCurrentEnvironment");
					break;
					case "loadspaceship":
						try {
							var sSpaceshipName = cParsed[1];
							parentController.loadSpaceship(sSpaceshipName);
							addConsoleMessage(("Loading spaceship : " + sSpaceshipName));
						} catch (Exception e) {
							addConsoleMessage("ERROR : Invalid spaceship");
						}
					break;
					case "unloadspaceship":
						parentController.unloadSpaceship();
					break;
					case "fov":
						try {
							var newFOV = UnityScript.Lang.UnityBuiltins.parseFloat(cParsed[1]);
							// The requested value is clamped to 30 through 150 degrees. The log
							// reads the value back from the camera, so it shows the clamped value.
							parentController.playerCamera.GetComponent<Camera>().fieldOfView = Mathf.Clamp(newFOV, 30f, 150f);
							addConsoleMessage("[/fov]:");
							addConsoleMessage(("Setting fov : " + parentController.playerCamera.GetComponent<Camera>().fieldOfView));
						} catch (Exception e) {
							addConsoleMessage("ERROR : Invalid fov");
						}
					break;
					case "addai":
						try {
							parentController.addAI();
							addConsoleMessage("Adding AI..");
						} catch (Exception e) {
							addConsoleMessage("ERROR : Unable to add AI");
						}
					break;
					case "setconsole":
						try {
							// Only 0 to 3 are applied. Any other number, a missing argument or an
							// exception while parsing all log a bad mode.
							var consoleMode = UnityScript.Lang.UnityBuiltins.parseInt(cParsed[1]);
							switch(consoleMode) {
								case 0:
								case 1:
								case 2:
								case 3:
									addConsoleMessage(("Setting console mode : "+consoleMode));
									consoleDisplayMode = consoleMode;
									break;
								default:
									addConsoleMessage("ERROR : Bad console mode");
									break;
							}
						} catch (Exception e) {
							addConsoleMessage("ERROR : Bad console mode");
						}
					break;
					case "teleport":
						try {
							addConsoleMessage("Teleport does not work yet (we need blind access to the player location)");
						} catch (Exception e)  {
							addConsoleMessage("ERROR : Could not teleport");
						}
					break;
					case "loadwatcheye":
						// Runs another command by queueing it, so it executes on the next OnGUI
						// pass rather than at once.
						this.triggerCommand("/loadspaceship Spaceship_Watcheye");
					break;
					case "loadsol":
						this.triggerCommand("/loadenvironment StarSystem_Sol");
					break;
					case "loadnetworkdemo":
						// Adds the demo component to this same game object each time the command
						// is run.
						this.gameObject.AddComponent<DataVisualizer_DemoNetworkGlobe>();
					break;
					case "adddatapoint":
						try {
							var sNewDatapointStringRaw = cParsed[1];
							
							if(null == dataVisualizer) {
								// Found on the object tagged Environment_Current and then kept for
								// later commands. If no such object exists, the lookup throws and
								// the error is logged.
								dataVisualizer = (GameObject.FindGameObjectWithTag("Environment_Current")).GetComponent("Environment_DataVisualizer");
							}
							// The raw argument, a host name or IP per the help text, is passed on
							// unchanged by message.
							dataVisualizer.SendMessage("addGlobeDatapoint",sNewDatapointStringRaw);
							
						} catch (Exception e) {
							addConsoleMessage("ERROR : Could not add data point");
							
						}
					break;
					case "adddemodatapoints":
						try {
							if(null == dataVisualizer) {
								dataVisualizer = (GameObject.FindGameObjectWithTag("Environment_Current")).GetComponent("Environment_DataVisualizer");
							}
							dataVisualizer.SendMessage("addDemoDatapoints");
							
						} catch (Exception e) {
							addConsoleMessage("ERROR : Could not add demo data points");
							
						}
					break;
					case "testhttp":
						// Declared outside the try so the error message can show the host name; it
						// is null there when the argument is missing.
						string sHostname = null;
						try {	
							sHostname = cParsed[1];
						
							addConsoleMessage(("trying to testhttp with : " + sHostname));
							StartCoroutine(testHttp(sHostname));
						} catch (Exception e) {
							addConsoleMessage(("ERROR : Could not testhttp with: " + sHostname));
						}
					break;
					
					// Unknown commands are ignored and log nothing.
					default:
					break;
				}
				}
			}
			
			// The field is cleared after every dispatch, slash command or not, and focus is
			// dropped so the field stops taking keys.
			UserCommand = string.Empty;
			GUI.SetNextControlName("CLI");
			UserCommand = GUI.TextField(new Rect(CLIPadding, (Screen.height - (CLIHeight + CLIPadding)), (Screen.width - (CLIPadding * 2)), CLIHeight), UserCommand);
			GUI.FocusControl(null);
		} else {
			GUI.SetNextControlName("CLI");
			UserCommand = GUI.TextField(new Rect(CLIPadding, (Screen.height - (CLIHeight + CLIPadding)), (Screen.width - (CLIPadding * 2)), CLIHeight), UserCommand);
			
			// The backquote key gives the field focus and empties it.
			if(Input.GetKeyDown(KeyCode.BackQuote)) {
				GUI.FocusControl("CLI");
				UserCommand = string.Empty;
			}
		}
		
		// Seriously.  Ughhhhhhh.  GUI has keyboard focus now.  to kill it, we should check for a shortcut key (ie: Escape to not have key focus)
		if(Input.GetKey(KeyCode.Escape)) GUI.FocusControl(null);
		
		// Icon column at the right edge: collapsed, it shows only the settings toggle; expanded,
		// it adds the options and contact icons below it.
		mainOptCount = 0;
		if(false == bMainOptsExpanded) {
			// Each icon is an empty button with its texture drawn over it, inset by 2 pixels to 21
			// by 21.
			if(GUI.Button(new Rect(Screen.width - mainOptWindowWidth - mainOptWindowPadding, mainOptWindowHeight * mainOptCount + mainOptWindowPadding * mainOptCount, mainOptWindowWidth, mainOptWindowHeight),string.Empty)) {
				bMainOptsExpanded = true;
			}
			GUI.DrawTexture(new Rect(Screen.width - mainOptWindowWidth - mainOptWindowPadding + mainOptButtonOffset, mainOptWindowHeight * mainOptCount + mainOptWindowPadding * mainOptCount + mainOptButtonOffset, mainOptButtonWidth, mainOptButtonHeight), textureIconSettingsOff , ScaleMode.StretchToFill, true, 10.0F);
			mainOptCount++;
		} else {

			if(GUI.Button(new Rect(Screen.width - mainOptWindowWidth - mainOptWindowPadding, mainOptWindowHeight * mainOptCount + mainOptWindowPadding * mainOptCount, mainOptWindowWidth, mainOptWindowHeight),string.Empty)) {
				bMainOptsExpanded = false;
			}
			GUI.DrawTexture(new Rect(Screen.width - mainOptWindowWidth - mainOptWindowPadding + mainOptButtonOffset, mainOptWindowHeight * mainOptCount + mainOptWindowPadding * mainOptCount + mainOptButtonOffset, mainOptButtonWidth, mainOptButtonHeight), textureIconSettingsOn , ScaleMode.StretchToFill, true, 10.0F);
			mainOptCount++;
			
			// mainOpt2 []
			if(GUI.Button(new Rect(Screen.width - mainOptWindowWidth - mainOptWindowPadding, mainOptWindowHeight * mainOptCount + mainOptWindowPadding * mainOptCount, mainOptWindowWidth, mainOptWindowHeight),string.Empty)) {
				
			}
			GUI.DrawTexture(new Rect(Screen.width - mainOptWindowWidth - mainOptWindowPadding + mainOptButtonOffset, mainOptWindowHeight * mainOptCount + mainOptWindowPadding * mainOptCount + mainOptButtonOffset, mainOptButtonWidth, mainOptButtonHeight), textureIconOptionsOff , ScaleMode.StretchToFill, true, 10.0F);
			mainOptCount++;
			
			// mainOpt3 []
			if(GUI.Button(new Rect(Screen.width - mainOptWindowWidth - mainOptWindowPadding, mainOptWindowHeight * mainOptCount + mainOptWindowPadding * mainOptCount, mainOptWindowWidth, mainOptWindowHeight),string.Empty)) {
				
			}
			GUI.DrawTexture(new Rect(Screen.width - mainOptWindowWidth - mainOptWindowPadding + mainOptButtonOffset, mainOptWindowHeight * mainOptCount + mainOptWindowPadding * mainOptCount + mainOptButtonOffset, mainOptButtonWidth, mainOptButtonHeight), textureIconContactOff , ScaleMode.StretchToFill, true, 10.0F);
			mainOptCount++;		
		}
	}
	}
