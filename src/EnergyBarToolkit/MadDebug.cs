/*
 * Logs internal errors to the Unity console through Debug.LogError, appending internalPostfix to
 * each message.
 */
using UnityEngine;

namespace EnergyBarToolkit
{
	public class MadDebug
	{
		//--------------
		// Variables
		//--------------

		public static string internalPostfix = "\nThis is an internal error. Please report this to support@vendor.example";

		//--------------
		// Methods
		//--------------

		public static void Assert(bool condition, string text)
		{
		}

		public static void Internal(string message)
		{
			Debug.LogError(message + internalPostfix);
		}

		/// <summary>
		/// Passing context lets the console entry highlight that object when the entry is selected.
		/// </summary>
		public static void Internal(string message, Object context)
		{
			Debug.LogError(message + internalPostfix, context);
		}
	}
}
