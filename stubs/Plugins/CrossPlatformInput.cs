// Stand-in for the CrossPlatformInput plugin: reads the engine's input axes.
using UnityEngine;

public static class CrossPlatformInput
{
	public static float GetAxis(string name)
	{
		return Input.GetAxis(name);
	}
}
