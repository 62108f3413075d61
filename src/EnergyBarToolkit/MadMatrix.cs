/*
 * Composes translate, rotate and scale steps onto a caller's Matrix4x4 through ref. Each overload
 * reduces its arguments to one TRS matrix, which multiplies the existing matrix from the left.
 */
using UnityEngine;

namespace EnergyBarToolkit
{
	public class MadMatrix
	{
		//--------------
		// Methods
		//--------------

		public static void Translate(ref Matrix4x4 matrix, float x, float y, float z)
		{
			Translate(ref matrix, new Vector3(x, y, z));
		}

		public static void Translate(ref Matrix4x4 matrix, Vector3 vector)
		{
			// Left-multiplying makes the new step apply after earlier ones: after a Scale by 2 and
			// then a Translate by (1,0,0), the point (1,0,0) maps to (3,0,0).
			matrix = Matrix4x4.TRS(vector, Quaternion.identity, Vector3.one) * matrix;
		}

		public static void Rotate(ref Matrix4x4 matrix, float x, float y, float z)
		{
			Rotate(ref matrix, Quaternion.Euler(x, y, z));
		}

		public static void Rotate(ref Matrix4x4 matrix, Vector3 rotate)
		{
			Rotate(ref matrix, Quaternion.Euler(rotate));
		}

		public static void Rotate(ref Matrix4x4 matrix, Quaternion rotate)
		{
			matrix = Matrix4x4.TRS(Vector3.zero, rotate, Vector3.one) * matrix;
		}

		public static void Scale(ref Matrix4x4 matrix, float x, float y, float z)
		{
			Scale(ref matrix, new Vector3(x, y, z));
		}

		public static void Scale(ref Matrix4x4 matrix, Vector3 scale)
		{
			matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale) * matrix;
		}
	}
}
