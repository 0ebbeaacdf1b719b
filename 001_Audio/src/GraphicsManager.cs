/// <summary>
/// Holds the graphics values the scene sets for the day/night shaders.
/// </summary>
public class GraphicsManager : Singleton<GraphicsManager>
{
	public GraphicsData graphicsData;

	public GraphicsData GetCurrentGraphicsData()
	{
		return graphicsData;
	}
}
