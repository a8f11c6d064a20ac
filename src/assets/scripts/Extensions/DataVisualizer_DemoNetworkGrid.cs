using System;
using UnityEngine;

[Serializable]
public class DataVisualizer_DemoNetworkGrid : Environment_DataVisualizer
{
	public override void Start()
	{
		this.destroyCurrentEnvironment();
		this.createNetworkGrid();
	}
}
