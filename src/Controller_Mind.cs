[System.Serializable]
public class Controller_Mind : Renvolin_Base
{
	public UnityEngine.GameObject controllerSpaceship;

	public override void Start() =>
		UnityEngine.Debug.Log("--[ Loading Controller_Mind ]--");

	[Boo.Lang.DuckTypedAttribute()]	// (string shipName) =>
	public override object loadSpaceship(string shipName) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "loadSpaceship", new object[] { shipName }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isBoosting(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isBoosting", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isTurningLeft(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isTurningLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isTurningRight(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isTurningRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isTiltingUp(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isTiltingUp", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isTiltingDown(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isTiltingDown", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isRollingLeft(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isRollingLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isRollingRight(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isRollingRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isStraifingLeft(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isStraifingLeft", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isStraifingRight(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isStraifingRight", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isStraifingUp(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isStraifingUp", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;

	[Boo.Lang.DuckTypedAttribute()]	// (boolean bNew) =>
	public override object isStraifingDown(bool bNew) =>
		this.controllerSpaceship != null ? UnityScript.Lang.UnityRuntimeServices.Invoke(this.controllerSpaceship.GetComponent("Controller_Spaceship"), "isStraifingDown", new object[] { bNew }, typeof(UnityEngine.MonoBehaviour)) : (object)null;
}
