[System.Serializable]
public class DataVisualizer_DemoNetwork : Environment_DataVisualizer
{
	public override void Start()
	{
		this.destroyCurrentEnvironment();

		StartCoroutine(this.createNetworkGlobe());
	}
}
