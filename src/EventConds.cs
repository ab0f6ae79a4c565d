/// <summary>
/// A condition a Condition event group checks, by id (MapEventGroup writes the ids into condition = {...}).
/// </summary>
[System.Serializable]
public class EventConds
{
	public int id;
}
