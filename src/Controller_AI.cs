/// <summary>
/// Mind driven by code instead of input. Update runs a string-keyed mode each frame and steers its
/// ship only in "following" mode.
/// </summary>
[System.Serializable]
public class Controller_AI : Controller_Mind
{
	public UnityEngine.GameObject target;

	public string mode;

	public float followDistanceMin;

	/// <summary>
	/// Controller_Spaceship calls this by name to decide whether to attach the player camera and
	/// GUI, so an AI ship gets neither.
	/// </summary>
	public virtual bool isPlayer() =>
		false;

	/// <summary>
	/// By default the AI does not move, and once following it stops boosting within 5 units of the
	/// target.
	/// </summary>
	public Controller_AI()
	{
		this.mode = "stationary";

		this.followDistanceMin = 5f;
	}

	/// <summary>
	/// Replaces the base Start, so the base log line is not written. Loading only records the
	/// prefab name, and the ship itself appears in a later LateUpdate.
	/// </summary>
	public override void Start()
	{
		this.controllerSpaceship = new UnityEngine.GameObject();
		this.controllerSpaceship.transform.parent = this.transform;
		this.controllerSpaceship.name = "AI Spaceship Controller";
		this.controllerSpaceship.transform.position = new UnityEngine.Vector3(150, 150, 150);
		this.controllerSpaceship.AddComponent<Controller_Spaceship>();
		Boo.Lang.Runtime.RuntimeServices.SetProperty(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "parentController", this);
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "loadSpaceship", new object[] { "Spaceship_Watcheye" }, typeof(UnityEngine.MonoBehaviour));
	}

	public virtual void Update()
	{
		// An empty mode is treated like "stationary", with boost forced off every frame.
		if (this.mode == string.Empty || this.mode == "stationary")
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isBoosting", new object[] { false }, typeof(UnityEngine.MonoBehaviour));
		}
		else if (this.mode == "following")
		{
			// Skipped while there is no target or no hull. The hull is null until the ship
			// controller's deferred load has run.
			if (this.target != null && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "getHull", new object[] {  }, typeof(UnityEngine.MonoBehaviour)), null))
			{
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "pointAt", new object[] { this.target }, typeof(UnityEngine.MonoBehaviour));

				// The comparison is strict. With followDistanceMin 5, a distance of 7 boosts and a
				// distance of exactly 5 does not.
				if (UnityEngine.Vector3.Distance((UnityEngine.Vector3)UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "getHull", new object[] {  }, typeof(UnityEngine.MonoBehaviour)), "transform"), "position"), this.target.transform.position) > this.followDistanceMin)
				{
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isBoosting", new object[] { true }, typeof(UnityEngine.MonoBehaviour));
				}
				else
				{
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isBoosting", new object[] { false }, typeof(UnityEngine.MonoBehaviour));
				}
			}
		}
		else if (this.mode == "patrolling")
		{
			// Leaves the boost state as it was last set.
			return;
		}
		else
		{
			// Any unrecognised mode turns boost off.
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isBoosting", new object[] { false }, typeof(UnityEngine.MonoBehaviour));
		}
	}

	/// <summary>
	/// Takes effect from the next Update. A null target makes the following branch do nothing.
	/// </summary>
	public virtual void follow(UnityEngine.GameObject newTarget)
	{
		this.target = newTarget;

		this.mode = "following";
	}
}
