/// <summary>
/// Entry component. It picks server or client mode from the command line, then creates the
/// environment container and the player controller.
/// </summary>
[System.Serializable]
public class Bootstrap : Renvolin_Base
{
	private UnityEngine.Transform cachedTransform;

	private string[] CLIArguments;

	private bool isServer;

	private UnityEngine.GameObject controllerPlayer;

	public UnityEngine.Component serverGUI;

	public UnityEngine.GameObject environmentContainer;

	public virtual void Start()
	{
		UnityEngine.Debug.Log("--[ Loading Bootstrap ]--");

		this.cachedTransform = this.transform;

		this.CLIArguments = System.Environment.GetCommandLineArgs();
		// Index 0 is the executable path, so only the first real argument is checked. It must be
		// exactly "server", and the match is case-sensitive.
		if (this.CLIArguments.Length > 1 && this.CLIArguments[1] == "server")
		{
			this.isServer = true;

			this.serverGUI = this.cachedTransform.gameObject.AddComponent<GUI_Server>();

			// The property is set by name at runtime, so a renamed member fails only when this
			// line runs.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(this.serverGUI, "parentController", this);
		}

		this.environmentContainer = new UnityEngine.GameObject();
		this.environmentContainer.name = "Environment Container";
		this.environmentContainer.tag = "Environment_Container";
		this.environmentContainer.AddComponent<Environment_Base>();

		this.controllerPlayer = new UnityEngine.GameObject();
		this.controllerPlayer.name = "Player Controller";
		this.controllerPlayer.tag = "PlayerController";
		this.controllerPlayer.transform.position = new UnityEngine.Vector3(0, 0, 0);
		this.controllerPlayer.AddComponent<Controller_Player>();
		// The player controller gets a back-reference to its own GameObject, set by name at
		// runtime.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(this.controllerPlayer.GetComponent("Controller_Player"), "parentObject", this.controllerPlayer);
	}
}
