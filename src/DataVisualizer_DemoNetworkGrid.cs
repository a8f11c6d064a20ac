/*
 * On start, removes the current environment, then builds the network grid scene.
 */
using System;
using UnityEngine;

[Serializable]
public class DataVisualizer_DemoNetworkGrid : Environment_DataVisualizer
{
	public virtual void Start()
	{
		this.destroyCurrentEnvironment();
		this.createNetworkGrid();
	}
}
