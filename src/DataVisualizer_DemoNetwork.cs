/// <summary>
/// On start, clears the current environment, then begins building the network globe as a coroutine.
/// </summary>
[System.Serializable]
public class DataVisualizer_DemoNetwork : Environment_DataVisualizer
{
	public virtual void Start()
	{
		this.destroyCurrentEnvironment();

		StartCoroutine(this.createNetworkGlobe());
	}
}
