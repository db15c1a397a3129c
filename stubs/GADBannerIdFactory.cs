// Stand-in for the ad service's banner ids: the next banner made gets nextId.
public static class GADBannerIdFactory
{
	public static int nextId = 1;
}
