using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Sizes of the screen in world units (the camera's view) and in canvas units (720 high,
	/// as wide as the screen's aspect makes it). InitConstant measures them; until then they are 0.
	/// </summary>
	public class Constant
	{
		public static readonly Constant instance = new Constant();

		public float camWidth;
		public float canvasWidth;
		public float canvasHeight;

		public void InitConstant()
		{
			float aspect = (float)Screen.width / Screen.height;
			float camHeight = (Camera.main != null ? Camera.main.orthographicSize : 5f) * 2f;
			camWidth = camHeight * aspect;
			canvasHeight = 720f;
			canvasWidth = canvasHeight * aspect;
		}
	}
}
