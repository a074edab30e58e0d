/// <summary>
/// Asks the platform to show its store review prompt; the platform decides whether it appears.
/// </summary>
public static class iOSReviewRequest
{
	public static void Request()
	{
		UnityEngine.iOS.Device.RequestStoreReview();
	}
}
