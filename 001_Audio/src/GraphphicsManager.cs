/// <summary>
/// Holds the graphics values the scene sets for the day/night shaders.
/// </summary>
public class GraphphicsManager : Singleton<GraphphicsManager>
{
	public GraphicsData graphicsData;

	public GraphicsData GetCurrentGraphicsData()
	{
		return graphicsData;
	}
}
