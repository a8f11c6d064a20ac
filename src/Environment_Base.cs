/*
 * Destroys the object tagged Environment_Current and clears the skybox, ignoring any exception
 * raised on the way.
 */
using System;
using UnityEngine;

[Serializable]
public class Environment_Base : Renvolin_Base
{
	public virtual void destroyCurrentEnvironment()
	{
		try
		{
			UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Environment_Current"));
			RenderSettings.skybox = null;
		}
		catch (Exception e)
		{
		}
	}
}
