/*
 * Fits a camera viewport to a fixed 480 by 320 design aspect. On devices with another ratio it
 * pillarboxes or letterboxes by centring a narrower or shorter rect.
 */
using UnityEngine;

/// <summary>
/// カメラに関するユーティリティ。
/// </summary>
public static class CameraUtility
{
	private static float ViewWidth
	{
		get { return 480f; }
	}

	private static float ViewHeight
	{
		get { return 320f; }
	}

	private static float DeviceWidth
	{
		get { return DisplayMetricsAndroid.WidthPixels * DisplayMetricsAndroid.Density; }
	}

	private static float DeviceHeight
	{
		get { return DisplayMetricsAndroid.HeightPixels * DisplayMetricsAndroid.Density; }
	}

	static public float ViewRatio
	{
		get { return ViewWidth / ViewHeight; }
	}
	static public float DeviceRatio
	{
		get { return DeviceWidth / DeviceHeight; }
	}

	static public void AdjustCameraRect(Camera camera)
	{
		camera.rect = new Rect(0f, 0f, 1f, 1f);

		if (DeviceRatio == ViewRatio)
		{
			return;
		}

		// Only one of these is used: rectWidth on wider screens, rectHeight on taller ones.
		// Example: 1920x1080 gives ratio 1.78 > 1.5, so rectWidth = 1080*1.5/1920 = 0.84375 and
		// rectX = 0.078125. 1024x768 gives rectHeight = 1024*(2/3)/768 ≈ 0.889 and rectY ≈ 0.056.
		// Density multiplies both sides, so it cancels.
		float rectWidth = DeviceHeight * (ViewWidth / ViewHeight) / DeviceWidth;
		float rectHeight = DeviceWidth * (ViewHeight / ViewWidth) / DeviceHeight;

		float rectX = (1.0f - rectWidth) / 2.0f;
		float rectY = (1.0f - rectHeight) / 2.0f;

		Rect oldRect = camera.rect;

		if (DeviceRatio > ViewRatio)
		{
			camera.rect = new Rect(
					rectX,                      // X
					oldRect.y,                  // Y
					(rectWidth),                // Width
					oldRect.height              // Height
				);

			return;
		}

		if (DeviceRatio < ViewRatio)
		{
			camera.rect = new Rect(
					oldRect.x,                  // X
					rectY,                      // Y
					oldRect.width,              // Width
					(rectHeight)                // Height
				);

			return;
		}
	}

	/// <summary>
	/// 黒帯を無視したカメラのサイズに調整する。
	/// </summary>
	/// <param name="cam">対象のカメラ</param>
	public static void AdjustCameraRectIgnoreSidebars(Camera cam)
	{
		AdjustCameraRect(cam);
		// Runs after the rect has been fitted, then centres its width horizontally while keeping
		// its y and height.
		float viewWidthRate = cam.rect.width * ViewWidth / CameraUtility.ViewWidth;
		float viewWidthOffsetRate = (1 - viewWidthRate) / 2;
		var oldRect = cam.rect;
		cam.rect = new Rect(viewWidthOffsetRate, oldRect.y, viewWidthRate, oldRect.height);
	}
}
