/// <summary>
/// Base for player and AI minds. Each control method forwards to the Controller_Spaceship component
/// by method name, so names must match that class exactly.
/// </summary>
[System.Serializable]
public class Controller_Mind : Renvolin_Base
{
	public UnityEngine.GameObject controllerSpaceship;

	/// <summary>
	/// Both subclasses replace this Start, so this line is written only by other subclasses.
	/// </summary>
	public virtual void Start() =>
		UnityEngine.Debug.Log("--[ Loading Controller_Mind ]--");

	/// <summary>
	/// Returns null when there is no spaceship controller, so callers may invoke it before a ship
	/// exists. The field is a UnityEngine.Object, so a destroyed object also compares equal to null
	/// here.
	/// </summary>
	[Boo.Lang.DuckTypedAttribute()]
	public virtual object loadSpaceship(string shipName) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "loadSpaceship", new object[] { shipName }, typeof(UnityEngine.MonoBehaviour)) : null;

	/// <summary>
	/// The control methods below share one pattern. Each takes the new on/off state and returns the
	/// late-bound result, or null without a spaceship controller. Callers send the state every
	/// frame, so nothing here tracks changes.
	/// </summary>
	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isBoosting(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isBoosting", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isTurningLeft(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isTurningLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isTurningRight(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isTurningRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isTiltingUp(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isTiltingUp", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isTiltingDown(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isTiltingDown", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isRollingLeft(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isRollingLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isRollingRight(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isRollingRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isStraifingLeft(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isStraifingLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isStraifingRight(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isStraifingRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isStraifingUp(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isStraifingUp", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;

	[Boo.Lang.DuckTypedAttribute()]
	public virtual object isStraifingDown(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isStraifingDown", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : null;
}
