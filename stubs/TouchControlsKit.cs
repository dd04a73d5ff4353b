// Stand-in for TouchControlsKit: the on-screen pad and buttons. The host says what a finger does.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit
{
	public enum AxisType { X, Y }

	public static class TCKInput
	{
		/// <summary>Host: a finger on a pad, by the pad's name and axis, such as "DPad1X".</summary>
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		static Dictionary<string, int> taps = new Dictionary<string, int> ();

		/// <summary>Host: the button is down in the next frame.</summary>
		public static void Tap (string button) { taps [button] = Engine.frame + 1; }

		public static float GetAxis (string name, AxisType axis)
		{
			float v;
			axes.TryGetValue (name + axis, out v);
			return v;
		}

		public static bool GetButtonDown (string name)
		{
			int f;
			return taps.TryGetValue (name, out f) && f == Engine.frame;
		}
	}
}
