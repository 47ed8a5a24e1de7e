// Stand-in for the Unity ads service: pusu.cs imports its namespace and calls nothing in it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}
