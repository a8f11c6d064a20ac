/// <summary>
/// Owns one ship instance and its Spaceship_CPU. It forwards controls to the CPU and does nothing
/// until a ship has loaded.
/// </summary>
[System.Serializable]
public class Controller_Spaceship : UnityEngine.MonoBehaviour
{
	public Controller_Mind parentController;

	private UnityEngine.Transform cachedTransform;

	private UnityEngine.GameObject playerCamera;

	public UnityEngine.GameObject spaceship;

	public UnityEngine.Component spaceshipCPU;

	public UnityEngine.Component spaceshipGUI;

	private string loadSpaceshipName;

	/// <summary>
	/// Resolved by name on parentController, which must be set before Start or loadSpaceship runs.
	/// </summary>
	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isPlayer() =>
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.parentController, "isPlayer", new object[] {  }, typeof(UnityEngine.MonoBehaviour));

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isBoosting(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isBoosting", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isTurningLeft(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isTurningLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isTurningRight(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isTurningRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isTiltingUp(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isTiltingUp", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isTiltingDown(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isTiltingDown", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isRollingLeft(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isRollingLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isRollingRight(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isRollingRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isStraifingLeft(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isStraifingLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isStraifingRight(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isStraifingRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isStraifingUp(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isStraifingUp", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isStraifingDown(bool bNew) =>
		this.spaceshipCPU != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "isStraifingDown", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	/// <summary>
	/// For a player ship, looks up the tagged camera and attaches the ship GUI.
	/// </summary>
	public virtual void Start()
	{
		this.cachedTransform = this.transform;

		if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.isPlayer()))
		{
			this.playerCamera = UnityEngine.GameObject.FindGameObjectWithTag("Player_Camera");

			this.spaceshipGUI = this.cachedTransform.gameObject.AddComponent<GUI_Spaceship>();
			Boo.Lang.Runtime.RuntimeServices.SetProperty(this.spaceshipGUI, "parentController", this);
		}
	}

	/// <summary>
	/// Loading is deferred. loadSpaceship only records the name, and the prefab is instantiated
	/// here. The name is then cleared so each request loads once, and null means nothing is
	/// pending.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (this.loadSpaceshipName != null)
		{
			this.lateLoadSpaceship(this.loadSpaceshipName);
			this.loadSpaceshipName = null;
		}
	}

	public virtual void lateLoadSpaceship(string shipName)
	{
		if (shipName != null)
		{
			// Loads "Prefabs/" plus the name, e.g. "Prefabs/Spaceship_Watcheye". The integer
			// Random.Range excludes its maximum, so each axis is 60 to 99, with no rotation. If
			// the prefab is missing, Load returns null and Instantiate throws.
			this.spaceship = (UnityEngine.GameObject) UnityEngine.GameObject.Instantiate(UnityEngine.Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefabs/", shipName)), new UnityEngine.Vector3(UnityEngine.Random.Range(60, 100), UnityEngine.Random.Range(60, 100), UnityEngine.Random.Range(60, 100)), UnityEngine.Quaternion.Euler(0, 0, 0));
			// Parented here, so destroying this controller also removes the ship.
			this.spaceship.transform.parent = this.transform;

			this.spaceshipCPU = this.spaceship.AddComponent<Spaceship_CPU>();
			Boo.Lang.Runtime.RuntimeServices.SetProperty(this.spaceshipCPU, "parentController", this);
		}
	}

	/// <summary>
	/// For a player, the tagged camera is reparented to this controller. Any current ship and CPU
	/// are destroyed before the new name is recorded, and a null name only clears them.
	/// </summary>
	public virtual void loadSpaceship(string shipName)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(this.isPlayer()))
		{
			this.playerCamera = UnityEngine.GameObject.FindGameObjectWithTag("Player_Camera");
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.playerCamera.GetComponent("Objects_Hierarchy"), "setParent", new object[] { this.transform }, typeof(UnityEngine.MonoBehaviour));
		}

		// Destroy is deferred, so these fields still point at the old objects until it completes.
		// The Unity bool check then treats them as gone.
		if (this.spaceshipCPU)
		{
			UnityEngine.GameObject.Destroy(this.spaceshipCPU);
		}
		if (this.spaceship)
		{
			UnityEngine.GameObject.Destroy(this.spaceship);
		}

		this.loadSpaceshipName = shipName;
	}

	public virtual void unloadSpaceships()
	{
		// A null name removes the current ship and schedules no replacement.
		this.loadSpaceship(null);
	}

	public virtual void pointAt(UnityEngine.GameObject target)
	{
		// Does nothing until a ship is loaded.
		if (this.spaceship != null)
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceship.GetComponent("Spaceship_CPU"), "pointAt", new object[] { target }, typeof(UnityEngine.MonoBehaviour));
		}
	}

	/// <summary>
	/// Returns null until the deferred load has created the CPU. Callers check for this.
	/// </summary>
	public virtual UnityEngine.GameObject getHull()
	{
		UnityEngine.GameObject hull = null;

		if (this.spaceshipCPU != null)
		{
			object g =  UnityScript.Lang.UnityRuntimeServices.Invoke(this.spaceshipCPU, "getHull", new object[] {  }, typeof(UnityEngine.MonoBehaviour));

			if (!(g is UnityEngine.GameObject))
			{
    				g = Boo.Lang.Runtime.RuntimeServices.Coerce(g, typeof(UnityEngine.GameObject));
			}

			hull = (UnityEngine.GameObject) g;
		}

		return hull;
	}
}
