// Stand-in for Unity's engine, written for this project (not Unity's code): keys and mouse, fed by the host through StandIn.Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Return, Escape, Space, BackQuote, Minus, Equals, LeftShift,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		internal static float mouseX, mouseY;

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		public static bool GetKeyUp(KeyCode key) => up.Contains(key);

		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

		public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

		/// <summary>
		/// Horizontal and Vertical jump straight between -1, 0 and 1, without the smoothing that
		/// Unity's default axes apply.
		/// </summary>
		public static float GetAxis(string axisName) => axisName switch
		{
			"Mouse X" => mouseX,
			"Mouse Y" => mouseY,
			"Horizontal" => (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0),
			"Vertical" => (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0),
			_ => throw new System.ArgumentException("Input Axis " + axisName + " is not setup.")
		};
	}
}
