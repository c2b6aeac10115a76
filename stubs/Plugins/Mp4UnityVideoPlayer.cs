// Stand-in for the Mp4UnityVideoPlayer plugin: src only names its namespace, so it holds one marker type.
namespace Mp4UnityVideoPlayer
{
	public static class Marker { }
}
