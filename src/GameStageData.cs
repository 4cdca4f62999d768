/// <summary>
/// One stage of Resources/Masters/stages.json.
/// </summary>
public class GameStageData
{
	public int id;
	public int level;
	public int sec;
	public int layer;
}
