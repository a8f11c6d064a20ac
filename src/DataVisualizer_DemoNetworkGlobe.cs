/// <summary>
/// On start, logs a loading notice, clears the current environment, then starts the network-globe
/// coroutine.
/// </summary>
[System.Serializable]
public class DataVisualizer_DemoNetworkGlobe : Environment_DataVisualizer
{
	public virtual void Start()
	{
		UnityEngine.Debug.Log("--[ Loading DataVisualizer_DemoNetworkGlobe ]--");

		this.destroyCurrentEnvironment();

		// StartCoroutine lets the globe build across several frames.
		StartCoroutine(this.createNetworkGlobe());
	}
}
