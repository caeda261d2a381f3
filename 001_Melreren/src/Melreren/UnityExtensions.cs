using UnityEngine;

namespace Melreren
{
	/// <summary>
	/// Extensions to some of Melreren's classes allowing convenient access to position and rotation.
	/// </summary>
	public static partial class UnityExtensions
	{
		public static Vector3 GetPosition(this PoseEvent e)
		{
			// Each coordinate is divided by 1000 (1500 becomes 1.5) and Y is negated.
			return new Vector3(e.absoluteCamera.centerX/1000, -e.absoluteCamera.centerY/1000, e.absoluteCamera.centerZ/1000);
		}
		
		public static Quaternion GetRotation(this PoseEvent e)
		{
			var q = e.absoluteCamera.q;

			return new Quaternion(q[0], -q[3], -q[2], q[1]);
		}
	}
}
