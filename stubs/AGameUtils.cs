// Stand-in for the publisher's store links; the addresses are placeholders.
using UnityEngine;

public static class AGameUtils
{
	public const string StorePage = "market://details?id=com.example.constructiongame";
	public const string PublisherPage = "market://search?q=pub:Example";

	public static void rateUsLink() { Application.OpenURL(StorePage); }

	public static void moreAppsLink() { Application.OpenURL(PublisherPage); }
}
