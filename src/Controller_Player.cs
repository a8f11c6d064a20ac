/// <summary>
/// Keyboard-driven mind created by Bootstrap. It owns the camera, GUI, spawn point and the AI
/// controllers it spawns.
/// </summary>
[System.Serializable]
public class Controller_Player : Controller_Mind
{
	public UnityEngine.GameObject parentObject;

	private UnityEngine.Transform cachedTransform;

	public string playerMode;

	public UnityEngine.GameObject playerSpawn;

	public UnityEngine.GameObject playerCamera;

	public UnityEngine.Component playerGUI;

	/// <summary>
	/// Created in Start. It holds the AI controller GameObjects added by addAI, at most maxAIs of
	/// them.
	/// </summary>
	private UnityScript.Lang.Array AIs;

	private int maxAIs;

	/// <summary>
	/// The holding flags are set on key-down and cleared on key-up events. A flag stays true until
	/// a key-up is seen.
	/// </summary>
	private bool isHoldingLeftShift;

	private bool isHoldingSpace;

	private bool isHoldingA;

	private bool isHoldingB;

	private bool isHoldingC;

	private bool isHoldingD;

	private bool isHoldingE;

	private bool isHoldingF;

	private bool isHoldingG;

	private bool isHoldingH;

	private bool isHoldingI;

	private bool isHoldingJ;

	private bool isHoldingK;

	private bool isHoldingL;

	private bool isHoldingM;

	private bool isHoldingN;

	private bool isHoldingO;

	private bool isHoldingP;

	private bool isHoldingQ;

	private bool isHoldingR;

	private bool isHoldingS;

	private bool isHoldingT;

	private bool isHoldingU;

	private bool isHoldingV;

	private bool isHoldingW;

	private bool isHoldingX;

	private bool isHoldingY;

	private bool isHoldingZ;

	/// <summary>
	/// Caps addAI at five AI controllers.
	/// </summary>
	public Controller_Player() =>
		this.maxAIs = 5;

	public virtual bool isPlayer() =>
		true;

	/// <summary>
	/// Needs Start to have run, since AIs is created there, and needs controllerSpaceship to be
	/// set. Past the cap the call does nothing.
	/// </summary>
	public virtual void addAI()
	{
		if (this.AIs.length < this.maxAIs)
		{
			// Read once, at call time. If the ship's deferred load has not run yet, this is null
			// and the new AI gets a null target.
			object spaceshipHull = UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "getHull", new object[] {  }, typeof(UnityEngine.MonoBehaviour));
			UnityEngine.GameObject controllerAI = new UnityEngine.GameObject();
			controllerAI.name = "AI Controller";
			controllerAI.transform.position = new UnityEngine.Vector3(0, 0, 0);
			controllerAI.AddComponent<Controller_AI>();
			// Sets the AI's target to this ship's hull and its mode to "following".
			UnityScript.Lang.UnityRuntimeServices.Invoke(controllerAI.GetComponent("Controller_AI"), "follow", new object[] { spaceshipHull }, typeof(UnityEngine.MonoBehaviour));
			this.AIs.Add(controllerAI);
		}
	}

	/// <summary>
	/// Replaces the base Start. The camera is created and tagged here because Controller_Spaceship
	/// finds it by the "Player_Camera" tag when a player ship loads. Assigning a tag that is not
	/// defined in the project throws.
	/// </summary>
	public override void Start()
	{
		UnityEngine.Debug.Log("--[ Loading Controller_Player ]--");

		this.cachedTransform = this.transform;

		this.AIs = new UnityScript.Lang.Array();

		this.playerCamera = new UnityEngine.GameObject();
		this.playerCamera.AddComponent(typeof(UnityEngine.Camera));
		this.playerCamera.name = "Player Camera";
		this.playerCamera.tag = "Player_Camera";
		this.playerCamera.AddComponent<Objects_Hierarchy>();

		// The GUI gets its back-reference before the first console message is sent to it.
		this.playerGUI = this.cachedTransform.gameObject.AddComponent<GUI_Player>();
		Boo.Lang.Runtime.RuntimeServices.SetProperty(this.playerGUI, "parentController", this);
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.playerGUI, "addConsoleMessage", new object[] { "System loaded.  See /help for more information." }, typeof(UnityEngine.MonoBehaviour));

		// Parented under this controller. Update keeps it at the hull position so unloadSpaceship
		// can hand the camera back to it.
		this.playerSpawn = new UnityEngine.GameObject();
		this.playerSpawn.transform.parent = this.transform;
		this.playerSpawn.name = "Player Spawn";
		this.playerSpawn.tag = "Player_Spawn";
	}

	/// <summary>
	/// Requires Start to have run, because the GUI is used for the console message. An empty name
	/// becomes the default ship, but a null name is passed on unchanged.
	/// </summary>
	[Boo.Lang.DuckTypedAttribute()]
	public override object loadSpaceship(string shipName)
	{
		if (shipName == string.Empty)
		{
			shipName = "Spaceship_Watcheye";
		}

		UnityScript.Lang.UnityRuntimeServices.Invoke(this.playerGUI, "addConsoleMessage", new object[] { Boo.Lang.Runtime.RuntimeServices.op_Addition("Attempting to load spaceship: ", shipName) }, typeof(UnityEngine.MonoBehaviour));

		this.controllerSpaceship = new UnityEngine.GameObject();
		this.controllerSpaceship.transform.parent = this.transform;
		this.controllerSpaceship.name = "Spaceship Controller";
		this.controllerSpaceship.transform.position = new UnityEngine.Vector3(0, 0, 0);
		this.controllerSpaceship.AddComponent<Controller_Spaceship>();
		// Must come before the load call. Controller_Spaceship.loadSpaceship asks isPlayer through
		// parentController straight away, before its own Start runs.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "parentController", this);
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "loadSpaceship", new object[] { shipName }, typeof(UnityEngine.MonoBehaviour));

		// Always returns null.
		return null;
	}

	/// <summary>
	/// The camera moves to the spawn point, last placed at the hull, before the controller and its
	/// child ship are destroyed. Destroy takes effect later in the frame.
	/// </summary>
	public virtual void unloadSpaceship()
	{
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.playerCamera.GetComponent("Objects_Hierarchy"), "setParent", new object[] { this.playerSpawn.transform }, typeof(UnityEngine.MonoBehaviour));
		UnityEngine.GameObject.Destroy(this.controllerSpaceship);
	}

	public virtual void Update()
	{
		// Unity's bool conversion treats a destroyed object as false.
		if (this.controllerSpaceship)
		{
			object h = UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "getHull", new object[] {  }, typeof(UnityEngine.MonoBehaviour));

			// The hull comes back as object from a late-bound call and is converted to a
			// GameObject.
			if (!(h is UnityEngine.GameObject))
			{
				h = Boo.Lang.Runtime.RuntimeServices.Coerce(h, typeof(UnityEngine.GameObject));
			}

			UnityEngine.GameObject spaceshipHull = (UnityEngine.GameObject) h;

			// Skipped until the ship's deferred load has produced a hull.
			if (this.playerSpawn && spaceshipHull)
			{
				this.playerSpawn.transform.position = spaceshipHull.transform.position;
			}
		}

		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.LeftShift))
		{
			this.isHoldingLeftShift = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.LeftShift))
		{
			this.isHoldingLeftShift = false;
		}

		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space))
		{
			this.isHoldingSpace = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space))
		{
			this.isHoldingSpace = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.A))
		{
			this.isHoldingA = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.A))
		{
			this.isHoldingA = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.B))
		{
			this.isHoldingB = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.B))
		{
			this.isHoldingB = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.C))
		{
			this.isHoldingC = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.C))
		{
			this.isHoldingC = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.D))
		{
			this.isHoldingD = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.D))
		{
			this.isHoldingD = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.E))
		{
			this.isHoldingE = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.E))
		{
			this.isHoldingE = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F))
		{
			this.isHoldingF = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.F))
		{
			this.isHoldingF = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.G))
		{
			this.isHoldingG = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.G))
		{
			this.isHoldingG = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.H))
		{
			this.isHoldingH = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.H))
		{
			this.isHoldingH = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.I))
		{
			this.isHoldingI = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.I))
		{
			this.isHoldingI = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.J))
		{
			this.isHoldingJ = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.J))
		{
			this.isHoldingJ = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.K))
		{
			this.isHoldingK = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.K))
		{
			this.isHoldingK = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.L))
		{
			this.isHoldingL = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.L))
		{
			this.isHoldingL = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.M))
		{
			this.isHoldingM = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.M))
		{
			this.isHoldingM = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.N))
		{
			this.isHoldingN = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.N))
		{
			this.isHoldingN = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.O))
		{
			this.isHoldingO = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.O))
		{
			this.isHoldingO = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.P))
		{
			this.isHoldingP = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.P))
		{
			this.isHoldingP = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Q))
		{
			this.isHoldingQ = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Q))
		{
			this.isHoldingQ = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.R))
		{
			this.isHoldingR = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.R))
		{
			this.isHoldingR = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.S))
		{
			this.isHoldingS = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.S))
		{
			this.isHoldingS = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.T))
		{
			this.isHoldingT = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.T))
		{
			this.isHoldingT = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.U))
		{
			this.isHoldingU = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.U))
		{
			this.isHoldingU = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.V))
		{
			this.isHoldingV = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.V))
		{
			this.isHoldingV = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.W))
		{
			this.isHoldingW = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.W))
		{
			this.isHoldingW = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.X))
		{
			this.isHoldingX = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.X))
		{
			this.isHoldingX = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Y))
		{
			this.isHoldingY = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Y))
		{
			this.isHoldingY = false;
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Z))
		{
			this.isHoldingZ = true;
		}
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Z))
		{
			this.isHoldingZ = false;
		}

		// Space boosts with or without Left Shift. Boost is cleared only on the frame Space is
		// released while Left Shift is up, so releasing Space with Shift held leaves boost on.
		if (this.isHoldingLeftShift && this.isHoldingSpace)
		{
			this.isBoosting(true);
		}
		if (!this.isHoldingLeftShift && this.isHoldingSpace)
		{
			this.isBoosting(true);
		}
		if (!this.isHoldingLeftShift && UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space))
		{
			this.isBoosting(false);
		}

		// Each axis is sent every frame as true or false. A/D turn, W/S tilt, Q/E roll, J/L strafe
		// left/right and I/K strafe up/down.
		if (this.isHoldingA)
		{
			this.isTurningLeft(true);
		}
		if (!this.isHoldingA)
		{
			this.isTurningLeft(false);
		}

		if (this.isHoldingD)
		{
			this.isTurningRight(true);
		}
		if (!this.isHoldingD)
		{
			this.isTurningRight(false);
		}

		if (this.isHoldingW)
		{
			this.isTiltingUp(true);
		}
		if (!this.isHoldingW)
		{
			this.isTiltingUp(false);
		}

		if (this.isHoldingS)
		{
			this.isTiltingDown(true);
		}
		if (!this.isHoldingS)
		{
			this.isTiltingDown(false);
		}

		if (this.isHoldingQ)
		{
			this.isRollingLeft(true);
		}
		if (!this.isHoldingQ)
		{
			this.isRollingLeft(false);
		}

		if (this.isHoldingE)
		{
			this.isRollingRight(true);
		}
		if (!this.isHoldingE)
		{
			this.isRollingRight(false);
		}

		if (this.isHoldingJ)
		{
			this.isStraifingLeft(true);
		}
		if (!this.isHoldingJ)
		{
			this.isStraifingLeft(false);
		}

		if (this.isHoldingL)
		{
			this.isStraifingRight(true);
		}
		if (!this.isHoldingL)
		{
			this.isStraifingRight(false);
		}

		if (this.isHoldingI)
		{
			this.isStraifingUp(true);
		}
		if (!this.isHoldingI)
		{
			this.isStraifingUp(false);
		}

		if (this.isHoldingK)
		{
			this.isStraifingDown(true);
		}
		if (!this.isHoldingK)
		{
			this.isStraifingDown(false);
		}
	}
}
